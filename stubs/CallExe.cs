// Stand-in for the host's sequence editor support library and engine: what the Call Executable
// and FTP Files panels call beyond the core stand-in: the panel base's modeless forms, the remote
// host control, the property object file, the goto-location and specifier helpers, and the
// engine's resource strings and string encoding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum InternalOptions
	{
		InternalOption_EncodePropValString, InternalOption_DecodePropValString,
	}

	public partial class Engine
	{
		/// <summary>
		/// Encodes or decodes the string value of a property object in place. The stand-in's
		/// encoding is base64 of the UTF-8 text; decoding leaves a text that is no base64 unchanged.
		/// </summary>
		public void SetInternalOption(InternalOptions option, object value)
		{
			PropertyObject property = (PropertyObject)value;
			string text = property.GetValString("", 0);
			if (option == InternalOptions.InternalOption_EncodePropValString)
				property.SetValString("", 0, Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
			else
			{
				try
				{
					property.SetValString("", 0, Encoding.UTF8.GetString(Convert.FromBase64String(text)));
				}
				catch (FormatException)
				{
				}
			}
		}

		/// <summary>
		/// The host's file dialog: the paths the user picks, false when cancelled. It starts in the current
		/// folder: Mono's dialog would open the folder it used last, and hangs when that folder is gone.
		/// </summary>
		public bool DisplayFileDialog(string title, string okButtonText, string initialPath, out string[] selectedPaths, out string[] absolutePaths,
			int dialogOptions, string defaultExtension, int showFlags, string fileFilter, object file, ref object filterIndex, ref object maxIndex)
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Title = title ?? "", FileName = initialPath ?? "", CheckFileExists = false, InitialDirectory = Environment.CurrentDirectory })
			{
				if (!string.IsNullOrEmpty(fileFilter))
					dialog.Filter = fileFilter.TrimEnd('|');
				bool ok = dialog.ShowDialog() == DialogResult.OK;
				selectedPaths = ok ? dialog.FileNames : new string[0];
				absolutePaths = selectedPaths;
				return ok;
			}
		}
	}

	/// <summary>A file of property objects (a sequence file or a station file).</summary>
	public partial class PropertyObjectFile : PropertyObject
	{
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class StepSettingsPanel
	{
		readonly List<ModelessForm> mModelessForms = new List<ModelessForm>();

		/// <summary>True once the host has initialized the panel.</summary>
		protected bool mInitialized;

		class ModelessForm
		{
			public string TitleKey;
			public Type PanelType;
			public StepSettingsForm Form;
		}

		/// <summary>Refreshes the panel's contents, as the host does after an edit.</summary>
		public void RefreshContents()
		{
			RefreshPanel(RefreshReasons.PossiblyExposedDataChanged);
		}

		/// <summary>The form this panel is shown in when a panel opened it with ShowForm.</summary>
		public StepSettingsForm StepSettingsForm { get; private set; }

		/// <summary>Registers a modeless form that shows a panel of the given type; gives back its id for ShowForm.</summary>
		public int NewModelessForm(string titleKey, Type panelType)
		{
			mModelessForms.Add(new ModelessForm { TitleKey = titleKey, PanelType = panelType });
			return mModelessForms.Count - 1;
		}

		/// <summary>
		/// Shows a modeless form registered with NewModelessForm: a window holding a new panel of its
		/// type that edits this panel's selected steps. A form still open is brought to the front.
		/// </summary>
		public void ShowForm(int formId)
		{
			ModelessForm modeless = mModelessForms[formId];
			if (modeless.Form == null || modeless.Form.IsDisposed)
			{
				StepSettingsPanel panel = (StepSettingsPanel)Activator.CreateInstance(modeless.PanelType);
				modeless.Form = new StepSettingsForm(this, panel, Translator.Translate(modeless.TitleKey));
				panel.StepSettingsForm = modeless.Form;
				panel.ConnectToHost(Engine, SelectedSteps);
			}
			modeless.Form.Show();
			modeless.Form.Activate();
		}
	}

	/// <summary>A modeless window that holds a settings panel opened from another panel.</summary>
	public partial class StepSettingsForm : Form
	{
		public StepSettingsForm(StepSettingsPanel owningSettingsPanel, StepSettingsPanel panel, string title)
		{
			OwningSettingsPanel = owningSettingsPanel;
			Text = title;
			ClientSize = panel.Size;
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
		}

		/// <summary>The panel that opened this form.</summary>
		public StepSettingsPanel OwningSettingsPanel { get; private set; }
	}

	/// <summary>The host's remote host editor: a host name expression and whether it is an expression.</summary>
	public partial class RemoteHostControl : UserControl
	{
		readonly TSExprTextBox mRemoteHostExprTextBox = new TSExprTextBox();
		readonly TSCheckBox mSpecifyByExprCheckBox = new TSCheckBox();

		public RemoteHostControl()
		{
			mRemoteHostExprTextBox.Name = "mRemoteHostExprTextBox";
			mRemoteHostExprTextBox.SetBounds(4, 4, 240, 19);
			mRemoteHostExprTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			mSpecifyByExprCheckBox.Name = "mSpecifyByExprCheckBox";
			mSpecifyByExprCheckBox.SetBounds(4, 28, 240, 17);
			Controls.Add(mRemoteHostExprTextBox);
			Controls.Add(mSpecifyByExprCheckBox);
		}

		public TSExprTextBox RemoteHostExprTextBox
		{
			get { return mRemoteHostExprTextBox; }
		}

		public TSCheckBox SpecifyByExprCheckBox
		{
			get { return mSpecifyByExprCheckBox; }
		}

		/// <summary>Shows the host and the by-expression option of the selected steps.</summary>
		public void RefreshContents(PropertyObject context)
		{
			mRemoteHostExprTextBox.Context = context;
			mRemoteHostExprTextBox.RefreshControlValue();
			mSpecifyByExprCheckBox.RefreshControlValue();
		}
	}

	/// <summary>An item of a list of values, with the text shown for it.</summary>
	public partial class EnumerationItem : TSComboBoxItem
	{
		public EnumerationItem(string text, object value) : base(text, value) { }
	}

	public static partial class EnumerationInfoHelper
	{
		/// <summary>Translates the items' texts: the stand-in keeps the resource keys.</summary>
		public static EnumerationItem[] Translate(EnumerationItem[] items, string category)
		{
			return items;
		}
	}

	/// <summary>A grid cell holding a combo box of fixed items whose values are stored.</summary>
	public partial class ComboBoxPropertyPanelCellBinder : VariableComboBoxPropertyPanelCellBinder
	{
		public ComboBoxPropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
			: base(propertySpecifier, commandDescription)
		{
		}
	}

	/// <summary>A grid cell holding a combo box of True and False.</summary>
	public partial class BoolComboBoxPropertyPanelCellBinder : VariableComboBoxPropertyPanelCellBinder
	{
		public BoolComboBoxPropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
			: base(propertySpecifier, commandDescription)
		{
			ComboBoxProperties.ComboBoxItems = new[] { new TSComboBoxItem(bool.TrueString, true), new TSComboBoxItem(bool.FalseString, false) };
		}
	}

	public partial class PropertyObjectFileHolder
	{
		public PropertyObjectFile FileObject { get; set; }
	}

	public partial class EditManager
	{
		readonly PropertyObjectFileHolder mFileHolder = new PropertyObjectFileHolder();

		public PropertyObjectFileHolder FileHolder
		{
			get { return mFileHolder; }
		}
	}

	public partial class StepPropertySpecifier
	{
		/// <summary>The step type's own properties (their default values) of the step.</summary>
		public PropertyObject GetStepType(object stepObject)
		{
			return StepTypeDefinition.Find(((PropertyObject)stepObject).TypeName).Properties;
		}

	}

	public partial class TSTextBox
	{
		public bool HighlightNonDefaultValues { get; set; }

		/// <summary>Shows a value and commits it, as if the user had typed it.</summary>
		public void SetControlValue(object value)
		{
			Text = Convert.ToString(value);
		}

		/// <summary>A text box in a container shows and hides its container with it, and its label.</summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (Parent is TSTextBoxContainer)
				Parent.Visible = value;
			if (Label != null)
				Label.Visible = value;
		}
	}

}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public partial class AxExpressionEdit
	{
		/// <summary>The box's label shows and hides with it.</summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (Label != null)
				Label.Visible = value;
		}
	}
}

namespace NationalInstruments.TestStand.Interop.Controls.Ax
{
	public partial class AxTSComboBox
	{
		/// <summary>The combo box's label shows and hides with it.</summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (Label != null)
				Label.Visible = value;
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class MiscUtil
	{
		/// <summary>Escapes backslashes, quotes and control characters for a string literal expression.</summary>
		public static string EscapeSpecialChars(string text, bool unused)
		{
			string literal = Literal.Escape(text);
			return literal.Substring(1, literal.Length - 2);
		}

		/// <summary>The reverse of EscapeSpecialChars.</summary>
		public static string UnescapeSpecialChars(string text, bool unused)
		{
			StringBuilder plain = new StringBuilder();
			text = text ?? "";
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					plain.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next == 't' ? '\t' : next);
				}
				else
					plain.Append(c);
			}
			return plain.ToString();
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public static partial class TSImages
	{
		/// <summary>The editor's icons that the FTP Files panel takes by key: blank images of the icon size.</summary>
		static TSImages()
		{
			foreach (string key in new[] { @"NI_SequenceEditor\StepSettings\ni_hostbrowse.ico", "delete.ico", "insert.ico", @"NI_UIControls\edit_copy.ico" })
				sImageList.Images.Add(key, new System.Drawing.Bitmap(16, 16));
		}
	}
}

// Stand-in for the host's support types of the module steps and the path input step, as those
// steps call them: specifiers by lookup string, the expression edit's buttons and text
// types, numeric text boxes, host utilities, and the editors the path input and run-GVI panels
// only host (the path input editor binds a control to each path setting of the step; the run-GVI
// editor is a hosted editor as in HostedEditors.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.UIUtils { internal static class NamespaceMarker { } }

namespace NationalInstruments.TestStand.Interop.UI
{
	public enum SpecifyExpressionEditButton
	{
		Standard = 0, TSSpecifyExprEditCustomButton = 1, SpecifyExpressionEditButton_ByKind = 2,
	}

	public enum TextTypes
	{
		TextTypes_TSExpr = 0, TextTypes_UnquotedString = 1,
		Expression = TextTypes_TSExpr, Normal = TextTypes_UnquotedString,
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	/// <summary>A button of an expression edit, known by its kind.</summary>
	public partial class ExpressionEditButton
	{
		bool mVisible = true;
		Control mControl;

		/// <summary>The button shown for this kind, where SetCustomIcon made one: it follows Visible.</summary>
		public Control Control
		{
			get { return mControl; }
			set
			{
				mControl = value;
				mControl.Visible = mVisible;
			}
		}

		public bool Visible
		{
			get { return mVisible; }
			set
			{
				mVisible = value;
				if (mControl != null)
					mControl.Visible = value;
			}
		}

		public string ToolTipText { get; set; }
	}

	public partial class ExpressionEditButtons
	{
		readonly List<ExpressionEditButton> mButtons = new List<ExpressionEditButton>();
		readonly Func<int, ExpressionEditButton> mCreate;

		/// <summary>The buttons of a box, which makes the button of a kind when it is first asked for.</summary>
		public ExpressionEditButtons(Func<int, ExpressionEditButton> create)
		{
			mCreate = create;
		}

		/// <summary>
		/// The button of a kind. The host's box has the buttons its designer gave it; the stand-in
		/// makes and shows a kind's button when it is first asked for.
		/// </summary>
		public ExpressionEditButton GetItem(int kind, SpecifyExpressionEditButton how)
		{
			foreach (ExpressionEditButton button in mButtons)
				if (button.Kind == kind)
					return button;
			ExpressionEditButton added = mCreate(kind);
			mButtons.Add(added);
			return added;
		}
	}

	public partial class AxExpressionEdit
	{
		ExpressionEditButtons mButtons;

		public ExpressionEditButtons Buttons
		{
			get { return mButtons ?? (mButtons = new ExpressionEditButtons(NewButton)); }
		}

		/// <summary>Whether the text is an expression or plain text.</summary>
		public TextTypes TextType { get; set; }
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>Saves and restores whole properties for undo.</summary>
	public static partial class PropertySpecifierBase
	{
		public static PropertyObject ClonePropertyObject(PropertyObject property)
		{
			return StepPropertySpecifier.ClonePropertyObject(property);
		}

		public static void ReplacePropertyObject(PropertyObject property, PropertyObject contents)
		{
			StepPropertySpecifier.ReplacePropertyObject(property, contents);
		}
	}

	/// <summary>A specifier of the property that a part descriptor names.</summary>
	public partial class GenericLookupStringPropertySpecifier : StepPropertySpecifier
	{
		public GenericLookupStringPropertySpecifier(PropertyObjectPartDescriptor primaryPropertyObjectPartDescriptor, string[] dependentLookupStrings)
			: base(primaryPropertyObjectPartDescriptor.PropertyLookupString, dependentLookupStrings ?? new string[0])
		{
			PrimaryPropertyObjectPartDescriptor = primaryPropertyObjectPartDescriptor;
		}

		public PropertyObjectPartDescriptor PrimaryPropertyObjectPartDescriptor { get; private set; }
	}

	/// <summary>
	/// The host's path input editor, which the path input panel only hosts: one bound control for
	/// each of the step's path settings, named and labelled after its property.
	/// </summary>
	public partial class PathInputStepTypeUserControl : UserControl
	{
		static readonly string[] sFlags = { "IsDirectory", "UseCurrentFile" };
		static readonly string[] sTexts = { "Path", "FileNameExpr", "PathVariableExpr" };
		readonly List<TSCheckBox> mCheckBoxes = new List<TSCheckBox>();
		readonly List<TSTextBox> mTextBoxes = new List<TSTextBox>();
		StepSettingsPanel mPanel;

		public PathInputStepTypeUserControl()
		{
			int top = 8;
			foreach (string name in sFlags)
			{
				TSCheckBox checkBox = new TSCheckBox { Name = name, Text = name, Location = new Point(8, top), Width = 200 };
				mCheckBoxes.Add(checkBox);
				Controls.Add(checkBox);
				top += 24;
			}
			foreach (string name in sTexts)
			{
				TSTextBox textBox = new TSTextBox { Name = name, Location = new Point(150, top), Width = 380 };
				mTextBoxes.Add(textBox);
				Controls.Add(new Label { Text = name, Location = new Point(8, top + 3), AutoSize = true });
				Controls.Add(textBox);
				top += 26;
			}
		}

		public void Initialize(StepSettingsPanel panel)
		{
			mPanel = panel;
			foreach (TSCheckBox checkBox in mCheckBoxes)
				checkBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(checkBox.Name);
			foreach (TSTextBox textBox in mTextBoxes)
				textBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(textBox.Name);
		}

		public void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			foreach (TSCheckBox checkBox in mCheckBoxes)
				checkBox.RefreshControlValue();
			foreach (TSTextBox textBox in mTextBoxes)
				textBox.RefreshControlValue();
		}

		public void RegisterForGotoLocation()
		{
			foreach (TSCheckBox checkBox in mCheckBoxes)
				mPanel.GotoLocationControls.Add(checkBox);
			foreach (TSTextBox textBox in mTextBoxes)
				mPanel.GotoLocationControls.Add(textBox);
		}
	}
}

namespace NationalInstruments.TestStand.LVNXGStepTypesUI
{
	/// <summary>The host's run-GVI editor, which the run-GVI panel only hosts.</summary>
	public partial class NI_LVNXG_RunGVIAsynchronouslyControl : HostedStepEditor
	{
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class MiscUtil
	{
		/// <summary>A string literal expression of a text.</summary>
		public static string ConvertStringToExpression(string text)
		{
			return Literal.Escape(text);
		}

		/// <summary>The host's computer browser: the stand-in asks for the computer name.</summary>
		public static bool DisplayBrowserForComputerDialog(IWin32Window owner, ref string computerName)
		{
			return InputDialog.Show("BROWSE_FOR_COMPUTER", "COMPUTER", ref computerName, false);
		}
	}

	public static partial class TSPath
	{
		public static bool HasInvalidPathChars(string path)
		{
			return path.IndexOfAny(Path.GetInvalidPathChars()) >= 0;
		}
	}

}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public enum NumericType
	{
		DBL = 0, Int32 = 1,
	}

	public partial class TSTextBox
	{
		public Control Label { get; set; }

		/// <summary>When true the text is a number, committed as NumericType says.</summary>
		public bool Numeric { get; set; }
		public NumericType NumericType { get; set; }

		/// <summary>The number a text holds, as NumericType says; false when it holds none.</summary>
		bool TryParseNumber(string text, out object value)
		{
			double number;
			value = null;
			if (!double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out number))
				return false;
			value = NumericType == NumericType.Int32 ? (object)(int)number : number;
			return true;
		}
	}

	public partial class TSCheckBox
	{
		public bool HighlightNonDefaultValues { get; set; }
	}

}

namespace NationalInstruments.TestStand.Interop.API
{
	public partial class PropertyObject
	{
		const int CoerceFromString = 64;

		/// <summary>Sets a string, or with option 64 the number a string holds.</summary>
		public void SetValString(string lookupString, int options, string newValue)
		{
			PropertyObject property = Find(lookupString);
			if ((options & CoerceFromString) != 0 && property != null && property.ValueType == PropertyValueTypes.PropValType_Number)
			{
				double number;
				if (!double.TryParse(newValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
					throw new System.Runtime.InteropServices.COMException("'" + newValue + "' is not a number.");
				property.Value = number;
				return;
			}
			SetValString(lookupString, (PropertyOptions)(options & ~CoerceFromString), newValue);
		}

	}
}

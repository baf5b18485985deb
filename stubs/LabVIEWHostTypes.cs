// Stand-in for the host's support library and UI controls as the LabVIEW utility steps and the
// path input step call them: specifiers by lookup string, method invokers, the expression edit's
// buttons and text types, host utilities, and the controls the path input and run-GVI panels only
// host (plain UserControls with the members called).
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

	/// <summary>A button of an expression edit, known by its kind.</summary>
	public partial class ExpressionEditButton
	{
		public int Kind { get; set; }
		public bool Visible { get; set; } = true;
		public string ToolTipText { get; set; }
		public string IconName { get; set; }
		public int hWnd { get; set; }
	}

	public partial class ExpressionEditButtons
	{
		readonly List<ExpressionEditButton> mButtons = new List<ExpressionEditButton>();

		/// <summary>The button of a kind; a kind not yet there is added.</summary>
		public ExpressionEditButton GetItem(int kind, SpecifyExpressionEditButton how)
		{
			foreach (ExpressionEditButton button in mButtons)
				if (button.Kind == kind)
					return button;
			ExpressionEditButton added = new ExpressionEditButton { Kind = kind };
			mButtons.Add(added);
			return added;
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public partial class _ExpressionEditEvents_ButtonClickEvent
	{
		public ExpressionEditButton btn
		{
			get { return button as ExpressionEditButton; }
		}
	}

	public partial class AxExpressionEdit
	{
		readonly ExpressionEditButtons mButtons = new ExpressionEditButtons();

		public ExpressionEditButtons Buttons
		{
			get { return mButtons; }
		}

		/// <summary>Whether the text is an expression or plain text.</summary>
		public TextTypes TextType { get; set; }

		/// <summary>Adds a button of a kind with an icon.</summary>
		public void SetCustomIcon(string iconName, int kind)
		{
			mButtons.GetItem(kind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).IconName = iconName;
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>Names a property (and which part of it) by lookup string.</summary>
	public partial class PropertyObjectPartDescriptor
	{
		public PropertyObjectPartDescriptor(string propertyLookupString, PropertyObjectElements propertyObjectPart)
		{
			PropertyLookupString = propertyLookupString;
			PropertyObjectPart = propertyObjectPart;
		}

		public string PropertyLookupString { get; private set; }
		public PropertyObjectElements PropertyObjectPart { get; private set; }
	}

	/// <summary>Saves and restores whole properties for undo.</summary>
	public partial class PropertySpecifierBase
	{
		public static PropertyObject ClonePropertyObject(PropertyObject property)
		{
			return property.CloneTree();
		}

		/// <summary>Gives a property the contents of another (its value and subproperties).</summary>
		public static void ReplacePropertyObject(PropertyObject property, PropertyObject contents)
		{
			property.Value = contents.Value;
			property.Flags = contents.Flags;
			foreach (PropertyObject child in new List<PropertyObject>(property.Children))
				property.RemoveChild(child);
			foreach (PropertyObject child in contents.Children)
				property.AddChild(child.CloneTree());
		}
	}

	public partial class StepPropertySpecifier : PropertySpecifierBase
	{
		/// <summary>True when setting the value can add or remove properties.</summary>
		public virtual bool ChangesStructure
		{
			get { return false; }
		}

		protected object GetPropertyObjectValues(object stepObject)
		{
			return GetProperty(stepObject).CloneTree();
		}

		protected void SetPropertyObjectValues(object stepObject, object stateObject)
		{
			ReplacePropertyObject(GetProperty(stepObject), (PropertyObject)stateObject);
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

	public static partial class PropertyValueAccessorExtensions
	{
		/// <summary>The value the selected steps share, when they share one of type T.</summary>
		public static bool TryGetValue<T>(this IPropertyValueAccessor accessor, out T value)
		{
			object shared = accessor.Value;
			if (shared is T)
			{
				value = (T)shared;
				return true;
			}
			value = default(T);
			return false;
		}
	}

	public static partial class TranslatorExtensions
	{
		/// <summary>A resource string of a category: the stand-in gives back its key.</summary>
		public static string Translate(this ITranslator translator, string key, string category)
		{
			return translator.Translate(key);
		}
	}

	public partial class StepSettingsPanel
	{
		/// <summary>Registers a control that goto lands on when canGoto says so.</summary>
		protected void RegisterControlForGotoLocation(Control control, Func<StepCollection, bool> canGoto)
		{
			RegisterControlForGotoLocation(control);
		}
	}

	public partial interface IModifyingMethodSpecifier
	{
		bool Invoke(int index, PropertyObject rootPropertyObject, ref object invokeData, object[] arguments);
	}

	public partial interface IModifyingMethodSpecifier<T> : IModifyingMethodSpecifier
	{
		object GetStateForUndo(T rootPropertyObject, object[] arguments);
		void RestoreStateForUndo(T rootPropertyObject, object stateObject);
		bool UseUndoStateForRedo();
	}

	public partial interface INonModifyingMethodSpecifier
	{
		void Invoke(int index, PropertyObject rootPropertyObject, ref object returnValue, ref object invokeData, params object[] arguments);
	}

	/// <summary>Runs a modifying method on each selected step.</summary>
	public partial class ModifyingMethodInvoker
	{
		readonly StepCollection mSteps;
		readonly IModifyingMethodSpecifier mSpecifier;

		public ModifyingMethodInvoker(StepCollection steps, IModifyingMethodSpecifier specifier)
		{
			mSteps = steps;
			mSpecifier = specifier;
		}

		/// <summary>True when the method changed any step.</summary>
		public bool Invoke(object control, params object[] arguments)
		{
			if (mSteps.EditManager.ReadOnly)
				return false;
			bool changed = false;
			for (int i = 0; i < mSteps.Count; i++)
			{
				object invokeData = null;
				changed |= mSpecifier.Invoke(i, mSteps[i], ref invokeData, arguments);
			}
			return changed;
		}
	}

	/// <summary>Runs a method that changes nothing on each selected step.</summary>
	public partial class NonModifyingMethodInvoker
	{
		readonly StepCollection mSteps;
		readonly INonModifyingMethodSpecifier mSpecifier;

		public NonModifyingMethodInvoker(StepCollection steps, INonModifyingMethodSpecifier specifier)
		{
			mSteps = steps;
			mSpecifier = specifier;
		}

		public object Invoke(params object[] arguments)
		{
			object returnValue = null;
			for (int i = 0; i < mSteps.Count; i++)
			{
				object invokeData = null;
				mSpecifier.Invoke(i, mSteps[i], ref returnValue, ref invokeData, arguments);
			}
			return returnValue;
		}
	}

	public partial class StepCollection
	{
		public ModifyingMethodInvoker GetModifyingMethodInvoker(IModifyingMethodSpecifier specifier)
		{
			return new ModifyingMethodInvoker(this, specifier);
		}

		public NonModifyingMethodInvoker GetNonModifyingMethodInvoker(INonModifyingMethodSpecifier specifier)
		{
			return new NonModifyingMethodInvoker(this, specifier);
		}
	}

	/// <summary>The host's path input editor, which the path input panel only hosts.</summary>
	public partial class PathInputStepTypeUserControl : UserControl
	{
		public void Initialize(StepSettingsPanel panel) { }
		public void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason) { }
		public void RegisterForGotoLocation() { }
	}
}

namespace NationalInstruments.TestStand.LVNXGStepTypesUI
{
	/// <summary>The host's run-GVI editor, which the run-GVI panel only hosts.</summary>
	public partial class NI_LVNXG_RunGVIAsynchronouslyControl : UserControl
	{
		public void Initialize(StepSettingsPanel panel) { }
		public void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason) { }
		public void RegisterForGotoLocation() { }
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class MiscUtil
	{
		/// <summary>A string literal expression of a text: quoted, with backslashes and quotes escaped.</summary>
		public static string ConvertStringToExpression(string text)
		{
			return "\"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		public static string IntToString(int value, bool localize)
		{
			return localize ? value.ToString() : value.ToString(System.Globalization.CultureInfo.InvariantCulture);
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

	/// <summary>The host's image list: the stand-in's is empty, so a named image is null.</summary>
	public static partial class TSImages
	{
		static readonly ImageList sImageList = new ImageList();

		public static ImageList ImageList
		{
			get { return sImageList; }
		}
	}

	/// <summary>Evaluates an expression text of the editor.</summary>
	public partial class ExpressionWrapper
	{
		public ExpressionWrapper(Engine engine, int options)
		{
			Expression = engine.NewExpression();
		}

		public Expression Expression { get; private set; }

		public string Text
		{
			get { return Expression.Text; }
			set { Expression.Text = value; }
		}

		/// <summary>True when the text is one string literal and nothing else.</summary>
		public bool IsStringLiteral()
		{
			string text = (Text ?? "").Trim();
			if (text.Length < 2 || text[0] != '"' || text[text.Length - 1] != '"')
				return false;
			for (int i = 1; i < text.Length - 1; i++)
			{
				if (text[i] == '\\')
					i++;
				else if (text[i] == '"')
					return false;
			}
			return true;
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

	public partial class TSRadioButton
	{
		/// <summary>Whether the button is checked when the step holds the default value.</summary>
		public bool DefaultValue { get; set; }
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

		public void SetValBoolean(string lookupString, int options, bool newValue)
		{
			SetValBoolean(lookupString, (PropertyOptions)options, newValue);
		}
	}
}

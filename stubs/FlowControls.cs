// Stand-in for the host's sequence editor support library and expression edit control, as far as
// the flow control and Go To panels call them: the step list combo box (the steps of the sequence
// that holds the selected step), the Go To target specifier, property descriptors, the selected
// steps as a property source, and the expression edit control's read-only state, custom buttons,
// evaluation and the check event (raised before a typed expression is stored).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum EvalOptionConstants
	{
		EvalOptionTab = 0x1,
	}

	[Flags]
	public enum PropertyValueTypeMasks
	{
		PropValTypeNumber = 0x1, PropValTypeString = 0x2, PropValTypeBoolean = 0x4, PropValTypeObjectRef = 0x8,
		PropValTypeEnum = 0x10, PropValTypeContainer = 0x20, PropValTypeAll = 0xFFFF,
		PropValTypeAllowOnlySpecifiedTypeName = 0x10000, PropValTypeAllowAnyType = 0x20000,
	}

	public partial class Engine
	{
		/// <summary>The handle of the host's small icon list: the stand-in has no icons.</summary>
		public int SmallImageListEx
		{
			get { return 0; }
		}

		public EvaluationTypes NewEvaluationTypes(int propertyValueTypeFlags)
		{
			EvaluationTypes types = new EvaluationTypes();
			types.PropertyValueTypeFlags = propertyValueTypeFlags;
			return types;
		}
	}

	/// <summary>The types an expression may evaluate to.</summary>
	public partial class EvaluationTypes
	{
		public int PropertyValueTypeFlags { get; set; }
	}

	public partial class PropertyObject
	{
		public PropertyObjectType Type
		{
			get { return new PropertyObjectType(this); }
		}
	}

	/// <summary>The type of a property object: its value type (Array for an array), type name and, for an array, its element type.</summary>
	public partial class PropertyObjectType
	{
		readonly PropertyObject mProperty;

		public PropertyObjectType(PropertyObject property)
		{
			mProperty = property;
		}

		public PropertyValueTypes ValueType
		{
			get { return mProperty.IsArray ? PropertyValueTypes.PropValTypeArray : mProperty.ValueType; }
		}

		public string TypeName
		{
			get { return mProperty.TypeName; }
		}

		/// <summary>The type of an array's elements; a property that is no array has an empty type here.</summary>
		public PropertyObjectType ElementType
		{
			get { return new PropertyObjectType(mProperty.ElementPrototype ?? new PropertyObject()); }
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public delegate void _ExpressionEditEvents_CheckExpressionEventHandler(object sender, _ExpressionEditEvents_CheckExpressionEvent e);

	/// <summary>The host's check of an expression: the handler may report an error in the text.</summary>
	public partial class _ExpressionEditEvents_CheckExpressionEvent : EventArgs
	{
		public int errorStartPosition;
		public int errorEndPosition;
		public string errorDescription;
	}

	/// <summary>A button of the expression edit control.</summary>
	public partial class ExpressionEditButton
	{
		public ExpressionEditButton(int kind)
		{
			Kind = kind;
		}

		public int Kind { get; private set; }
		public int hWnd { get; set; }
	}

	public partial class _ExpressionEditEvents_ButtonClickEvent
	{
		public ExpressionEditButton btn
		{
			get { return button as ExpressionEditButton; }
		}
	}

	public partial class AxExpressionEdit
	{
		public event _ExpressionEditEvents_CheckExpressionEventHandler CheckExpressionEvent;

		public bool ReadOnly
		{
			get { return mTextBox.ReadOnly; }
			set { mTextBox.ReadOnly = value; }
		}

		/// <summary>Adds a button of the given kind at the right; the stand-in shows no icon on it.</summary>
		public void SetCustomIcon(string iconPath, int kind)
		{
			Buttons.GetItem(kind, SpecifyExpressionEditButton.TSSpecifyExprEditCustomButton);
		}

		/// <summary>A button of a kind, shown at the right of the box; a click raises ButtonClick.</summary>
		ExpressionEditButton NewButton(int kind)
		{
			Button button = new Button { Dock = DockStyle.Right, Width = 20 };
			ExpressionEditButton editButton = new ExpressionEditButton(kind);
			editButton.Control = button;
			button.Click += delegate
			{
				editButton.hWnd = button.Handle.ToInt32();
				PerformButtonClick(editButton);
			};
			Controls.Add(button);
			return editButton;
		}

		/// <summary>The host's condition builder dialog: the stand-in shows none and changes nothing.</summary>
		public void DisplayPreconditionsBuilderDialog(string title)
		{
		}

		/// <summary>The types a typed expression may evaluate to: the stand-in checks none.</summary>
		public void SetValidEvaluationTypes(EvaluationTypes types)
		{
		}

		/// <summary>
		/// Evaluates the expression in Context: the stand-in knows property paths only. An
		/// expression it cannot evaluate (an empty one too) throws a COMException, as the host's does.
		/// </summary>
		public PropertyObject Evaluate(int options)
		{
			string expression = Text.Trim();
			PropertyObject found = Context == null || expression.Length == 0 ? null : Context.Find(expression);
			if (found == null)
				throw new COMException("Unknown variable or property name '" + Text + "'.");
			return found;
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>A source of properties to edit: the selected steps, with their edit manager.</summary>
	public interface PropertySource
	{
		EditManager EditManager { get; }
	}

	public partial class StepCollection : PropertySource
	{
	}

	public partial class StepPropertySpecifier
	{
		/// <summary>Whether the property has a default value to reset to.</summary>
		public virtual bool HasDefaultValue
		{
			get { return true; }
		}
	}

	public partial class TSRadioButton
	{
		/// <summary>The value the host shows as the default one (for highlighting): stored only.</summary>
		public bool DefaultValue { get; set; }
	}

	/// <summary>Describes a property of a step by its lookup string.</summary>
	public partial class PropertyObjectDescriptor
	{
		readonly string mLookupString;

		public PropertyObjectDescriptor(string lookupString)
		{
			mLookupString = lookupString;
		}

		/// <summary>A value can be edited when the object has the property.</summary>
		public bool IsValueEditable(PropertyObject propertyObject)
		{
			return propertyObject != null && propertyObject.Find(mLookupString) != null;
		}
	}

	/// <summary>The target step of a step's custom action, held as the target step's name.</summary>
	public partial class StepCustomTrueActionTargetByExprPropertySpecifier : StepPropertySpecifier
	{
		public StepCustomTrueActionTargetByExprPropertySpecifier() : base("CustomTrueActionTarget")
		{
		}
	}

	/// <summary>
	/// A combo box of the steps of the sequence that holds the selected steps; the value of an item
	/// is the step's name.
	/// </summary>
	public partial class StepListComboBox : UserControl
	{
		readonly PropertyBinding mBinding;
		readonly ComboBox mComboBox = new ComboBox();
		readonly List<string> mExcludedStepTypes = new List<string>();

		public StepListComboBox()
		{
			mBinding = new PropertyBinding(this);
			mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			mComboBox.Dock = DockStyle.Top;
			mComboBox.SelectedIndexChanged += delegate
			{
				if (mComboBox.SelectedIndex >= 0 && mBinding.Commit(mComboBox.SelectedItem))
					mBinding.AfterCommit(null);
			};
			Controls.Add(mComboBox);
		}

		public IPropertySpecifier PropertySpecifier
		{
			get { return mBinding.PropertySpecifier; }
			set { mBinding.PropertySpecifier = value; }
		}

		public string CommandDescription
		{
			get { return mBinding.CommandDescription; }
			set { mBinding.CommandDescription = value; }
		}

		public Control Label { get; set; }

		public bool ReadOnly { get; set; }

		/// <summary>The icons of the listed steps: the stand-in shows none.</summary>
		public void InitializeImageListHandle(int imageListHandle)
		{
		}

		public void ExcludeStepType(string stepTypeName)
		{
			mExcludedStepTypes.Add(stepTypeName);
		}

		/// <summary>Lists the steps of the sequence that holds the first selected step.</summary>
		public void SetContents(StepCollection selectedSteps)
		{
			mBinding.Show(() =>
			{
				mComboBox.Items.Clear();
				Sequence sequence = selectedSteps.Count == 0 ? null : selectedSteps[0].Sequence;
				if (sequence == null)
					return;
				for (int i = 0; i < sequence.GetNumSteps(); i++)
				{
					Step step = sequence.GetStep(i);
					if (!mExcludedStepTypes.Contains(step.TypeName))
						mComboBox.Items.Add(step.Name);
				}
			});
		}

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() => mComboBox.SelectedIndex = value == null ? -1 : mComboBox.Items.IndexOf(Convert.ToString(value)));
			mComboBox.Enabled = !ReadOnly;
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class MiscUtil
	{
		/// <summary>The last count characters of text (all of it when shorter).</summary>
		public static string Right(string text, int count)
		{
			return count >= text.Length ? text : text.Substring(text.Length - count);
		}

		/// <summary>The first count characters of text (all of it when shorter).</summary>
		public static string Left(string text, int count)
		{
			return count >= text.Length ? text : text.Substring(0, count);
		}

		/// <summary>Narrows the types to the value type of a property type.</summary>
		public static void PropertyObjectTypeToEvaluationTypes(PropertyObjectType type, ref EvaluationTypes types)
		{
			PropertyValueTypeMasks mask = type.ValueType == PropertyValueTypes.PropValType_Number ? PropertyValueTypeMasks.PropValTypeNumber
				: type.ValueType == PropertyValueTypes.PropValType_String ? PropertyValueTypeMasks.PropValTypeString
				: type.ValueType == PropertyValueTypes.PropValType_Boolean ? PropertyValueTypeMasks.PropValTypeBoolean
				: type.ValueType == PropertyValueTypes.PropValType_Reference ? PropertyValueTypeMasks.PropValTypeObjectRef
				: PropertyValueTypeMasks.PropValTypeContainer;
			types.PropertyValueTypeFlags = (int)mask;
		}
	}
}

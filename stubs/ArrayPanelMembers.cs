// Stand-in for the host's sequence editor support library and engine: the members that the
// Multiple Numeric Limit Test panels call and no other stand-in file holds (a text box grid cell,
// a typed property specifier, the step's step type, combo box and grid members).
using System;
using System.Globalization;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum PropertyFormatOptions
	{
		Default = 0,
	}

	/// <summary>A step's type: a property object with the type's default property values.</summary>
	public partial class StepType : PropertyObject
	{
	}

	public partial class Step
	{
		/// <summary>The step's type, holding the defaults of the step type data.</summary>
		public StepType StepType
		{
			get
			{
				StepType type = new StepType { Name = TypeName, TypeName = TypeName };
				foreach (PropertyObject property in StepTypeDefinition.Find(TypeName).Properties.Children)
					type.AddChild(property.CloneTree());
				return type;
			}
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class StepPropertySpecifier
	{
		public StepPropertySpecifier(string lookupString, string dependentLookupString)
			: this(lookupString, new string[] { dependentLookupString })
		{
		}
	}

	/// <summary>A step property specifier whose value is given as a value of one type (an Int32 for a number).</summary>
	public class TypedStepPropertySpecifier : StepPropertySpecifier
	{
		readonly Type mValueType;

		public TypedStepPropertySpecifier(string lookupString, PropertyObjectElements element, Type valueType)
			: base(lookupString, element)
		{
			mValueType = valueType;
		}

		public override object GetValue(object stepObject)
		{
			return Convert.ChangeType(base.GetValue(stepObject), mValueType, CultureInfo.InvariantCulture);
		}
	}

	public partial class PropertyObjectCollectionBase
	{
		public static IPropertySpecifier GetPropertySpecifier(string lookupString, PropertyObjectElements element, Type valueType)
		{
			return new TypedStepPropertySpecifier(lookupString, element, valueType);
		}
	}

	public partial class TSComboBox
	{
		/// <summary>The text shown when the value matches no item.</summary>
		public string InvalidValueText { get; set; }
	}

	public partial class StepSettingsPanel
	{
		/// <summary>Registers a control as the goto target of one property.</summary>
		protected void RegisterControlForGotoLocation(string lookupString, PropertyObjectElements element, Control control)
		{
			RegisterControlForGotoLocation(control);
		}
	}

	public partial class PropertyObjectPartDescriptor
	{
		public PropertyObjectElements PropertyObjectPart
		{
			get { return Element; }
		}
	}

	public partial class PropertyPanelControl
	{
		public ColumnHeaderStyle HeaderStyle { get; set; }

		/// <summary>Ends any edit in the grid's cells (the stand-in edits in place, so there is none open).</summary>
		public void DestroyInputWindows()
		{
		}
	}

	/// <summary>How a text box cell shows its value.</summary>
	public partial class TextBoxCellProperties
	{
		/// <summary>A label shows the value and can't be edited.</summary>
		public bool IsLabel { get; set; }
		public TextBoxEditorArgs EditorArgs { get; } = new TextBoxEditorArgs();
	}

	public partial class TextBoxEditorArgs
	{
		public bool bSecondClickEdit;
	}

	/// <summary>A grid cell that shows its property's value as text; a user's edit is written into the row's objects.</summary>
	public partial class TextBoxPropertyPanelCellBinder : PropertyPanelCellBinder
	{
		public TextBoxPropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
			: base(propertySpecifier, commandDescription)
		{
		}

		public TextBoxPropertyPanelCellBinder(IPropertySpecifier propertySpecifier)
			: this(propertySpecifier, null)
		{
		}

		public TextBoxCellProperties TextBoxProperties { get; } = new TextBoxCellProperties();

		protected override Control CreateCellControl(PropertyPanelControl grid)
		{
			TSTextBox text = new TSTextBox { BorderStyle = BorderStyle.FixedSingle, ReadOnly = TextBoxProperties.IsLabel };
			text.PropertySpecifier = PropertySpecifier;
			text.PropertySource = GetSource(grid);
			text.CommandDescription = CommandDescription;
			return text;
		}

		public override void RefreshControl(Control control, PropertyPanelControl grid)
		{
			((TSTextBox)control).RefreshControlValue();
			base.RefreshControl(control, grid);
			if (TextBoxProperties.IsLabel)
				control.Enabled = true;
		}
	}
}

namespace NationalInstruments.TestStand.Interop.API
{
	public partial class EvaluationTypes
	{
		public const int kEvaluationTypeNumeric = (int)NationalInstruments.TestStand.Interop.API.PropertyValueTypeFlags.PropValTypeFlag_Number;
	}
}

// Stand-in for the host's sequence editor support library: property specifiers, which read and
// write one property of each selected step, and the collection of selected steps.
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum PropertyObjectElements
	{
		PropObjElement_Value = 0, PropObjElement_Name = 1, PropObjElement_NumericFormat = 2,
		PropObjElement_Subproperties = 3, PropObjElement_Element = 4,
		Value = PropObjElement_Value, PropObjElem_Value = PropObjElement_Value, PropertyObjectElement_Value = PropObjElement_Value,
		PropertyObjectElements_Value = PropObjElement_Value, kValueElement = PropObjElement_Value,
		kNameElement = PropObjElement_Name, PropObjEl_Name = PropObjElement_Name,
		NumericFormat = PropObjElement_NumericFormat, Element = PropObjElement_Element,
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>Reads and writes one setting of a step, with undo.</summary>
	public interface IPropertySpecifier
	{
		object GetValue(object stepObject);
		void SetValue(object stepObject, object newValue);
		object GetStateForUndo(object stepObject);
		void RestoreStateForUndo(object stepObject, object stateObject);
		bool IsEditable(object stepObject);
		object GetDefaultValue(object rootPropertyObject);
	}

	/// <summary>A specifier of the property at a lookup string below the step.</summary>
	public partial class StepPropertySpecifier : IPropertySpecifier
	{
		protected string mLookupString;
		protected string[] mDependentLookupStrings;
		protected PropertyObjectElements mElement;

		public StepPropertySpecifier(string lookupString, string[] dependentLookupStrings)
		{
			mLookupString = lookupString ?? "";
			mDependentLookupStrings = dependentLookupStrings;
		}

		public StepPropertySpecifier(string lookupString) : this(lookupString, new string[0]) { }

		public StepPropertySpecifier(string lookupString, PropertyObjectElements element) : this(lookupString, new string[0])
		{
			mElement = element;
		}

		public string LookupString
		{
			get { return mLookupString; }
		}

		public Step GetStep(object stepObject)
		{
			return (Step)stepObject;
		}

		protected PropertyObject GetProperty(object stepObject)
		{
			return ((PropertyObject)stepObject).Lookup(mLookupString);
		}

		/// <summary>A property can be edited when the step has it.</summary>
		public bool IsPropertyEditable(object stepObject)
		{
			return ((PropertyObject)stepObject).Find(mLookupString) != null;
		}

		public virtual object GetValue(object stepObject)
		{
			PropertyObject property = GetProperty(stepObject);
			if (mElement == PropertyObjectElements.PropObjElement_NumericFormat)
				return property.NumericFormat;
			return mElement == PropertyObjectElements.PropObjElement_Name ? property.Name : property.Value;
		}

		public virtual void SetValue(object stepObject, object newValue)
		{
			PropertyObject property = GetProperty(stepObject);
			if (mElement == PropertyObjectElements.PropObjElement_Name)
				property.Name = Convert.ToString(newValue);
			else if (mElement == PropertyObjectElements.PropObjElement_NumericFormat)
				property.NumericFormat = Convert.ToString(newValue);
			else if (property.ValueType == PropertyValueTypes.PropValType_Number)
				property.Value = Convert.ToDouble(newValue, System.Globalization.CultureInfo.InvariantCulture);
			else if (property.ValueType == PropertyValueTypes.PropValType_Boolean)
				property.Value = Convert.ToBoolean(newValue);
			else if (property.ValueType == PropertyValueTypes.PropValType_String)
				property.Value = Convert.ToString(newValue, System.Globalization.CultureInfo.InvariantCulture);
			else
				property.Value = newValue;
		}

		public virtual object GetStateForUndo(object stepObject)
		{
			return GetValue(stepObject);
		}

		public virtual void RestoreStateForUndo(object stepObject, object stateObject)
		{
			SetValue(stepObject, stateObject);
		}

		public virtual bool IsEditable(object stepObject)
		{
			return IsPropertyEditable(stepObject);
		}

		/// <summary>True when SetValue may add or remove properties, not only change a value.</summary>
		public virtual bool ChangesStructure
		{
			get { return false; }
		}

		/// <summary>A copy of a whole property object, kept as undo state.</summary>
		public static PropertyObject ClonePropertyObject(PropertyObject propertyObject)
		{
			return propertyObject.CloneTree();
		}

		/// <summary>Gives a property object the subproperties and values of a copy made by ClonePropertyObject.</summary>
		public static void ReplacePropertyObject(PropertyObject propertyObject, PropertyObject copy)
		{
			while (propertyObject.Children.Count > 0)
				propertyObject.RemoveChild(propertyObject.Children[0]);
			foreach (PropertyObject child in copy.Children)
				propertyObject.AddChild(child.CloneTree());
			propertyObject.Value = copy.Value;
		}

		/// <summary>Copies of the property and its dependent properties, kept as undo state.</summary>
		protected object GetPropertyObjectValues(object stepObject)
		{
			List<PropertyObject> values = new List<PropertyObject>();
			foreach (string lookup in AllLookupStrings())
				values.Add(((PropertyObject)stepObject).Lookup(lookup).CloneTree());
			return values;
		}

		/// <summary>Puts back the values that GetPropertyObjectValues kept.</summary>
		protected void SetPropertyObjectValues(object stepObject, object state)
		{
			List<PropertyObject> values = (List<PropertyObject>)state;
			List<string> lookups = AllLookupStrings();
			for (int i = 0; i < lookups.Count; i++)
			{
				PropertyObject property = ((PropertyObject)stepObject).Lookup(lookups[i]);
				ReplacePropertyObject(property, values[i]);
			}
		}

		List<string> AllLookupStrings()
		{
			List<string> lookups = new List<string> { mLookupString };
			if (mDependentLookupStrings != null)
				lookups.AddRange(mDependentLookupStrings);
			return lookups;
		}

		public virtual object GetDefaultValue(object rootPropertyObject)
		{
			StepTypeDefinition definition = StepTypeDefinition.Find(((PropertyObject)rootPropertyObject).TypeName);
			PropertyObject property = definition.Properties.Find(mLookupString);
			return property == null ? null : property.Value;
		}
	}

	/// <summary>A specifier of the step's own properties, found by lookup string.</summary>
	public partial class PropertyObjectCollectionBase
	{
		public static IPropertySpecifier GetPropertySpecifier(string lookupString)
		{
			return GetPropertySpecifier(lookupString, PropertyObjectElements.PropObjElement_Value);
		}

		public static IPropertySpecifier GetPropertySpecifier(string lookupString, PropertyObjectElements element)
		{
			return new StepPropertySpecifier(lookupString, element);
		}

		public static IPropertySpecifier GetPropertySpecifier(string lookupString, PropertyObjectElements element, bool unused)
		{
			return GetPropertySpecifier(lookupString, element);
		}

		/// <summary>The steps whose settings the panel edits.</summary>
		protected readonly List<Step> mSteps = new List<Step>();

		public int Count
		{
			get { return mSteps.Count; }
		}

		public Step this[int index]
		{
			get { return mSteps[index]; }
		}

		public IPropertyValueAccessor GetPropertyAccessor(string lookupString)
		{
			return new PropertyValueAccessor(this, GetPropertySpecifier(lookupString));
		}

		public IPropertyValueAccessor GetPropertyAccessor(string lookupString, PropertyObjectElements element)
		{
			return new PropertyValueAccessor(this, GetPropertySpecifier(lookupString, element));
		}

		public IPropertyValueAccessor GetPropertyAccessor(IPropertySpecifier specifier)
		{
			return new PropertyValueAccessor(this, specifier);
		}

		public IEnumerable<Step> Steps
		{
			get { return mSteps; }
		}
	}

	/// <summary>The value of one specifier over all selected steps.</summary>
	public interface IPropertyValueAccessor
	{
		object Value { get; set; }
		IList GetValues();
		IList GetDefaultValues();
		bool IsEditable { get; }
		/// <summary>The default value all selected steps share, or null when they differ.</summary>
		object DefaultValue { get; }
	}

	class PropertyValueAccessor : IPropertyValueAccessor
	{
		readonly PropertyObjectCollectionBase mSteps;
		readonly IPropertySpecifier mSpecifier;

		public PropertyValueAccessor(PropertyObjectCollectionBase steps, IPropertySpecifier specifier)
		{
			mSteps = steps;
			mSpecifier = specifier;
		}

		/// <summary>The value all selected steps share, or null when they differ.</summary>
		public object Value
		{
			get { return Shared(GetValues()); }
			set
			{
				foreach (Step step in mSteps.Steps)
					mSpecifier.SetValue(step, value);
			}
		}

		public object DefaultValue
		{
			get { return Shared(GetDefaultValues()); }
		}

		/// <summary>The value all selected steps share, or null when they differ.</summary>
		internal static object Shared(IList values)
		{
			if (values.Count == 0)
				return null;
			foreach (object value in values)
				if (!object.Equals(value, values[0]))
					return null;
			return values[0];
		}

		public void SetValue(object newValue, IUndoControl undoControl)
		{
			StepCollection steps = mSteps as StepCollection;
			if (steps != null)
				steps.EditManager.SetValue(steps, mSpecifier, newValue);
			else
				Value = newValue;
		}

		public IList GetValues()
		{
			ArrayList values = new ArrayList();
			foreach (Step step in mSteps.Steps)
				values.Add(mSpecifier.GetValue(step));
			return values;
		}

		public IList GetDefaultValues()
		{
			ArrayList values = new ArrayList();
			foreach (Step step in mSteps.Steps)
				values.Add(mSpecifier.GetDefaultValue(step));
			return values;
		}

		public bool IsEditable
		{
			get
			{
				foreach (Step step in mSteps.Steps)
					if (!mSpecifier.IsEditable(step))
						return false;
				return true;
			}
		}
	}

	/// <summary>The steps selected in the editor, with the edit manager that records their changes.</summary>
	public partial class StepCollection : PropertyObjectCollectionBase
	{
		public StepCollection(EditManager editManager, params Step[] steps)
		{
			EditManager = editManager;
			mSteps.AddRange(steps);
		}

		public EditManager EditManager { get; private set; }

		public static IPropertySpecifier PostExpressionSpecifier
		{
			get { return new StepPropertySpecifier("TS.PostExpr"); }
		}
	}

	/// <summary>Records edits for undo and holds the edit context and the read-only state.</summary>
	public partial class EditManager
	{
		public EditManager(SequenceContext editContext)
		{
			EditContext = editContext;
		}

		public SequenceContext EditContext { get; private set; }
		public bool ReadOnly { get; set; }

		/// <summary>The number of changes made through this edit manager.</summary>
		public int ChangeCount { get; private set; }

		/// <summary>The undo states, newest last: specifier, step, state before the change.</summary>
		public readonly List<Tuple<IPropertySpecifier, object, object>> UndoStack = new List<Tuple<IPropertySpecifier, object, object>>();

		/// <summary>Sets a value on every selected step, keeping each step's state for undo.</summary>
		public void SetValue(StepCollection steps, IPropertySpecifier specifier, object newValue)
		{
			if (ReadOnly)
				return;
			foreach (Step step in steps.Steps)
			{
				if (!specifier.IsEditable(step))
					continue;
				UndoStack.Add(Tuple.Create(specifier, (object)step, specifier.GetStateForUndo(step)));
				specifier.SetValue(step, newValue);
				ChangeCount++;
			}
		}

		/// <summary>Undoes the newest change.</summary>
		public void Undo()
		{
			Tuple<IPropertySpecifier, object, object> last = UndoStack[UndoStack.Count - 1];
			UndoStack.RemoveAt(UndoStack.Count - 1);
			last.Item1.RestoreStateForUndo(last.Item2, last.Item3);
		}
	}
}

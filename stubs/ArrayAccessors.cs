// Stand-in for the host's sequence editor support library: property sources (the objects a control
// edits: the selected steps, or one property or array element of each), the accessor of an array
// property of the selected steps, and the array members of the engine's property objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class MiscUtil
	{
		/// <summary>An integer as text without digit grouping.</summary>
		public static string IntToString(int value, bool localize = false)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>The property objects a source edits.</summary>
	public partial interface ISelectedObjects : IEnumerable
	{
		int Count { get; }
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>Records edits for undo; read-only when nothing may change.</summary>
	public interface IEditManager
	{
		bool ReadOnly { get; }
	}

	public partial class EditManager : IEditManager
	{
		/// <summary>Sets a value on each object, keeping each object's state for undo.</summary>
		public void SetValueOnObjects(IEnumerable objects, IPropertySpecifier specifier, object newValue)
		{
			if (ReadOnly)
				return;
			foreach (object changedObject in objects)
			{
				if (!specifier.IsEditable(changedObject))
					continue;
				RecordUndo(specifier, changedObject, specifier.GetStateForUndo(changedObject));
				specifier.SetValue(changedObject, newValue);
			}
		}
	}

	/// <summary>The objects that a control edits, with the means to read and change them.</summary>
	public partial interface IPropertySource
	{
		IEditManager EditManager { get; }
		ISelectedObjects SelectedObjects { get; }
		IPropertyValueAccessor GetPropertyAccessor(IPropertySpecifier propertySpecifier);
		ModifyingMethodInvoker<TSelectedObject> GetModifyingMethodInvoker<TSelectedObject>(IModifyingMethodSpecifier<TSelectedObject> methodSpecifier);
		ModifyingMethodInvoker GetModifyingMethodInvoker(IModifyingMethodSpecifier methodSpecifier);
		NonModifyingMethodInvoker GetNonModifyingMethodInvoker(INonModifyingMethodSpecifier methodSpecifier);
		IPropertyObjectAccessor GetPropertyObjectAccessor(string propertyLookupString);
	}

	/// <summary>One property of each selected object, itself a source of its subproperties.</summary>
	public interface IPropertyObjectAccessor : IPropertySource
	{
	}

	/// <summary>Which rows (array elements) are selected.</summary>
	public interface ISelectedIndices : IEnumerable<int>
	{
		int Count { get; }
	}

	/// <summary>A property source over a fixed list of property objects.</summary>
	public class PropertyObjectsSource : IPropertyObjectAccessor
	{
		readonly List<PropertyObject> mObjects;
		readonly EditManager mEditManager;

		public PropertyObjectsSource(IEnumerable<PropertyObject> objects, EditManager editManager)
		{
			mObjects = new List<PropertyObject>(objects);
			mEditManager = editManager;
		}

		public IList<PropertyObject> Objects
		{
			get { return mObjects; }
		}

		public IEditManager EditManager
		{
			get { return mEditManager; }
		}

		public ISelectedObjects SelectedObjects
		{
			get { return new SelectedObjectList(mObjects); }
		}

		public ModifyingMethodInvoker<TSelectedObject> GetModifyingMethodInvoker<TSelectedObject>(IModifyingMethodSpecifier<TSelectedObject> methodSpecifier)
		{
			List<TSelectedObject> objects = new List<TSelectedObject>();
			foreach (PropertyObject selected in mObjects)
				objects.Add((TSelectedObject)(object)selected);
			return new ModifyingMethodInvoker<TSelectedObject>(methodSpecifier, objects, mEditManager);
		}

		public ModifyingMethodInvoker GetModifyingMethodInvoker(IModifyingMethodSpecifier methodSpecifier)
		{
			return new ModifyingMethodInvoker(methodSpecifier, mObjects, mEditManager);
		}

		public NonModifyingMethodInvoker GetNonModifyingMethodInvoker(INonModifyingMethodSpecifier methodSpecifier)
		{
			return new NonModifyingMethodInvoker(methodSpecifier, mObjects);
		}

		public IPropertyValueAccessor GetPropertyAccessor(IPropertySpecifier propertySpecifier)
		{
			return new ObjectsValueAccessor(mObjects, propertySpecifier, mEditManager);
		}

		public IPropertyObjectAccessor GetPropertyObjectAccessor(string propertyLookupString)
		{
			List<PropertyObject> properties = new List<PropertyObject>();
			foreach (PropertyObject selected in mObjects)
				properties.Add(selected.Lookup(propertyLookupString));
			return new PropertyObjectsSource(properties, mEditManager);
		}

		class SelectedObjectList : ISelectedObjects
		{
			readonly List<PropertyObject> mList;

			public SelectedObjectList(List<PropertyObject> list)
			{
				mList = list;
			}

			public int Count
			{
				get { return mList.Count; }
			}

			public IEnumerator GetEnumerator()
			{
				return mList.GetEnumerator();
			}
		}
	}

	/// <summary>The value of one specifier over a list of objects; a value set goes through the edit manager.</summary>
	public class ObjectsValueAccessor : IPropertyValueAccessor
	{
		readonly IList<PropertyObject> mObjects;
		readonly IPropertySpecifier mSpecifier;
		readonly EditManager mEditManager;

		public ObjectsValueAccessor(IList<PropertyObject> objects, IPropertySpecifier specifier, EditManager editManager)
		{
			mObjects = objects;
			mSpecifier = specifier;
			mEditManager = editManager;
		}

		/// <summary>The value all objects share, or null when they differ.</summary>
		public object Value
		{
			get { return PropertyValueAccessor.Shared(GetValues()); }
			set { mEditManager.SetValueOnObjects(mObjects, mSpecifier, value); }
		}

		public object DefaultValue
		{
			get { return PropertyValueAccessor.Shared(GetDefaultValues()); }
		}

		public IList GetValues()
		{
			ArrayList values = new ArrayList();
			foreach (PropertyObject selected in mObjects)
				values.Add(mSpecifier.GetValue(selected));
			return values;
		}

		public IList GetDefaultValues()
		{
			ArrayList values = new ArrayList();
			foreach (PropertyObject selected in mObjects)
				values.Add(mSpecifier.GetDefaultValue(selected));
			return values;
		}

		public bool IsEditable
		{
			get
			{
				if (mEditManager.ReadOnly)
					return false;
				foreach (PropertyObject selected in mObjects)
					if (!mSpecifier.IsEditable(selected))
						return false;
				return true;
			}
		}
	}

	/// <summary>
	/// An array property of the selected steps: its elements by index, each a source of the
	/// element of every step that has it.
	/// </summary>
	public class PropertyObjectArrayAccessor : PropertyObjectsSource
	{
		public PropertyObjectArrayAccessor(PropertyObjectCollectionBase rootCollection, string lookupString, EditManager editManager)
			: base(Arrays(rootCollection, lookupString), editManager)
		{
			RootCollection = rootCollection;
			LookupString = lookupString;
			ArrayEditManager = editManager;
		}

		static IEnumerable<PropertyObject> Arrays(PropertyObjectCollectionBase rootCollection, string lookupString)
		{
			foreach (Step step in rootCollection.Steps)
				yield return step.Lookup(lookupString);
		}

		EditManager ArrayEditManager { get; set; }

		/// <summary>The selected steps whose arrays these are.</summary>
		public PropertyObjectCollectionBase RootCollection { get; private set; }

		public string LookupString { get; private set; }

		/// <summary>The most elements any selected step's array has.</summary>
		public int Count
		{
			get
			{
				int count = 0;
				foreach (PropertyObject array in Objects)
					count = Math.Max(count, array.GetNumElements());
				return count;
			}
		}

		/// <summary>The fewest elements any selected step's array has.</summary>
		public int CountMin
		{
			get
			{
				int count = int.MaxValue;
				foreach (PropertyObject array in Objects)
					count = Math.Min(count, array.GetNumElements());
				return Objects.Count == 0 ? 0 : count;
			}
		}

		/// <summary>The element at an index of each selected step's array that has it.</summary>
		public IPropertyObjectAccessor this[int index]
		{
			get { return GetPropertySource(new int[] { index }) as IPropertyObjectAccessor; }
		}

		/// <summary>The elements at the selected indices of each selected step's array.</summary>
		public IPropertySource GetPropertySource(IEnumerable<int> selectedIndices)
		{
			List<PropertyObject> elements = new List<PropertyObject>();
			foreach (PropertyObject array in Objects)
				foreach (int index in selectedIndices)
					if (index >= 0 && index < array.GetNumElements())
						elements.Add(array.GetPropertyObjectByOffset(index, 0));
			return new PropertyObjectsSource(elements, ArrayEditManager);
		}
	}

	public partial class StepCollection : IPropertySource
	{
		public PropertyObjectArrayAccessor GetPropertyObjectArrayAccessor(string lookupString, string[] dependentLookupStrings = null)
		{
			return new PropertyObjectArrayAccessor(this, lookupString, EditManager);
		}

		/// <summary>The sequence of the selected steps (null when they are in different sequences).</summary>
		public IPropertyValueAccessor SequenceAccessor
		{
			get
			{
				return new ObjectsValueAccessor(new List<PropertyObject>(mSteps), new StepSequenceSpecifier(), EditManager);
			}
		}

		class StepSequenceSpecifier : IPropertySpecifier
		{
			public object GetValue(object stepObject) { return ((Step)stepObject).Sequence; }
			public void SetValue(object stepObject, object newValue) { }
			public object GetStateForUndo(object stepObject) { return null; }
			public void RestoreStateForUndo(object stepObject, object stateObject) { }
			public bool IsEditable(object stepObject) { return false; }
			public object GetDefaultValue(object rootPropertyObject) { return null; }
		}

		PropertyObjectsSource StepSource
		{
			get { return new PropertyObjectsSource(mSteps, EditManager); }
		}

		IEditManager IPropertySource.EditManager
		{
			get { return EditManager; }
		}

		public ISelectedObjects SelectedObjects
		{
			get { return StepSource.SelectedObjects; }
		}

		public IPropertyObjectAccessor GetPropertyObjectAccessor(string propertyLookupString)
		{
			return StepSource.GetPropertyObjectAccessor(propertyLookupString);
		}
	}
}

namespace NationalInstruments.TestStand.Interop.API
{
	public partial class PropertyObject
	{
		/// <summary>The element every new element of this array is copied from.</summary>
		public PropertyObject ArrayElementPrototype
		{
			get { return ElementPrototype; }
		}

		/// <summary>Cuts the array to a length or lengthens it with copies of its element prototype.</summary>
		public void SetNumElements(int numElements, int options)
		{
			while (Children.Count > numElements)
				RemoveChild(Children[Children.Count - 1]);
			while (Children.Count < numElements)
				AddChild(ElementPrototype.CloneTree());
		}

		public int GetNumElements()
		{
			return IsArray ? Children.Count : 0;
		}

		public PropertyObject GetPropertyObjectByOffset(int arrayOffset, int options)
		{
			if (arrayOffset < 0 || arrayOffset >= Children.Count)
				throw new PropertyObjectException("Array index " + arrayOffset + " out of range.");
			return Children[arrayOffset];
		}

		/// <summary>With option 1 inserts the object at the offset; otherwise replaces the element there.</summary>
		public void SetPropertyObjectByOffset(int arrayOffset, int options, PropertyObject newValue)
		{
			if ((options & 1) != 0)
			{
				if (arrayOffset < 0 || arrayOffset > Children.Count)
					throw new PropertyObjectException("Array index " + arrayOffset + " out of range.");
				InsertChild(arrayOffset, newValue);
				return;
			}
			PropertyObject old = GetPropertyObjectByOffset(arrayOffset, 0);
			RemoveChild(old);
			InsertChild(arrayOffset, newValue);
		}

		public void DeleteElements(int arrayOffset, int numElements, int options)
		{
			for (int i = 0; i < numElements; i++)
				RemoveChild(GetPropertyObjectByOffset(arrayOffset, 0));
		}

		public string GetValStringByOffset(int arrayOffset, PropertyOptions options)
		{
			return GetPropertyObjectByOffset(arrayOffset, 0).GetValString("", options);
		}

		public void SetValStringByOffset(int arrayOffset, PropertyOptions options, string newValue)
		{
			GetPropertyObjectByOffset(arrayOffset, 0).SetValString("", options, newValue);
		}

		/// <summary>A copy of the property at a lookup string ("" for this property).</summary>
		public PropertyObject Clone(string lookupString, int options)
		{
			return Lookup(lookupString).CloneTree();
		}
	}

	public partial class Engine
	{
		/// <summary>
		/// A new property object. A named type that the step type data defines (a "[Type]" section)
		/// gets that type's properties.
		/// </summary>
		public PropertyObject NewPropertyObject(PropertyValueTypes valueType, bool asArray, string typeNameParam, int options)
		{
			PropertyObject property = new PropertyObject("", valueType) { IsArray = asArray, TypeName = typeNameParam ?? "" };
			foreach (string known in StepTypeDefinition.Names)
				if (string.Equals(known, typeNameParam, StringComparison.OrdinalIgnoreCase))
					foreach (PropertyObject child in StepTypeDefinition.Find(typeNameParam).Properties.Children)
						property.AddChild(child.CloneTree());
			return property;
		}

		/// <summary>A resource string: the stand-in gives back its key.</summary>
		public string GetResourceString(string category, string symbol, object defaultString, out object found)
		{
			found = null;
			return symbol;
		}
	}
}

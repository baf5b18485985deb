// Stand-in for the host's engine members that the data source menu of the limit tests reads:
// the context's Step and RunState.Sequence, step groups of a sequence, subproperties, array
// dimensions, value types and type definitions.
using System;
using System.Globalization;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.Interop.API
{

	public partial class SequenceContext
	{
		/// <summary>The step group of the step being edited.</summary>
		public StepGroups StepGroup { get; set; } = StepGroups.StepGroup_Main;

		/// <summary>Step and RunState.Sequence name the step being edited and its sequence.</summary>
		public override PropertyObject Find(string lookup)
		{
			string rest = Below(lookup, "Step");
			if (rest != null && Step != null)
				return Step.Find(rest);
			rest = Below(lookup, "RunState.Sequence");
			if (rest != null && Sequence != null)
				return Sequence.Find(rest);
			return base.Find(lookup);
		}

		/// <summary>The rest of a lookup string below a root, or null when it names no part of that root.</summary>
		static string Below(string lookup, string root)
		{
			if (lookup == null || !lookup.StartsWith(root, StringComparison.OrdinalIgnoreCase))
				return null;
			string rest = lookup.Substring(root.Length);
			return rest.Length == 0 || rest[0] == '.' || rest[0] == '[' ? rest.TrimStart('.') : null;
		}
	}

	public partial class PropertyObject
	{
		/// <summary>True for the root of a type definition.</summary>
		public bool IsRootTypeDefinition { get; set; }

		public int GetNumSubProperties(string lookupString)
		{
			PropertyObject property = Lookup(lookupString);
			return property.IsArray ? 0 : property.Children.Count;
		}

		public string GetNthSubPropertyName(string lookupString, int index, int options)
		{
			return Lookup(lookupString).Children[index].Name;
		}


		public int GetFlags(string lookupString, int options)
		{
			return GetFlags(lookupString, PropertyOptions.PropOption_NoOptions);
		}

		/// <summary>The value type of the property, whether it is an array, and its type name.</summary>
		public PropertyValueTypes GetType(string lookupString, int options, out bool isObject, out bool isArray, out string typeName)
		{
			PropertyObject property = Lookup(lookupString);
			isObject = property.ValueType == PropertyValueTypes.PropValType_Container;
			isArray = property.IsArray;
			typeName = property.TypeName;
			return property.ValueType;
		}

		/// <summary>The dimensions of a one-dimensional array ("[0]" to "[n-1]"), its size and element type.</summary>
		public void GetDimensions(string lookupString, int options, out string lowerBounds, out string upperBounds, out int numElements, out PropertyValueTypes elementType)
		{
			PropertyObject array = Lookup(lookupString);
			numElements = array.Children.Count;
			lowerBounds = "[0]";
			upperBounds = "[" + (numElements - 1).ToString(CultureInfo.InvariantCulture) + "]";
			elementType = array.ElementPrototype == null ? array.ValueType : array.ElementPrototype.ValueType;
		}

		/// <summary>The type definition of a typed property (a step's step type), or null.</summary>
		public PropertyObject GetTypeDefinition(string lookupString, int options)
		{
			PropertyObject property = Lookup(lookupString);
			if (string.IsNullOrEmpty(property.TypeName))
				return null;
			return new PropertyObject(property.TypeName, PropertyValueTypes.PropValType_Container) { IsRootTypeDefinition = true };
		}

		/// <summary>The lookup string of this property from an ancestor (or its name when there is none).</summary>
		public string GetLocation(PropertyObject ancestor)
		{
			string location = "";
			for (PropertyObject current = this; current != null && current != ancestor; current = current.Parent)
				location = (current.Parent != null && current.Parent.IsArray ? "[" + current.Parent.Children.IndexOf(current).ToString(CultureInfo.InvariantCulture) + "]" : "." + current.Name) + location;
			return location;
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{

	/// <summary>Shows the wait cursor while it lives.</summary>
	public sealed partial class AutoWaitCursor : IDisposable
	{
		readonly Cursor mPrevious = Cursor.Current;

		public AutoWaitCursor()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			Cursor.Current = mPrevious;
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	/// <summary>Flags of a property that the data source menu reads.</summary>
	[Flags]
	public enum INTERNAL_FLAGS
	{
		HideValueFlag = 0x10, MeasurementValue = 0x400000,
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class StepCollection : System.Collections.Generic.IEnumerable<Step>
	{
		public System.Collections.Generic.IEnumerator<Step> GetEnumerator()
		{
			return mSteps.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mSteps.GetEnumerator();
		}
	}
}

// Stand-in for the host's engine API: an in-memory property object tree read and written by
// lookup strings such as "Limits.Low" or "Measurements[2].Limits.High". An unknown name throws,
// as the host's engine does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.TestStand.Interop.API
{
	/// <summary>Value types. A string is the only odd value: the path input post-step tests bit 0 for a string.</summary>
	public enum PropertyValueTypes
	{
		PropValType_Number = 2, PropValType_String = 1, PropValType_Boolean = 4, PropValType_Container = 6,
		PropValType_Reference = 8, PropValType_NamedType = 10,
		PropValTypeArray = 12,
	}

	public enum PropertyOptions
	{
		PropOption_NoOptions = 0, PropOption_InsertIfMissing = 0x1, PropOption_DeleteIfExists = 0x2,
		PropOption_DoNothingIfMissing = 0x4, NoOptions = 0,
	}

	public static class PropOption
	{
		public const PropertyOptions PropOption_NoOptions = PropertyOptions.PropOption_NoOptions;
		public const PropertyOptions PropOption_DoNothingIfMissing = PropertyOptions.PropOption_DoNothingIfMissing;
		public const PropertyOptions NoOptions = PropertyOptions.NoOptions;
	}

	public class PropertyObjectException : Exception
	{
		public PropertyObjectException(string message) : base(message) { }
	}

	/// <summary>A node of the property tree: a value, a container of named subproperties or an array.</summary>
	public partial class PropertyObject
	{
		readonly List<PropertyObject> mChildren = new List<PropertyObject>();

		public PropertyObject() : this("", PropertyValueTypes.PropValType_Container) { }

		public PropertyObject(string name, PropertyValueTypes type)
		{
			Name = name;
			ValueType = type;
			if (type == PropertyValueTypes.PropValType_Number) Value = 0.0;
			else if (type == PropertyValueTypes.PropValType_String) Value = "";
			else if (type == PropertyValueTypes.PropValType_Boolean) Value = false;
		}

		public virtual string Name { get; set; }
		public PropertyValueTypes ValueType { get; set; }
		public object Value { get; set; }
		public bool IsArray { get; set; }
		/// <summary>For an array: the element every new element is copied from.</summary>
		public PropertyObject ElementPrototype { get; set; }
		public int Flags { get; set; }
		public string TypeName { get; set; } = "";
		public PropertyObject Parent { get; private set; }
		public IList<PropertyObject> Children { get { return mChildren; } }

		public void AddChild(PropertyObject child)
		{
			child.Parent = this;
			mChildren.Add(child);
		}

		public void InsertChild(int index, PropertyObject child)
		{
			child.Parent = this;
			mChildren.Insert(index, child);
		}

		public void RemoveChild(PropertyObject child)
		{
			mChildren.Remove(child);
			child.Parent = null;
		}

		public PropertyObject FindChild(string name)
		{
			foreach (PropertyObject child in mChildren)
				if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
					return child;
			return null;
		}

		/// <summary>Finds the property that a lookup string names; null when a part is missing.</summary>
		public virtual PropertyObject Find(string lookup)
		{
			PropertyObject current = this;
			foreach (string part in SplitLookup(lookup))
			{
				if (current == null)
					return null;
				if (part.StartsWith("["))
				{
					int index;
					if (!part.EndsWith("]") || !int.TryParse(part.Substring(1, part.Length - 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
						return null;
					current = current.IsArray && index >= 0 && index < current.mChildren.Count ? current.mChildren[index] : null;
				}
				else
					current = current.FindChild(part);
			}
			return current;
		}

		public PropertyObject Lookup(string lookup)
		{
			PropertyObject found = Find(lookup);
			if (found == null)
				throw new PropertyObjectException("Unknown variable or property name '" + lookup + "'.");
			return found;
		}

		public static List<string> SplitLookup(string lookup)
		{
			List<string> parts = new List<string>();
			if (string.IsNullOrEmpty(lookup))
				return parts;
			StringBuilder name = new StringBuilder();
			for (int i = 0; i < lookup.Length; i++)
			{
				char c = lookup[i];
				if (c == '.' || c == '[')
				{
					if (name.Length > 0) parts.Add(name.ToString());
					name.Clear();
					if (c == '[')
					{
						int end = lookup.IndexOf(']', i);
						if (end < 0)
							end = lookup.Length - 1;
						parts.Add(lookup.Substring(i, end - i + 1));
						i = end;
					}
				}
				else
					name.Append(c);
			}
			if (name.Length > 0) parts.Add(name.ToString());
			return parts;
		}

		/// <summary>Makes the property that a lookup names, with its containers, when it is missing.</summary>
		public PropertyObject Ensure(string lookup, PropertyValueTypes type)
		{
			PropertyObject current = this;
			List<string> parts = SplitLookup(lookup);
			for (int i = 0; i < parts.Count; i++)
			{
				PropertyObject next = current.FindChild(parts[i]);
				if (next == null)
				{
					next = new PropertyObject(parts[i], i == parts.Count - 1 ? type : PropertyValueTypes.PropValType_Container);
					current.AddChild(next);
				}
				current = next;
			}
			return current;
		}

		public PropertyObject CloneTree()
		{
			PropertyObject copy = NewEmpty();
			copy.Name = Name;
			copy.ValueType = ValueType;
			copy.Value = Value;
			copy.IsArray = IsArray;
			copy.Flags = Flags;
			copy.TypeName = TypeName;
			copy.ElementPrototype = ElementPrototype == null ? null : ElementPrototype.CloneTree();
			foreach (PropertyObject child in mChildren)
				copy.AddChild(child.CloneTree());
			return copy;
		}

		protected virtual PropertyObject NewEmpty()
		{
			return new PropertyObject();
		}

		// ---- the host's API ----

		public double GetValNumber(string lookupString, PropertyOptions options)
		{
			// The options argument is ignored here, so a missing property throws even with
			// PropOption_DoNothingIfMissing, unlike the TestStand engine, which reports no error
			// for that option.
			return Convert.ToDouble(Lookup(lookupString).Value ?? 0.0, CultureInfo.InvariantCulture);
		}

		public void SetValNumber(string lookupString, PropertyOptions options, double newValue)
		{
			SetValue(lookupString, options, PropertyValueTypes.PropValType_Number, newValue);
		}

		public string GetValString(string lookupString, PropertyOptions options)
		{
			PropertyObject prop = Lookup(lookupString);
			return prop.Value == null ? "" : Convert.ToString(prop.Value, CultureInfo.InvariantCulture);
		}

		public void SetValString(string lookupString, PropertyOptions options, string newValue)
		{
			SetValue(lookupString, options, PropertyValueTypes.PropValType_String, newValue ?? "");
		}

		public bool GetValBoolean(string lookupString, PropertyOptions options)
		{
			return Convert.ToBoolean(Lookup(lookupString).Value ?? false, CultureInfo.InvariantCulture);
		}

		public void SetValBoolean(string lookupString, PropertyOptions options, bool newValue)
		{
			SetValue(lookupString, options, PropertyValueTypes.PropValType_Boolean, newValue);
		}

		void SetValue(string lookupString, PropertyOptions options, PropertyValueTypes type, object newValue)
		{
			// Of the options, this stub honours only PropOption_InsertIfMissing: with
			// PropOption_DoNothingIfMissing a missing property still throws from Lookup, whereas
			// TestStand leaves the property untouched and raises no error.
			PropertyObject prop = (options & PropertyOptions.PropOption_InsertIfMissing) != 0
				? Ensure(lookupString, type) : Lookup(lookupString);
			if (prop.ValueType == PropertyValueTypes.PropValType_Number)
				prop.Value = Convert.ToDouble(newValue, CultureInfo.InvariantCulture);
			else if (prop.ValueType == PropertyValueTypes.PropValType_Boolean)
				prop.Value = Convert.ToBoolean(newValue, CultureInfo.InvariantCulture);
			else if (prop.ValueType == PropertyValueTypes.PropValType_String)
				prop.Value = Convert.ToString(newValue, CultureInfo.InvariantCulture);
			else
				prop.Value = newValue;
		}

		public PropertyObject GetPropertyObject(string lookupString, PropertyOptions options)
		{
			// The options are ignored in this stub: PropOption_InsertIfMissing creates nothing and
			// a missing property throws, unlike TestStand, which inserts the property when that
			// option is given.
			return Lookup(lookupString);
		}

		public bool Exists(string lookupString, PropertyOptions options)
		{
			return Find(lookupString) != null;
		}

		public int GetFlags(string lookupString, PropertyOptions options)
		{
			return Lookup(lookupString).Flags;
		}

		public void SetFlags(string lookupString, PropertyOptions options, int flags)
		{
			Lookup(lookupString).Flags = flags;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}

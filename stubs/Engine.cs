// Stand-in for the host's engine API: the engine, steps, sequences, sequence files and sequence
// contexts. Steps are made from the step type data in StepTypes.txt. Resource strings come back
// as their key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum DecimalPointLocalizationOptions
	{
		DecimalPointLocalizeNullStringsToSimpleMode = 0, NumericFormat = 1, DecimalPointLocalizationOptions_InvariantToLocal = 2,
	}

	public partial class Engine
	{
		/// <summary>The decimal point that the user's locale uses.</summary>
		public string GetLocalizedDecimalPoint(DecimalPointLocalizationOptions options)
		{
			return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		}

		/// <summary>Makes a step of the named type from the step type data.</summary>
		public Step NewStep(string adapterKeyName, string stepTypeName)
		{
			StepTypeDefinition definition = StepTypeDefinition.Find(stepTypeName);
			Step step = new Step(this);
			step.Name = stepTypeName;
			step.TypeName = definition.Name;
			foreach (PropertyObject property in definition.Properties.Children)
			{
				// Properties under TS go beside the built-in ones.
				PropertyObject existing = step.FindChild(property.Name);
				if (existing != null && property.Name == "TS")
					foreach (PropertyObject child in property.Children)
						existing.AddChild(child.CloneTree());
				else
					step.AddChild(property.CloneTree());
			}
			return step;
		}
	}

	/// <summary>A step: a property object with the host's built-in step properties under TS.</summary>
	public partial class Step : PropertyObject
	{
		public Step(Engine engine)
		{
			Engine = engine;
			PropertyObject ts = Ensure("TS", PropertyValueTypes.PropValType_Container);
			foreach (string name in new[] { "StatusExpr", "PreExpr", "PostExpr", "Icon" })
				ts.AddChild(new PropertyObject(name, PropertyValueTypes.PropValType_String));
		}

		public Engine Engine { get; private set; }
		public Sequence Sequence { get; set; }

		public string StatusExpression
		{
			get { return GetValString("TS.StatusExpr", 0); }
			set { SetValString("TS.StatusExpr", 0, value); }
		}

		public string PostExpression
		{
			get { return GetValString("TS.PostExpr", 0); }
			set { SetValString("TS.PostExpr", 0, value); }
		}

		public string IconName
		{
			get { return GetValString("TS.Icon", 0); }
			set { SetValString("TS.Icon", 0, value); }
		}

		public PropertyObject AsPropertyObject()
		{
			return this;
		}
	}

	public partial class Sequence : PropertyObject
	{
		readonly List<Step> mSteps = new List<Step>();

		public SequenceFile SequenceFile { get; set; }

		public void InsertStep(Step step, int index)
		{
			step.Sequence = this;
			mSteps.Insert(index, step);
		}

		public int GetNumSteps()
		{
			return mSteps.Count;
		}

		public Step GetStep(int index)
		{
			return mSteps[index];
		}
	}

	public partial class SequenceFile : PropertyObject
	{
		public string Path { get; set; } = "";
	}

	/// <summary>The context that a step is edited or runs in: Locals, Parameters, FileGlobals, StationGlobals, RunState.</summary>
	public partial class SequenceContext : PropertyObject
	{
		public SequenceContext(Engine engine, Step step)
		{
			Engine = engine;
			Step = step;
			Sequence = step.Sequence;
			SequenceFile = step.Sequence == null ? null : step.Sequence.SequenceFile;
			foreach (string name in new[] { "Locals", "Parameters", "FileGlobals", "StationGlobals", "RunState" })
				AddChild(new PropertyObject(name, PropertyValueTypes.PropValType_Container));
		}

		public Engine Engine { get; private set; }
		public Step Step { get; private set; }
		public Sequence Sequence { get; private set; }
		public SequenceFile SequenceFile { get; private set; }

		public PropertyObject AsPropertyObject()
		{
			return this;
		}
	}

	/// <summary>
	/// One step type of the host, read from StepTypes.txt, built into this assembly: its properties, the
	/// TabInfo classes of its settings panels in tab order and its substep methods.
	/// </summary>
	public class StepTypeDefinition
	{
		public string Name;
		public PropertyObject Properties = new PropertyObject();
		public List<string> Tabs = new List<string>();
		public Dictionary<string, string> Substeps = new Dictionary<string, string>();

		static Dictionary<string, StepTypeDefinition> sDefinitions;

		const string DataFilePath = "StepTypes.txt";

		public static IEnumerable<string> Names
		{
			get { return Load().Keys; }
		}

		public static StepTypeDefinition Find(string name)
		{
			StepTypeDefinition definition;
			if (!Load().TryGetValue(name, out definition))
				throw new ArgumentException("Unknown step type '" + name + "'.");
			return definition;
		}

		static Dictionary<string, StepTypeDefinition> Load()
		{
			if (sDefinitions != null)
				return sDefinitions;
			Dictionary<string, StepTypeDefinition> definitions = new Dictionary<string, StepTypeDefinition>(StringComparer.OrdinalIgnoreCase);
			StepTypeDefinition current = null;
			int lineNumber = 0;
			using (StreamReader reader = new StreamReader(typeof(StepTypeDefinition).Assembly.GetManifestResourceStream(DataFilePath)))
			for (string rawLine = reader.ReadLine(); rawLine != null; rawLine = reader.ReadLine())
			{
				lineNumber++;
				string line = rawLine.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					current = new StepTypeDefinition { Name = line.Substring(1, line.Length - 2) };
					definitions[current.Name] = current;
					continue;
				}
				int colon = line.IndexOf(':');
				if (current == null || colon < 0)
					throw new FormatException(DataFilePath + ":" + lineNumber + ": expected '[type]' or 'key: value'");
				string key = line.Substring(0, colon).Trim();
				string value = line.Substring(colon + 1).Trim();
				if (key == "tab")
					current.Tabs.Add(value);
				else if (key == "edit" || key == "post")
					current.Substeps[key] = value;
				else
					AddProperty(current.Properties, key, value);
			}
			// Arrays get their first elements once their element prototype is complete.
			foreach (KeyValuePair<PropertyObject, int> array in sInitialSizes)
				for (int i = 0; i < array.Value; i++)
					array.Key.AddChild(array.Key.ElementPrototype.CloneTree());
			sInitialSizes.Clear();
			return sDefinitions = definitions;
		}

		/// <summary>
		/// "Path: Type = default". Type is Number, String, Boolean, Container, Reference, NamedType (the
	/// default names the type, such as LabVIEWModule), or an array
		/// "Type[]" with an optional initial size "Type[2]". "A[].B" names a property of each element.
		/// </summary>
		static void AddProperty(PropertyObject root, string path, string spec)
		{
			string typeName = spec, defaultText = null;
			int equals = spec.IndexOf('=');
			if (equals >= 0)
			{
				typeName = spec.Substring(0, equals).Trim();
				defaultText = spec.Substring(equals + 1).Trim();
			}
			int size = -1;
			int bracket = typeName.IndexOf('[');
			if (bracket >= 0)
			{
				string count = typeName.Substring(bracket + 1, typeName.Length - bracket - 2);
				size = count.Length == 0 ? 0 : int.Parse(count, CultureInfo.InvariantCulture);
				typeName = typeName.Substring(0, bracket);
			}
			PropertyValueTypes type = (PropertyValueTypes)Enum.Parse(typeof(PropertyValueTypes), "PropValType_" + typeName, true);

			// Walk to the parent, stepping into the element prototype for "[]".
			string[] parts = path.Split('.');
			PropertyObject parent = root;
			for (int i = 0; i < parts.Length - 1; i++)
				parent = Child(parent, parts[i]);
			string name = parts[parts.Length - 1];

			PropertyObject element = new PropertyObject(name, type);
			if (type == PropertyValueTypes.PropValType_NamedType)
				element = PropertyObject.NewNamedType(name, defaultText);
			else if (defaultText != null)
				element.Value = ParseValue(type, defaultText);
			if (size < 0)
			{
				Replace(parent, element);
				return;
			}
			PropertyObject array = new PropertyObject(name, type) { IsArray = true, Value = null };
			element.Name = "";
			array.ElementPrototype = element;
			Replace(parent, array);
			sInitialSizes.Add(new KeyValuePair<PropertyObject, int>(array, size));
		}

		static readonly List<KeyValuePair<PropertyObject, int>> sInitialSizes = new List<KeyValuePair<PropertyObject, int>>();

		static PropertyObject Child(PropertyObject parent, string part)
		{
			if (part.EndsWith("[]"))
			{
				PropertyObject array = parent.FindChild(part.Substring(0, part.Length - 2));
				return array.ElementPrototype;
			}
			return parent.FindChild(part) ?? parent.Ensure(part, PropertyValueTypes.PropValType_Container);
		}

		static void Replace(PropertyObject parent, PropertyObject property)
		{
			PropertyObject existing = parent.FindChild(property.Name);
			if (existing != null)
				parent.RemoveChild(existing);
			parent.AddChild(property);
		}

		static object ParseValue(PropertyValueTypes type, string text)
		{
			if (type == PropertyValueTypes.PropValType_Number)
				return double.Parse(text, CultureInfo.InvariantCulture);
			if (type == PropertyValueTypes.PropValType_Boolean)
				return bool.Parse(text);
			if (text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'"))
				return text.Substring(1, text.Length - 2);
			return text;
		}
	}
}

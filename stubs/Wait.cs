// Stand-in for the host's engine and editor support that the Wait, Batch, Thread Priority, Auto
// Schedule and Processor Affinity panels call: step groups of a sequence, sequence call modules
// (which steps run a sequence in a new thread or execution), the combo box's grouped step list,
// the synchronization steps library loader and the additional results hints.
using System;
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum StepGroups
	{
		StepGroup_Setup = 0,
		StepGroup_Main = 1,
		StepGroup_Cleanup = 2,
	}

	/// <summary>The integer representations a numeric value may have.</summary>
	public enum PropertyRepresentations
	{
		I4 = 1,
		I8 = 2,
		PropRep_Int64 = I8,
	}

	public partial class EvaluationTypes
	{
		/// <summary>The representations the expression's number may have.</summary>
		public PropertyRepresentations[] AllowedRepresentations { get; set; }
	}

	/// <summary>The step groups of a sequence: the steps InsertStep(step, index) places are the Main group.</summary>
	public partial class Sequence
	{
		readonly List<Step> mSetupSteps = new List<Step>();
		readonly List<Step> mCleanupSteps = new List<Step>();

		List<Step> Group(StepGroups stepGroup)
		{
			switch (stepGroup)
			{
				case StepGroups.StepGroup_Setup:
					return mSetupSteps;
				case StepGroups.StepGroup_Cleanup:
					return mCleanupSteps;
				default:
					return mSteps;
			}
		}

		public void InsertStep(Step step, int index, StepGroups stepGroup)
		{
			step.Sequence = this;
			Group(stepGroup).Insert(index, step);
		}

		public int GetNumSteps(StepGroups stepGroup)
		{
			return Group(stepGroup).Count;
		}

		public Step GetStep(int index, StepGroups stepGroup)
		{
			return Group(stepGroup)[index];
		}

		public bool StepNameExists(string name, StepGroups stepGroup)
		{
			return Group(stepGroup).Exists(step => step.Name == name);
		}

		public Step GetStepByName(string name, StepGroups stepGroup)
		{
			Step found = Group(stepGroup).Find(step => step.Name == name);
			if (found == null)
				throw new ArgumentException("The sequence has no step '" + name + "'.");
			return found;
		}
	}

	public partial class PropertyObject
	{
		/// <summary>Removes the property that a lookup names (with DeleteIfExists or DoNothingIfMissing, nothing when it is missing).</summary>
		public void DeleteSubProperty(string lookupString, int options)
		{
			PropertyObject property = (options & (int)(PropertyOptions.PropOption_DeleteIfExists | PropertyOptions.PropOption_DoNothingIfMissing)) != 0 ? Find(lookupString) : Lookup(lookupString);
			if (property != null)
				property.Parent.RemoveChild(property);
		}

		public void SetValBoolean(string lookupString, int options, bool newValue)
		{
			SetValBoolean(lookupString, (PropertyOptions)options, newValue);
		}
	}

	/// <summary>A step's module and its id; a step that calls a sequence has a SequenceCallModule.</summary>
	public partial class Step
	{
		static int sNextStepId;
		string mUniqueStepId;

		public object Module { get; set; }

		public bool IsSequenceCall
		{
			get { return Module is SequenceCallModule; }
		}

		public string UniqueStepId
		{
			get { return mUniqueStepId ?? (mUniqueStepId = "ID#:" + (++sNextStepId).ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		}

		public int SmallIconIndex
		{
			get { return 0; }
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI
{
	/// <summary>The value types an expression box may require.</summary>
	[Flags]
	public enum ExpressionType
	{
		Number = 0x1,
		String = 0x2,
		ObjectReference = 0x8,
	}
}

namespace NationalInstruments.TestStand.Interop.AdapterAPI
{
	public enum SeqCallMultithreadOptions
	{
		SeqCallMultithreadOptions_None = 0,
		SeqCallMultithreadOptions_UseNewThread = 1,
		SeqCallMultithreadOptions_UseNewExecution = 2,
		SeqCallMultithreadOpt_UseNewExecution = SeqCallMultithreadOptions_UseNewExecution,
	}

	/// <summary>The module of a step that calls a sequence: whether it runs in a new thread or execution.</summary>
	public partial class SequenceCallModule
	{
		public SeqCallMultithreadOptions MultithreadingAndRemoteExecOption { get; set; }
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class TSComboBoxItem
	{
		public TSComboBoxItem(string text, object value, int imageIndex) : this(text, value)
		{
			ImageIndex = imageIndex;
		}

		public int ImageIndex { get; set; }
		public int IndentationLevel { get; set; }
	}

	/// <summary>A heading in a combo box's list: no value, not selectable.</summary>
	public partial class TSComboBoxLabel : TSComboBoxItem
	{
		public TSComboBoxLabel(string text) : base(text, null)
		{
			Enabled = false;
		}
	}

	public partial class StepSettingsPanel
	{
		/// <summary>The number of names that a panel's most recently used list keeps.</summary>
		public int MRUListSize
		{
			get { return 10; }
		}

		protected static IPropertySpecifier GetPropertySpecifier(string lookupString)
		{
			return PropertyObjectCollectionBase.GetPropertySpecifier(lookupString);
		}
	}

	public partial class TSComboBox
	{
		public int ImageListHandle { get; set; }

		/// <summary>The value that stands for no choice.</summary>
		public object UnspecifiedValue { get; set; }

		/// <summary>The text shown for no choice.</summary>
		public string UnspecifiedValueText { get; set; }

		/// <summary>Fills the list with the given items.</summary>
		public void Initialize(List<TSComboBoxItem> items)
		{
			foreach (TSComboBoxItem item in items)
				Items.Add(item);
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	/// <summary>Loads the host's synchronization steps library: the stand-in has it in hand.</summary>
	public partial class SyncStepsLibraryLoader
	{
		public void LoadIfNecessary(NationalInstruments.TestStand.Interop.API.Engine engine) { }
	}

	public static partial class MiscUtil
	{
		public static readonly SyncStepsLibraryLoader gSyncStepsLibraryLoader = new SyncStepsLibraryLoader();
	}
}

namespace Win32Interop
{
	/// <summary>The host's additional results hints of a step's operation: the stand-in keeps none.</summary>
	public static partial class WindowsFunction
	{
		public static void SetWaitAdditionalResultsHintsForOperation(Step step) { }
		public static void SetBatchSyncAdditionalResultsHintsForOperation(Step step) { }
		public static void SetBatchSpecAdditionalResultsHintsForOperation(Step step) { }
	}
}

namespace NationalInstruments.TestStand
{
	using NationalInstruments.TestStand.SeqEdit.Support;

	/// <summary>The value accessor's members that the panels call beyond Value (in the
	/// namespace that holds the panels' namespace, so that every panel finds them).</summary>
	public static partial class PropertyValueAccessorMembers
	{
		/// <summary>The value all selected steps share as a T; false when they differ or it is no T.</summary>
		public static bool TryGetValue<T>(this IPropertyValueAccessor accessor, out T value)
		{
			object shared = accessor.Value;
			value = default(T);
			if (shared == null)
				return false;
			try
			{
				value = (T)Convert.ChangeType(shared, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
				return true;
			}
			catch (InvalidCastException)
			{
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		public static void SetValue(this IPropertyValueAccessor accessor, object newValue)
		{
			accessor.Value = newValue;
		}
	}
}

// Stand-in for the host's parts that the synchronization step panels (lock, semaphore,
// rendezvous, queue, notification) call: the loader of the host's synchronization step library,
// the additional results hints the host keeps for each operation, the host's operation numbers,
// the recently used names offered by expression boxes, go-to-location registration with a
// condition, and the undo of a change that adds or deletes subproperties.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	/// <summary>The host's numbers of the queue step's operations.</summary>
	public enum QueueOperations
	{
		QueueOperation_Create = 0, QueueOperation_Enqueue = 1, QueueOperation_Dequeue = 2,
		QueueOperation_Flush = 3, QueueOperation_GetStatus = 4,
	}

	/// <summary>The host's numbers of the rendezvous step's operations.</summary>
	public enum DlgRendezvousOperation
	{
		eRendezvousOperationCreate = 0, eRendezvousOperationRendezvous = 1, eRendezvousOperationGetStatus = 2,
	}

	public partial class PropertyObject
	{
		public void SetValBoolean(string lookupString, int options, bool newValue)
		{
			SetValBoolean(lookupString, (PropertyOptions)options, newValue);
		}

		public void DeleteSubProperty(string lookupString, PropertyOptions options)
		{
			DeleteSubProperty(lookupString, (int)options);
		}

		/// <summary>
		/// Deletes the subproperty a lookup names; with DeleteIfExists or DoNothingIfMissing a
		/// missing one is no error.
		/// </summary>
		public void DeleteSubProperty(string lookupString, int options)
		{
			int noErrorIfMissing = (int)(PropertyOptions.PropOption_DeleteIfExists | PropertyOptions.PropOption_DoNothingIfMissing);
			PropertyObject property = (options & noErrorIfMissing) != 0 ? Find(lookupString) : Lookup(lookupString);
			if (property != null)
				property.Parent.RemoveChild(property);
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI
{
	/// <summary>Value types an expression box may require.</summary>
	[Flags]
	public enum RequiredType
	{
		ReqTypeNumber = 0x1, ReqTypeString = 0x2, ReqTypeBoolean = 0x4, ReqTypeObjRef = 0x8,
	}

	/// <summary>Data types an expression may evaluate to.</summary>
	[Flags]
	public enum DataTypeFlags
	{
		Number = 0x1, String = 0x2, Boolean = 0x4, NotificationRefCluster = 0x8, All = -1,
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	/// <summary>Loads the host's synchronization step library once per engine.</summary>
	public partial class SyncStepsLibraryLoader
	{
		public Engine LoadedFor { get; private set; }

		public void LoadIfNecessary(Engine engine)
		{
			LoadedFor = engine;
		}
	}

	public static partial class MiscUtil
	{
		public static readonly SyncStepsLibraryLoader gSyncStepsLibraryLoader = new SyncStepsLibraryLoader();
	}
}

namespace Win32Interop
{
	/// <summary>
	/// The host's native helpers. The additional results hints of a step are the host's own
	/// record, which no panel reads back: the stand-in keeps none.
	/// </summary>
	public static partial class WindowsFunction
	{
		public static void SetMutexAdditionalResultsHintsForOperation(Step step) { }
		public static void SetSemaphoreAdditionalResultsHintsForOperation(Step step) { }
		public static void SetRendezvousAdditionalResultsHintsForOperation(Step step) { }
		public static void SetQueueAdditionalResultsHintsForOperation(Step step) { }
		public static void SetNotificationAdditionalResultsHintsForOperation(Step step) { }
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class PropertyLocationTable
	{
		/// <summary>Whether a registered control is a go-to location for the selected steps.</summary>
		public delegate bool BoolDelegate(StepCollection selectedSteps);
	}

	public partial class StepSettingsPanel
	{
		readonly Dictionary<object, PropertyLocationTable.BoolDelegate> mConditionalGotoLocations = new Dictionary<object, PropertyLocationTable.BoolDelegate>();

		/// <summary>Registers a control (or grid manager) as a go-to location while canGoto holds.</summary>
		public void RegisterControlForGotoLocation(object control, PropertyLocationTable.BoolDelegate canGoto)
		{
			mConditionalGotoLocations[control] = canGoto;
		}

		/// <summary>Whether a registered control is a go-to location for the selected steps now.</summary>
		public bool CanGotoLocation(object control)
		{
			PropertyLocationTable.BoolDelegate canGoto;
			return mConditionalGotoLocations.TryGetValue(control, out canGoto) && canGoto(SelectedSteps);
		}
	}

	/// <summary>A control bound to a property specifier.</summary>
	public partial interface IPropertyBindable
	{
	}

	public partial class TSRadioButton : IPropertyBindable
	{
	}

	public partial class StepTypeSettingsPanel
	{
		/// <summary>Registers a bound control as a go-to location.</summary>
		protected void RegisterControlForGotoLocation(IPropertyBindable control)
		{
			RegisterControlForGotoLocation((Control)control);
		}

		/// <summary>How many recently used names the host offers.</summary>
		public int MRUListSize
		{
			get { return 10; }
		}
	}

	public partial class StepPropertySpecifier
	{
		/// <summary>True when SetValue adds or deletes subproperties, so undo must restore the whole step.</summary>
		public virtual bool ChangesStructure
		{
			get { return false; }
		}

		protected static PropertyObject ClonePropertyObject(PropertyObject propertyObject)
		{
			return propertyObject.CloneTree();
		}

		/// <summary>Gives the target the value and subproperties of the source.</summary>
		protected static void ReplacePropertyObject(PropertyObject target, PropertyObject source)
		{
			foreach (PropertyObject child in new List<PropertyObject>(target.Children))
				target.RemoveChild(child);
			foreach (PropertyObject child in source.Children)
				target.AddChild(child.CloneTree());
			target.Value = source.Value;
			target.Flags = source.Flags;
		}
	}

	public static partial class SyncAccessorExtensions
	{
		/// <summary>The value the selected steps share; false when they differ.</summary>
		public static bool TryGetValue<T>(this IPropertyValueAccessor accessor, out T value)
		{
			object shared = accessor.Value;
			if (shared == null)
			{
				value = default(T);
				return false;
			}
			value = (T)Convert.ChangeType(shared, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary>A resource string with arguments: the stand-in gives back its key.</summary>
		public static string Translate(this ITranslator translator, string key, object[] args)
		{
			return translator.Translate(key);
		}
	}

	/// <summary>The recently used entries an expression box offers in its drop-down list.</summary>
	public partial class ExpressionComboBoxItems
	{
		readonly List<string> mItems = new List<string>();

		public int Count
		{
			get { return mItems.Count; }
		}

		public string this[int index]
		{
			get { return mItems[index]; }
		}

		public void Clear()
		{
			mItems.Clear();
		}

		public void Insert(int index, string text)
		{
			mItems.Insert(index, text);
		}

		public void Insert(int index, string text, string imageName, object value)
		{
			mItems.Insert(index, text);
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public partial class AxExpressionEdit
	{
		readonly ExpressionComboBoxItems mComboBoxItems = new ExpressionComboBoxItems();

		/// <summary>Raised when the user opens the box's drop-down list.</summary>
		public event EventHandler DropDown;

		public ExpressionComboBoxItems ComboBoxItems
		{
			get { return mComboBoxItems; }
		}

		/// <summary>What the host does when the user opens the drop-down list.</summary>
		public void PerformDropDown()
		{
			if (DropDown != null)
				DropDown(this, EventArgs.Empty);
		}
	}
}

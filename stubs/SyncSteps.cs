// Stand-in for the host's parts that the synchronization step panels (lock, semaphore,
// rendezvous, queue, notification) call beyond the shared ones: the additional results hints the
// host keeps for each operation, the host's operation numbers and value type flags, deleting a
// result by options, go-to-location registration of bound radio buttons and grid managers, grid
// rows added once that each refresh shows, and recently used names in an expression box's list.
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
		QueueOperation_GetStatus = 4,
	}

	/// <summary>The host's numbers of the rendezvous step's operations.</summary>
	public enum DlgRendezvousOperation
	{
		eRendezvousOperationRendezvous = 1, eRendezvousOperationGetStatus = 2,
	}

	public partial class PropertyObject
	{
		public void DeleteSubProperty(string lookupString, PropertyOptions options)
		{
			DeleteSubProperty(lookupString, (int)options);
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI
{
	/// <summary>Value types an expression box may require.</summary>
	[Flags]
	public enum RequiredType
	{
		ReqTypeString = 0x2, ReqTypeBoolean = 0x4, ReqTypeObjRef = 0x8,
	}

	/// <summary>Data types an expression may evaluate to.</summary>
	[Flags]
	public enum DataTypeFlags
	{
		Number = 0x1, String = 0x2, Boolean = 0x4, NotificationRefCluster = 0x8, All = -1,
	}
}

namespace Win32Interop
{
	/// <summary>The host's additional results hints of a step's operation: the stand-in keeps none.</summary>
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
	/// <summary>A control bound to a property specifier.</summary>
	public partial interface IPropertyBindable
	{
	}

	public partial class TSRadioButton : IPropertyBindable
	{
	}

	public partial class StepSettingsPanel
	{
		/// <summary>Registers a grid manager that is a goto target only while canGoto says so.</summary>
		public void RegisterControlForGotoLocation(ISupportsFindLocation item, PropertyLocationTable.BoolDelegate canGoto)
		{
			RegisterControlForGotoLocation(item);
		}
	}

	public partial class PropertyListPropertyPanelManager
	{
		List<PropertyListRowData> mFixedRows;

		/// <summary>Adds a row once, outside GetProperties: every Refresh shows it again.</summary>
		public PropertyListRowData AddRow(string label, PropertyPanelCellBinder binder)
		{
			if (mFixedRows == null)
			{
				mFixedRows = new List<PropertyListRowData>();
				GetProperties += delegate(object sender, GetPropertiesEventArgs e)
				{
					foreach (PropertyListRowData fixedRow in mFixedRows)
						e.PropertyList.Add(fixedRow);
				};
			}
			PropertyListRowData row = new PropertyListRowData { Label = label, Binder = binder, Id = mFixedRows.Count };
			mFixedRows.Add(row);
			return row;
		}
	}

	public partial class StepTypeSettingsPanel
	{
		/// <summary>Registers a bound control as a goto target.</summary>
		protected void RegisterControlForGotoLocation(IPropertyBindable control)
		{
			RegisterControlForGotoLocation((Control)control);
		}
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public partial class ExpressionEditComboBoxItems
	{
		public void Insert(int index, string value)
		{
			Insert(index, value, null);
		}
	}
}

// Stand-in for the host's property grid: the members of the array grid manager (whose owner writes
// its behaviour) that the numeric limit control reads. A part without a base class.
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class PropertyArrayPropertyPanelManager
	{
		/// <summary>The accessor of the selected element, or null when none is selected.</summary>
		public object SelectedObjectAccessor { get; set; }

		/// <summary>The grid the manager fills.</summary>
		public PropertyPanelControl PropertyPanelControl { get; set; }
	}
}

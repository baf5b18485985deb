/*
 * Describes one tab of a step-type edit panel: a new settings panel on each CreatePanel call, an
 * icon file name, and an expression for the tab text.
 */
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	class AutoScheduleResourceTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel()
		{
			return new AutoScheduleResourceSettingsPanel();
		}
		
		public override string IconName
		{
			get { return "NI_UseResource.ico"; }
		}

		public override string TextExpr
		{
			// This is returned as expression source text; nothing here evaluates it.
			get { return "ResStr(\"AUTOSCHEDULERESOURCE_STEP_TYPE\", \"TAB_TEXT\")"; }
		}
	}
}

/*
 * Describes the notification step's settings tab to the editor support library. CreatePanel
 * returns a new NotificationSettingsPanel on each call, and the tab uses a fixed icon file and a
 * caption built from a resource-string expression.
 */
using NationalInstruments.TestStand.SeqEdit.Support;
using SupportStepTypeEditPanelTabInfo = NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo;


namespace NationalInstruments.TestStand.StepTypeControls
{
	internal class NotificationTabInfo : SupportStepTypeEditPanelTabInfo
	{
		#region Public finctions

		public override StepSettingsPanel CreatePanel()
		{
			return new NotificationSettingsPanel();
		}

		public override string IconName
		{
			get { return "ni_notification.ico"; }
		}

		public override string TextExpr
		{
			get { return "ResStr(\"NOTIFICATION_STEP_TYPE\", \"TAB_TEXT\")"; }
		}
		#endregion
	}
}

namespace NationalInstruments.TestStand.StepTypeControls
{
	using NationalInstruments.TestStand.SeqEdit.Support;
	using NationalInstruments.TestStand.Interop.API;
	using NationalInstruments.TestStand.Interop.UI;
	using NationalInstruments.TestStand.TSUtils;
	using NationalInstruments.TestStand.UIUtils;

	/// <summary>
	/// This class creates an instance of a built-in TabInfo for the StepSetting tab and sets the text, icon, and constructs 
	/// a new StepSettingPanel
	/// </summary>
	internal class MessagePopupOptionsTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel()
		{
			return new MessagePopupOptionsPanel();
		}

		public override string IconName
		{
			get
			{
				// The icon is named without a folder, unlike the case tab icon.
				return "MsgBox.ico";
			}
		}
		public override string TextExpr
		{
			get
			{
				// The tab title is an expression looked up in resource strings at run time, not
				// literal text.
				return "ResStr(\"MESSAGE_POPUP_STEP_TYPE\", \"OPTIONS_TAB_TEXT\")";
			}
		}
	}
}

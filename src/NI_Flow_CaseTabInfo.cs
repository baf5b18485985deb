namespace NationalInstruments.TestStand.StepTypeControls
{
	using NationalInstruments.TestStand.SeqEdit.Support;

	/// <summary>
	/// This class creates an instance of a built-in TabInfo for the NI Case's settings tab, sets the text, icon, and constructs 
	/// a new StepSettingPanel.
	/// </summary>
	internal class NI_Flow_CaseTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel()
		{
			return new NI_Flow_CaseSettingsPanel();
		}

		public override string IconName
		{
			get
			{
				return @"FlowControl\NI_Case.ico";
			}
		}
		public override string TextExpr
		{
			get
			{
				return @"ResStr(""NI_FLOW_CASE_STEP_TYPE"", ""TAB_TEXT"")";
			}
		}
	}
}

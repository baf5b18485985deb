using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// TabInfo for the "Data Source" tab.  This class does
	/// the work of creating the NumericLimitTestDataSourceSettingsPanel, which is used to fetch and
	/// store settings. Instances of this class should be added to each step
	/// type that is supported by the sample.
	/// </summary>
	internal class NumericLimitTestDataSourceTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel()
		{
			// A new data source panel is created for every request from the editor.
			return new NumericLimitTestDataSourceSettingsPanel();
		}
		
		/// <summary>
		/// Text that appears on top of the tab displaying settings.
		/// </summary>
		public override string TextExpr
		{
			// This TestStand ResStr expression resolves the localized caption of the data source
			// tab.
			get { return "ResStr(\"NUMERIC_LIMIT_STEP_TYPE\", \"DATA_SOURCE_TAB\")"; }
		}
	}
}

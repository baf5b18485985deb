using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// TabInfo for the "Limits" tab.  This class does
	/// the work of creating the NumericLimitTest settings panel.  This
	/// code would be used in any TestStand step editor to add a
	/// 'Limits' tab to the user interface.
	/// </summary>
	internal class NumericLimitTestLimitsTabInfo : StepTypeEditPanelTabInfo
	{
		/// <summary>
		/// A new NumericLimitTest panel is created for every request.
		/// </summary>
		public override StepSettingsPanel CreatePanel()
		{
			return new NumericLimitTest();
		}
		
		/// <summary>
		/// Text that appears on top of the tab displaying settings.
		/// </summary>
		public override string TextExpr
		{
			// This is a TestStand ResStr expression that resolves the localized caption of the
			// limits tab.
			get { return "ResStr(\"NUMERIC_LIMIT_STEP_TYPE\", \"LIMITS_TAB\")"; }
		}
	}
}

using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// TabInfo for the "Limits" tab.  This class does
	/// the work of creating the NI_MultipleNumericLimitTestLimitsSettingsPanel.  This
	/// code would be used in any TestStand step editor to add a
	/// 'Limits' tab to the user interface.
	/// </summary>
	internal class NI_MultipleNumericLimitTestLimitsTabInfo : StepTypeEditPanelTabInfo
	{
		/// <summary>
		/// Each call returns a new panel, so no panel state is shared between instances.
		/// </summary>
		public override StepSettingsPanel CreatePanel()
		{
			return new NI_MultipleNumericLimitTestLimitsSettingsPanel();
		}

		/// <summary>
		/// No icon name is needed since text is shown in the Sequence Editor
		/// </summary>
		public override string IconName
		{
			// With a null icon the tab shows only its text.
			get { return null; }
		}

		/// <summary>
		/// Text that appears on top of the tab displaying settings.
		/// </summary>
		public override string TextExpr
		{
			// This is a TestStand expression evaluated for the tab caption, not a literal caption;
			// the quotes must stay escaped.
			get { return "ResStr(\"NI_MULTINUMERIC_STEP_TYPE\", \"LIMITS_TAB_TEXT\")"; }
		}
	}
}

/*
 * Describes the edit-panel tab for this step type: each CreatePanel call returns a new
 * NI_LVNXG_RunGVIAsynchronouslySettingsPanel, and the tab supplies its icon path and label
 * expression.
 */
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    internal class NI_LVNXG_RunGVIAsynchronouslyTabInfo  : StepTypeEditPanelTabInfo
    {
        #region StepTypeEnvironmentPanelTabInfo members...
   
        public override StepSettingsPanel CreatePanel()
        {
            return new NI_LVNXG_RunGVIAsynchronouslySettingsPanel(); 
        }
        #endregion

        public override string IconName
        {
            get { return @"LVNXGUtilitySteps\RunLabVIEWNXGAsychronously.ico"; }
        }

        public override string TextExpr
        {
            // The label is looked up under the same resource category that the settings panel sets
            // as its ResourceStringCategory.
            get { return @"ResStr(""NI_LVNXG_RUNGVIASYNCHRONOUSLY_STEP_TYPE"", ""TAB_TEXT"")"; }
        }
    }
}

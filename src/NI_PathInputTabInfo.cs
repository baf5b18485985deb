/*
 * Describes the edit-panel tab for the path input step type: each CreatePanel call returns a new
 * NI_PathInputSettingsPanel, shown with NI_PathInput.ico and a label from the PATH_INPUT_STEP_TYPE
 * resource category.
 */
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    internal class NI_PathInputTabInfo  : StepTypeEditPanelTabInfo
    {
        #region StepTypeEnvironmentPanelTabInfo members...
   
        public override StepSettingsPanel CreatePanel()
        {
            return new NI_PathInputSettingsPanel(); 
        }
        #endregion

        public override string IconName
        {
            get { return "NI_PathInput.ico"; }
        }

        public override string TextExpr
        {
            get { return @"ResStr(""PATH_INPUT_STEP_TYPE"", ""TAB_TEXT"")"; }
        }
    }
}

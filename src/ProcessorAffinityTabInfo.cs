/*
 * Supplies the processor affinity tab. CreatePanel builds a new settings panel on every call, and
 * the tab caption is a ResStr expression over the same resource category that the panel uses for
 * its strings.
 */
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    class ProcessorAffinityTabInfo : StepTypeEditPanelTabInfo
    {
        #region Overriden functions

        public override StepSettingsPanel CreatePanel()
        {
            return new ProcessorAffinitySettingsPanel();
        }
        #endregion

        #region Properties

        public override string IconName
        {
            get { return "NI_ProcessorAffinity.ico"; }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"PROCESSOR_AFFINITY_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
        #endregion
    }
}

/*
 * Describes the batch step type's tab in the step settings editor: its icon, a caption expression
 * that reads TAB_TEXT from BATCH_STEP_TYPE, and a factory returning a fresh BatchSettingsPanel on
 * each call.
 */
using NationalInstruments.TestStand;
using NationalInstruments.TestStand.SeqEdit.Support;


namespace NationalInstruments.TestStand.StepTypeControls
{

    internal class BatchTabInfo : StepTypeEditPanelTabInfo
    {
        public override string IconName
        {
            get { return "ni_batch.ico"; }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"BATCH_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }

        public override StepSettingsPanel CreatePanel()
        {
            return new BatchSettingsPanel();
        }

    }
}

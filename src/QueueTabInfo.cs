using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Supplies the tab that hosts QueueSettingsPanel in the step type editor.
    /// </summary>
    internal class QueueTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new QueueSettingsPanel();
        }

        public override string IconName
        {
            get { return "ni_queue.ico"; }
        }

        public override string TextExpr
        {
            get { return "ResStr(\"QUEUE_STEP_TYPE\", \"TAB_TEXT\")"; }
        }
    }
}

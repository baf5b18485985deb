using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{ 
    #region NI_LV_RunVIAsynchronouslyTabInfo

    /// <summary>
    /// Defines a tab for the VI step's MainSettingsPanel.
    /// </summary>
    class NI_LV_RunVIAsynchronouslyTabInfo : SeqEdit.Support.StepTypeEditPanelTabInfo
    {
        /// <summary>
        /// Each call returns a new panel instance for the step's main settings panel.
        /// </summary>
        public override SeqEdit.Support.StepSettingsPanel CreatePanel()
        {
            //This is the tab that will be rendered in the main settings panel of the step
            return new NI_LV_RunVIAsynchronouslySettingsPanel();
        }

        public override string IconName
        {
            get { return "LVUtilitySteps\\RunVIAsyncronously.ico"; }
        }

        public override string TextExpr
        {
            // An expression evaluated for the tab caption, taken from the resource string table
            // rather than fixed text.
            get { return "ResStr(\"NI_LV_RUNVIASYNCHRONOUSLY_STEP_TYPE\", \"TAB_TEXT\")"; }
        }
    }

    #endregion NI_LV_RunVIAsynchronouslyTabInfo
}

using NI4TS = NationalInstruments.TestStand;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.UI.AxControls;
using NationalInstruments.TestStand.Controls;


namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Class that produces the step settings panel for Write Record 
    /// </summary>
    class WriteRecordTabInfo : StepTypeEditPanelTabInfoEx
    {           
        /// <summary>
        /// Creates and instance of the step setting panel. This is the step setting panel displayed in the edit pane for WriteRecord step type
        /// </summary>
        /// <returns>Instance of WriteRecordSettingsPanel class</returns>
        protected override StepSettingsPanel DoCreatePanel()
        {
            // Each call returns a new panel instance, so panels are not shared between edit panes.
            return new WriteRecordSettingsPanel();
        }

    }
}

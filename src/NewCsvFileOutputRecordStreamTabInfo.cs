/*
 * Supplies the edit-panel tab for this step type, returning a new
 * NewCsvFileOutputRecordStreamStepSettingsPanel from the base class's DoCreatePanel hook on each
 * call.
 */
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    internal class NewCsvFileOutputRecordStreamTabInfo  : StepTypeEditPanelTabInfoEx
    {
        #region StepTypeEditPanelTabInfoEx members...
        protected override StepSettingsPanel DoCreatePanel()
        {
            return new NewCsvFileOutputRecordStreamStepSettingsPanel();
        }

        #endregion
    }
}

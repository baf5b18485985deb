/*
 * Describes the Wait step's settings tab: the hourglass icon, a caption resolved by ResStr from
 * the WAIT_STEP_TYPE category, and a CreatePanel that returns a new WaitSettingsPanel on every
 * call.
 */
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    class WaitTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new WaitSettingsPanel();
        }

        public override string IconName
        {
            get
            {
                return "ni_hourglass.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"WAIT_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
    }
}

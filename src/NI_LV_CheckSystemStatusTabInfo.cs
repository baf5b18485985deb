/*
 * Supplies the settings tab for the remote-system status check step: the icon path, an expression
 * that looks up the tab caption in that step type's resource strings, and a factory method for the
 * settings panel.
 */
using System.Windows.Forms;

using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
    class NI_LV_CheckSystemStatusTabInfo : StepTypeEditPanelTabInfo
    {
        #region StepSettingsPanelInfo Overridden Components

        public override string IconName
        {
            get
            {
                return "LVUtilitySteps\\CheckRemoteSystemStatus.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"NI_LV_CHECKSYSTEMSTATUS_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
        /// <summary>
        /// Builds a new panel on each call; the panel binds itself to step properties when it
        /// initializes.
        /// </summary>
        public override StepSettingsPanel CreatePanel()
        {
            return new NI_LV_CheckSystemStatusSettingsPanel();
        }

        #endregion
    }
}

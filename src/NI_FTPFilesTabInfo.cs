/*
 * Supplies the settings tab for the FTP files step: the icon path, an expression that looks up the
 * tab caption in the resource strings, and a factory method that builds the settings panel the tab
 * shows.
 */
using System.Windows.Forms;

using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
    class NI_FTPFilesTabInfo : StepTypeEditPanelTabInfo
    {
        #region StepSettingsPanelInfo Overridden Components

        public override string IconName
        {
            get
            {
                return "LVUtilitySteps\\NI_FTPStep.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"NI_FTPFILES_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
        /// <summary>
        /// Builds a new panel on each call, so no panel instance is shared between tabs.
        /// </summary>
        public override StepSettingsPanel CreatePanel()
        {
            return new NI_FTPFilesSettingsPanel();
        }

        #endregion
    }
}

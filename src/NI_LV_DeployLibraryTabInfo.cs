/*
 * Describes the deploy-library edit tab. CreatePanel builds a new settings panel on each call,
 * IconName gives the tab's icon path, and TextExpr gives its caption as a ResStr expression that
 * reads a localized resource string.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
    using NationalInstruments.TestStand.SeqEdit.Support;
    using NationalInstruments.TestStand.UIUtils;

    internal class NI_LV_DeployLibraryTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new NI_LV_DeployLibrarySettingsPanel();
        }

        public override string IconName
        {
            get
            {
                return @"LVUtilitySteps\DeployLibrary.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return @"ResStr(""NI_LV_DEPLOYLIBRARY_STEP_TYPE"", ""TAB_TEXT"")";
            }
        }
    }
}

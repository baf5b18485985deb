/*
 * Describes the additional results tab of a step type edit panel. Each CreatePanel call returns a
 * new AdditionalResultsSettingsPanel. IconName gives a fixed icon file name, and TextExpr gives an
 * expression that looks up the tab caption.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
    //========================================================================================
    // Type: AdditionalResultsTabInfo
    // Derives from: StepTypeEditPanelTabInfo
    // 
    // Provides tab information for step type configuration UI
    //========================================================================================
    internal class AdditionalResultsTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new AdditionalResultsSettingsPanel();
        }

        public override string IconName
        {
            get { return "ni_AdditionalResults.ico"; }
        }

        public override string TextExpr
        {
            // In this verbatim string, doubled quotes become single quotes, giving the expression
            // ResStr("ADDITIONAL_RESULTS_STEP_TYPE", "TAB_TEXT").
            get { return @"ResStr(""ADDITIONAL_RESULTS_STEP_TYPE"", ""TAB_TEXT"")"; }
        }
    }
}

/*
 * Supplies the Data Source tab of the multiple numeric limit step editor, creating its settings
 * panel and giving the tab caption.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// This class implements StepTypeEditPanelTabInfo for the "Data Source" tab.
    /// </summary>
    class NI_MultipleNumericLimitTestDataSourceTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new NI_MultipleNumericLimitTestDataSourceSettingsPanel();
        }

        public override string IconName => null;

        /// <summary>
        /// The caption is an expression, so it is evaluated to a localized resource string rather
        /// than shown literally.
        /// </summary>
        public override string TextExpr => "ResStr(\"NI_MULTINUMERIC_STEP_TYPE\", \"DATASOURCE_TAB_TEXT\")";
    }
}

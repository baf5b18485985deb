/*
 * Supplies the icon, caption expression and panel factory for the Parametric Sweep Loop Options
 * tab, and each DoCreatePanel call builds a new ParametricSweepLoopOptionsPanel.
 */
using NationalInstruments.TestStand.SeqEdit.Support;
using TSUtils = NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    class ParametricSweepLoopOptionsTabInfo : StepTypeEditPanelTabInfoEx
    {

        public override bool ShowOnMultiSelect
        {
            get
            {
                // MultiSelect editing is not supported.
                return false;
            }
        }

        protected override StepSettingsPanel DoCreatePanel()
        {
            return new ParametricSweepLoopOptionsPanel();
        }

        public override string IconName
        {
            get
            {
                return "NI_FileDiffer\\Options.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                // The result is an expression rather than literal text: ResStr looks up
                // LOOP_OPTIONS_TAB_TEXT in SWEEP_LOOP_STEP_TYPE, the same category the panel sets
                // as its ResourceStringCategory.
                return "ResStr(\"SWEEP_LOOP_STEP_TYPE\", " + 
                    "\"LOOP_OPTIONS_TAB_TEXT\")";
            }
        }
    }
}

/*
 * Describes the second edit tab for the step type, with an ObriFenAdvancedConfiguration panel, the
 * same icon as the first tab, and a label from the step type's resource strings.
 */
using System.Windows.Forms;

using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	internal class PropertyLoaderOptionsStepTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
	{

		public		override NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel CreatePanel()
		{
			return new ObriFenAdvancedConfiguration();
		}
	

		public		override string IconName
		{
			get
			{
				return "PropertyLoaderStep.ico";
			}
		}

		public		override string TextExpr
		{
			get
			{
				// The label is an expression to evaluate, not literal text.
				return "ResStr(\"PROPERTY_LOADER_STEP_TYPE\", \"SECOND_TAB_TEXT\")";
			}
		}
		
	}
}

/*
 * Describes the first edit tab for the step type, with an ObriFenConfiguration panel, the same
 * icon as the second tab, and a label from the step type's resource strings.
 */
using System.Windows.Forms;

using NationalInstruments.TestStand.PropertyLoaderUI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	internal class PropertyLoaderStepTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
	{

		public		override NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel CreatePanel()
		{
			// Each call creates a new panel instance.
			return new ObriFenConfiguration();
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
				return "ResStr(\"PROPERTY_LOADER_STEP_TYPE\", \"FIRST_TAB_TEXT\")";
			}
		}
		
	}
}

using System.Windows.Forms;
using Example;
using NationalInstruments.TestStand.SeqEdit.Support;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Opens a step type's tab as the example host does and finds the panel's controls.</summary>
	public class PanelTest
	{
		public StepHost Host;
		public StepSettingsPanel Panel;

		public PanelTest(string stepType, string tabInfo)
		{
			Host = new StepHost(stepType);
			Panel = Host.OpenPanel(StepHost.CreateTabInfo(tabInfo));
		}

		public T Find<T>(string name) where T : Control
		{
			return (T)Panel.Controls.Find(name, true)[0];
		}
	}
}

/*
 * Tests the Multiple Numeric Limit Test panels, which keep three parallel arrays,
 * Result.Measurement, DataSourceArray and NumericArray, with one element per measurement. Adding,
 * removing or moving a measurement on the Limits tab must change all three arrays and
 * ExpectedNumMeas together, and the Data Source tab reads the names entered on the Limits tab.
 * Most tests drive a single Limits panel through PanelTest; the cross-tab tests open a real
 * window, or both panels on one StepHost, so that the panels share one step.
 */
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class MultipleNumericLimitTestTests
	{
		const string StepType = "NI_MultipleNumericLimitTest";

		static PanelTest Limits()
		{
			return new PanelTest(StepType, "NI_MultipleNumericLimitTestLimitsTabInfo");
		}

		static void Click(PanelTest test, string button)
		{
			test.Find<PropertyPanelControlEditButton>(button).PerformClick();
		}

		/// <summary>
		/// Returns the element counts in the fixed order measurements, data sources, numeric
		/// values, so an assert such as {2, 2, 2} checks that the arrays stay aligned.
		/// </summary>
		static int[] Lengths(PropertyObject step)
		{
			return new[] { "Result.Measurement", "DataSourceArray", "NumericArray" }.Select(a => step.GetPropertyObject(a, 0).GetNumElements()).ToArray();
		}

		static T LimitCell<T>(PanelTest test, string label) where T : Control
		{
			// Finds the row of the limits grid whose label matches and casts its control; First
			// throws if no row has that label.
			return (T)test.Find<PropertyPanelControl>("mLimitsPropPanelControl").Rows.First(row => row.Label == label).Control;
		}

		[Fact]
		public void AddingAMeasurementAddsARowAndAnElementToEachArray()
		{
			PanelTest test = Limits();
			Click(test, "mAddMeasurementButton");
			Click(test, "mAddMeasurementButton");

			Assert.Equal(new[] { 2, 2, 2 }, Lengths(test.Host.Step));
			Assert.Equal(2.0, test.Host.Step.GetValNumber("ExpectedNumMeas", 0));
			Assert.Equal("MEASUREMENT 1", test.Host.Step.GetPropertyObject("Result.Measurement[1]", 0).Name);
			Assert.Equal(2, ((PropertyArrayPropertyPanelManager)test.Find<PropertyPanelControl>("mMeasurementsPropertyPanelControl").Manager).Rows.Count);
		}

		[Fact]
		public void EditingTheSelectedMeasurementsLimitsLandsInThatElement()
		{
			PanelTest test = Limits();
			Click(test, "mAddMeasurementButton");
			Click(test, "mAddMeasurementButton");
			test.Find<PropertyPanelControlWithAssociatedDeleteButton>("mMeasurementsPropertyPanelControl").SelectSingleRow(1);
			// With row 1 selected, the limits grid edits element 1; the COMPARISON cell takes an
			// expression, so the quoted text is stored as GTLT.
			LimitCell<TSExprTextBox>(test, "COMPARISON").Text = "\"GTLT\"";
			LimitCell<TSExprTextBox>(test, "LOW_LIMIT").Text = "2.5";

			Assert.Equal("GTLT", test.Host.Step.GetValString("Result.Measurement[1].Comp", 0));
			Assert.Equal(2.5, test.Host.Step.GetValNumber("Result.Measurement[1].Limits.Low", 0));
			// Element 0 keeps 9.0, the low limit it was created with, which shows that the edit
			// touched only the selected element.
			Assert.Equal(9.0, test.Host.Step.GetValNumber("Result.Measurement[0].Limits.Low", 0));
		}

		[Fact]
		public void DeletingAMeasurementRemovesItFromAllThreeArrays()
		{
			PanelTest test = Limits();
			for (int i = 0; i < 3; i++)
				Click(test, "mAddMeasurementButton");
			test.Find<PropertyPanelControlWithAssociatedDeleteButton>("mMeasurementsPropertyPanelControl").SelectSingleRow(1);
			Click(test, "mRemoveMeasurementButton");

			Assert.Equal(new[] { 2, 2, 2 }, Lengths(test.Host.Step));
			// Names are not renumbered after a removal, so the remaining elements keep MEASUREMENT
			// 0 and MEASUREMENT 2.
			Assert.Equal(new[] { "MEASUREMENT 0", "MEASUREMENT 2" }, test.Host.Step.GetPropertyObject("Result.Measurement", 0).Children.Select(m => m.Name));
			Assert.Equal(2.0, test.Host.Step.GetValNumber("ExpectedNumMeas", 0));
		}

		[Fact]
		public void DeletingTheLastMeasurementSelectsTheOneAbove()
		{
			PanelTest test = Limits();
			for (int i = 0; i < 3; i++)
				Click(test, "mAddMeasurementButton");
			PropertyPanelControlWithAssociatedDeleteButton grid = test.Find<PropertyPanelControlWithAssociatedDeleteButton>("mMeasurementsPropertyPanelControl");
			grid.SelectSingleRow(2);
			Click(test, "mRemoveMeasurementButton");

			Assert.Equal(new[] { 2, 2, 2 }, Lengths(test.Host.Step));
			// Removing row 2, the last of three, moves the selection up to row 1, the new last
			// row.
			Assert.Equal(new[] { 1 }, grid.SelectedRows.ToArray());
		}

		static PropertyArrayPropertyPanelManager Grid(Control panel, string name)
		{
			// Finds the named property grid anywhere under the panel and returns its array
			// manager; indexing the empty result throws if the name is absent.
			return (PropertyArrayPropertyPanelManager)((PropertyPanelControl)panel.Controls.Find(name, true)[0]).Manager;
		}

		[Fact]
		public void MeasurementsNamedOnTheLimitsTabShowOnTheDataSourceTabWhereEachTakesItsOwnExpression()
		{
			Example.StepHost host = new Example.StepHost(StepType);
			// The window from CreateWindow holds a tab control with the limits tab first and the
			// data source tab second; it is disposed when the using block ends.
			using (Form window = host.CreateWindow())
			{
				window.Show();
				TabControl tabs = (TabControl)window.Controls[0];
				Control limits = tabs.TabPages[0], dataSource = tabs.TabPages[1];
				((Button)limits.Controls.Find("mAddMeasurementButton", true)[0]).PerformClick();
				((Button)limits.Controls.Find("mAddMeasurementButton", true)[0]).PerformClick();
				Grid(limits, "mMeasurementsPropertyPanelControl").GetCellControl(0, 1).Text = "Voltage";
				Grid(limits, "mMeasurementsPropertyPanelControl").GetCellControl(1, 1).Text = "Current";
				// Selecting tab 1 makes the data source grid show, in its column 1, the names
				// typed on the limits tab.
				tabs.SelectedIndex = 1;
				PropertyArrayPropertyPanelManager grid = Grid(dataSource, "mDataSourcesPropertyPanelControl");
				Assert.Equal(new[] { "Voltage", "Current" }, new[] { grid.GetCellControl(0, 1).Text, grid.GetCellControl(1, 1).Text });

				((CheckBox)dataSource.Controls.Find("mUseIndividualDataSources", true)[0]).Checked = true;
				// Turning on individual sources fills each element with a default that indexes
				// NumericArray by the element's own position.
				Assert.Equal("Step.NumericArray[1]", host.Step.GetValString("DataSourceArray[1]", 0));
				// Column 2 holds the data source; editing row 1 changes only DataSourceArray[1],
				// and element 0 keeps its default.
				grid.GetCellControl(1, 2).Text = "Locals.Voltages[3]";
				Assert.Equal("Locals.Voltages[3]", host.Step.GetValString("DataSourceArray[1]", 0));
				Assert.Equal("Step.NumericArray[0]", host.Step.GetValString("DataSourceArray[0]", 0));
				// The panel does not let a measurement's data source be emptied.
				grid.GetCellControl(1, 2).Text = "";
				Assert.Equal("Locals.Voltages[3]", host.Step.GetValString("DataSourceArray[1]", 0));
			}
			// The dump is taken after the window is closed, so it checks that the name reached the
			// step itself and was not only held by the grid.
			Assert.Contains("Result.Measurement[1] named \"Current\"", Example.StepHost.Dump(host.Step));
		}

		[Fact]
		public void ARowsQuickSelectMenuPutsTheChosenSourceInThatRow()
		{
			Example.StepHost host = new Example.StepHost(StepType);
			// Locals.Volts is added as a number so that the menu has it to offer as an item.
			host.Context.Lookup("Locals").AddChild(new PropertyObject("Volts", PropertyValueTypes.PropValType_Number));
			// Both panels are opened on the same host without a window, so the measurements added
			// on the limits panel are there for the data source panel.
			StepSettingsPanel limits = host.OpenPanel(Example.StepHost.CreateTabInfo("NI_MultipleNumericLimitTestLimitsTabInfo"));
			((Button)limits.Controls.Find("mAddMeasurementButton", true)[0]).PerformClick();
			((Button)limits.Controls.Find("mAddMeasurementButton", true)[0]).PerformClick();
			NI_MultipleNumericLimitTestDataSourceSettingsPanel dataSource = (NI_MultipleNumericLimitTestDataSourceSettingsPanel)host.OpenPanel(Example.StepHost.CreateTabInfo("NI_MultipleNumericLimitTestDataSourceTabInfo"));
			((CheckBox)dataSource.Controls.Find("mUseIndividualDataSources", true)[0]).Checked = true;
			PropertyArrayPropertyPanelManager grid = (PropertyArrayPropertyPanelManager)((PropertyPanelControl)dataSource.Controls.Find("mDataSourcesPropertyPanelControl", true)[0]).Manager;
			// Clicking the button with id 22 in row 0's source cell fills the panel's
			// mContextMenuDataSource, which is searched next; Single throws unless exactly one
			// such button exists.
			grid.GetCellControl(0, 2).Controls.OfType<PropertyPanelCellButton>().Single(b => (int)b.ButtonId == 22).PerformClick();

			ToolStripItem volts = dataSource.mContextMenuDataSource.Items.Cast<ToolStripItem>().Single(item => item.Text == "Locals.Volts");
			volts.PerformClick();
			// The chosen item lands only in row 0; row 1 keeps its default source.
			Assert.Equal("Locals.Volts", host.Step.GetValString("DataSourceArray[0]", 0));
			Assert.Equal("Step.NumericArray[1]", host.Step.GetValString("DataSourceArray[1]", 0));
		}

		[Fact]
		public void ResetAllPutsBackTheDefaultDataSourcesAndTheGridShowsThem()
		{
			Example.StepHost host = new Example.StepHost(StepType);
			StepSettingsPanel limits = host.OpenPanel(Example.StepHost.CreateTabInfo("NI_MultipleNumericLimitTestLimitsTabInfo"));
			((Button)limits.Controls.Find("mAddMeasurementButton", true)[0]).PerformClick();
			StepSettingsPanel dataSource = host.OpenPanel(Example.StepHost.CreateTabInfo("NI_MultipleNumericLimitTestDataSourceTabInfo"));
			((CheckBox)dataSource.Controls.Find("mUseIndividualDataSources", true)[0]).Checked = true;
			PropertyArrayPropertyPanelManager grid = (PropertyArrayPropertyPanelManager)((PropertyPanelControl)dataSource.Controls.Find("mDataSourcesPropertyPanelControl", true)[0]).Manager;
			// Row 0 is overridden first so that Reset All has a change to revert, and both the
			// step and the grid cell must show the default again.
			grid.GetCellControl(0, 2).Text = "Locals.V";
			((Button)dataSource.Controls.Find("mResetAllButton", true)[0]).PerformClick();

			Assert.Equal("Step.NumericArray[0]", host.Step.GetValString("DataSourceArray[0]", 0));
			Assert.Equal("Step.NumericArray[0]", grid.GetCellControl(0, 2).Text);
		}

		[Fact]
		public void AddingFirstMakesTheDataSourceAndNumericArraysAsLongAsTheMeasurements()
		{
			PanelTest test = Limits();
			Click(test, "mAddMeasurementButton");
			PropertyObject dataSources = test.Host.Step.GetPropertyObject("DataSourceArray", 0);
			for (int i = 0; i < 3; i++)
				dataSources.SetNumElements(dataSources.GetNumElements() + 1, 0);
			dataSources.SetValStringByOffset(0, 0, "Locals.First");
			test.Host.Step.GetPropertyObject("NumericArray", 0).SetNumElements(0, 0);
			Click(test, "mAddMeasurementButton");

			// After the second add, all three arrays are resized to the measurement count of 2,
			// truncating 4 to 2 and growing 0 to 2, while the existing first data source survives.
			Assert.Equal(new[] { 2, 2, 2 }, Lengths(test.Host.Step));
			Assert.Equal("Locals.First", test.Host.Step.GetValString("DataSourceArray[0]", 0));
		}

		/// <summary>
		/// A new data source stays empty unless individual sources are on. When they are on, it
		/// indexes the step's DataSource, so Locals.Arr gives Locals.Arr[1], and it falls back to
		/// Step.NumericArray[1] when DataSource is empty. The new numeric value is 0 in every case.
		/// </summary>
		[Theory]
		[InlineData(false, "Locals.Arr", "")]
		[InlineData(true, "Locals.Arr", "Locals.Arr[1]")]
		[InlineData(true, "", "Step.NumericArray[1]")]
		public void ANewDataSourceIndexesTheStepsDataSourceOnlyWithIndividualDataSources(bool individual, string dataSource, string expected)
		{
			PanelTest test = Limits();
			Click(test, "mAddMeasurementButton");
			test.Host.Step.SetValBoolean("UseIndividualDataSources", 0, individual);
			test.Host.Step.SetValString("DataSource", 0, dataSource);
			Click(test, "mAddMeasurementButton");

			Assert.Equal(expected, test.Host.Step.GetValString("DataSourceArray[1]", 0));
			Assert.Equal(0.0, test.Host.Step.GetValNumber("NumericArray[1]", 0));
		}

		[Fact]
		public void MovingAndUndoKeepTheThreeArraysAligned()
		{
			PanelTest test = Limits();
			test.Host.Step.SetValBoolean("UseIndividualDataSources", 0, true);
			Click(test, "mAddMeasurementButton");
			Click(test, "mAddMeasurementButton");
			test.Find<PropertyPanelControlWithAssociatedDeleteButton>("mMeasurementsPropertyPanelControl").SelectSingleRow(1);
			// Moving row 1 up carries its data source with it, so DataSourceArray[0] now holds the
			// old second element's default, Step.NumericArray[1].
			Click(test, "mMoveUpMeasurementButton");

			Assert.Equal("MEASUREMENT 1", test.Host.Step.GetPropertyObject("Result.Measurement[0]", 0).Name);
			Assert.Equal("Step.NumericArray[1]", test.Host.Step.GetValString("DataSourceArray[0]", 0));

			// The first undo reverses the move and the second undo reverses the second add,
			// leaving one element in each array.
			test.Host.EditManager.Undo();
			test.Host.EditManager.Undo();
			Assert.Equal(new[] { 1, 1, 1 }, Lengths(test.Host.Step));
			Assert.Equal("MEASUREMENT 0", test.Host.Step.GetPropertyObject("Result.Measurement[0]", 0).Name);
		}
	}
}

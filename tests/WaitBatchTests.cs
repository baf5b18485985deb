/*
 * Covers more step panels: Wait, Thread Priority, Batch Specification, Batch Synchronization,
 * Processor Affinity, Use Auto Scheduled Resource and Auto Schedule. Each test builds a PanelTest
 * without a Form, sets controls by name through test.Find or the local In and Item helpers, and
 * reads the values back through test.Host.Step. InvokeLeave raises a control's Leave directly, so
 * names are committed without moving focus. ResourcesABC and Resources set up and read the
 * resource-expression array that the two resource tests share.
 */
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.Controls.Ax;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class WaitBatchTests
	{
		/// <summary>
		/// Takes any parent control rather than a panel name, searches its whole subtree and
		/// returns the first match. It throws IndexOutOfRangeException when nothing matches.
		/// </summary>
		static T In<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Returns the first item whose Text equals the given text, or null when none does, so
		/// tests can assert both presence and absence.
		/// </summary>
		static TSComboBoxItem Item(TSComboBox comboBox, string text)
		{
			foreach (TSComboBoxItem item in comboBox.Items)
				if (item.Text == text)
					return item;
			return null;
		}

		[Fact]
		public void WaitMultipleStoresItsOperationAndTime()
		{
			// Choosing mMultipleRadioButton sets WaitForTarget to 1, and the time expression is
			// stored as the typed text.
			PanelTest test = new PanelTest("Wait", "WaitTabInfo");
			test.Find<TSRadioButton>("mMultipleRadioButton").Checked = true;
			In<TSExprTextBox>(test.Find<Control>("mMultiplePanel"), "mTimeExprEdit").Text = "0.5";
			Assert.Equal(1.0, test.Host.Step.GetValNumber("WaitForTarget", 0));
			Assert.Equal("0.5", test.Host.Step.GetValString("TimeExpr", 0));
		}

		[Fact]
		public void WaitThreadListsNewThreadCallsAndStoresTheChoiceAndTimeout()
		{
			PanelTest test = new PanelTest("Wait", "WaitTabInfo");
			test.Find<TSRadioButton>("mThreadRadioButton").Checked = true;
			Control threadPanel = test.Find<Control>("mThreadPanel");
			TSComboBox calls = In<TSComboBox>(threadPanel, "mSequenceComboBox");
			// The thread panel's list offers new-thread calls only. The execution panel's list,
			// checked in the next test, offers new-execution calls.
			Assert.NotNull(Item(calls, "New Thread Call"));
			Assert.Null(Item(calls, "New Execution Call"));

			// The Down key lands on the group heading first: the choice goes on to the call under it.
			calls.SelectedIndex = 0;
			In<TSCheckBox>(threadPanel, "mTimeoutEnabledCheckBox").Checked = true;
			In<TSExprTextBox>(threadPanel, "mTimeoutExprEdit").Text = "10";

			Assert.Equal(2.0, test.Host.Step.GetValNumber("WaitForTarget", 0));
			// The chosen call is stored in SeqCallName as the UniqueStepId of the first step in
			// the Setup group, not as a display name.
			Assert.Equal(test.Host.Sequence.GetStep(0, StepGroups.StepGroup_Setup).UniqueStepId, test.Host.Step.GetValString("SeqCallName", 0));
			Assert.True(test.Host.Step.GetValBoolean("TimeoutEnabled", 0));
			Assert.Equal("10", test.Host.Step.GetValString("TimeoutExpr", 0));
		}

		[Fact]
		public void WaitExecutionByReferenceLandsInTheStep()
		{
			PanelTest test = new PanelTest("Wait", "WaitTabInfo");
			test.Find<TSRadioButton>("mExecutionRadioButton").Checked = true;
			Control executionPanel = test.Find<Control>("mExecutionPanel");
			Assert.NotNull(Item(In<TSComboBox>(executionPanel, "mSequenceComboBox"), "New Execution Call"));

			// Choosing the reference radio button writes false to SpecifyBySeqCall, while the
			// execution target itself is WaitForTarget 3.
			In<TSRadioButton>(executionPanel, "mReferenceRadioButton").Checked = true;
			In<TSExprTextBox>(executionPanel, "mReferenceExprEdit").Text = "Locals.Execution";

			Assert.Equal(3.0, test.Host.Step.GetValNumber("WaitForTarget", 0));
			Assert.False(test.Host.Step.GetValBoolean("SpecifyBySeqCall", 0));
			Assert.Equal("Locals.Execution", test.Host.Step.GetValString("ExecutionRefExpr", 0));
		}

		[Fact]
		public void WaitOperationSwitchShowsItsPanelClearsTheCallAndKeepsTheTimeoutResult()
		{
			PanelTest test = new PanelTest("Wait", "WaitTabInfo");
			// SeqCallName is preset so that the clearing shows. Choosing the thread target empties
			// it and sets SeqCallStepGroupIdx to -1. The interval target later drops
			// Result.TimeoutOccurred, and one Undo restores both the target and that result.
			test.Host.Step.SetValString("SeqCallName", 0, "Old Call");
			test.Find<TSRadioButton>("mThreadRadioButton").Checked = true;
			Assert.True(test.Find<Control>("mThreadPanel").Visible);
			Assert.False(test.Find<Control>("mIntervalPanel").Visible);
			Assert.Equal("", test.Host.Step.GetValString("SeqCallName", 0));
			Assert.Equal(-1.0, test.Host.Step.GetValNumber("SeqCallStepGroupIdx", 0));
			Assert.True(test.Host.Step.Exists("Result.TimeoutOccurred", 0));

			test.Find<TSRadioButton>("mIntervalRadioButton").Checked = true;
			Assert.True(test.Find<Control>("mIntervalPanel").Visible);
			Assert.False(test.Find<Control>("mThreadPanel").Visible);
			Assert.False(test.Host.Step.Exists("Result.TimeoutOccurred", 0));

			test.Host.EditManager.Undo();
			Assert.Equal(2.0, test.Host.Step.GetValNumber("WaitForTarget", 0));
			Assert.True(test.Host.Step.Exists("Result.TimeoutOccurred", 0));
		}

		[Fact]
		public void ThreadPrioritySetAndGetLandInTheStep()
		{
			PanelTest test = new PanelTest("Thread Priority", "ThreadPriorityTabInfo");
			// The priority box writes SetPriorityExpr before any radio button is chosen. Choosing
			// Get then makes Operation 1 and swaps the panels.
			test.Find<TSExprTextBox>("mNewPriorityExprEdit").Text = "2";
			Assert.Equal("2", test.Host.Step.GetValString("SetPriorityExpr", 0));

			test.Find<TSRadioButton>("mGetRadioButton").Checked = true;
			test.Find<TSExprTextBox>("mLocationExprEdit").Text = "Locals.Priority";
			Assert.Equal(1.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.Priority", test.Host.Step.GetValString("GetPriorityExpr", 0));
			Assert.True(test.Find<Control>("mGetPanel").Visible);
			Assert.False(test.Find<Control>("mSetPanel").Visible);
		}

		[Fact]
		public void BatchCreateNameAndLifetimeLandInTheStep()
		{
			PanelTest test = new PanelTest("Batch Specification", "BatchTabInfo");
			Control create = test.Find<Control>("mCreatePanel");
			In<TSExprTextBox>(create, "mBatchNameExprEdit").Text = "\"Batch A\"";
			TSComboBox lifetime = In<TSComboBox>(create, "mLifetimeComboBox");
			// The lifetime reference box starts hidden. Once lifetime 2 is selected, the typed
			// reference lands in LifetimeRefExpr.
			Assert.False(In<TSExprTextBox>(create, "mLifetimeExprEdit").Visible);
			lifetime.SelectedIndex = lifetime.Items.IndexOfValue(2.0);
			In<TSExprTextBox>(create, "mLifetimeExprEdit").Text = "Locals.Owner";
			Assert.Equal("\"Batch A\"", test.Host.Step.GetValString("NameOrRefExpr", 0));
			Assert.Equal(2.0, test.Host.Step.GetValNumber("Lifetime", 0));
			Assert.Equal("Locals.Owner", test.Host.Step.GetValString("LifetimeRefExpr", 0));
		}

		[Fact]
		public void BatchAddAndRemoveThreadLandInTheStep()
		{
			PanelTest test = new PanelTest("Batch Specification", "BatchTabInfo");
			// On this panel, mEnqueueRadioButton and mDequeueRadioButton select Operation 1 and 2,
			// whose settings sit in mAddPanel and mRemovePanel.
			test.Find<TSRadioButton>("mEnqueueRadioButton").Checked = true;
			In<TSExprTextBox>(test.Find<Control>("mAddPanel"), "mOrderExprEdit").Text = "2";
			Assert.Equal(1.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.Equal("2", test.Host.Step.GetValString("OrderNumExpr", 0));

			test.Find<TSRadioButton>("mDequeueRadioButton").Checked = true;
			In<TSExprTextBox>(test.Find<Control>("mRemovePanel"), "mThreadRefExprEdit").Text = "Locals.Thread";
			Assert.Equal(2.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.Thread", test.Host.Step.GetValString("ThreadRefExpr", 0));
			Assert.True(test.Find<Control>("mRemovePanel").Visible);
			Assert.False(test.Find<Control>("mAddPanel").Visible);
		}

		[Fact]
		public void BatchGetStatusOutputsLandInTheStep()
		{
			PanelTest test = new PanelTest("Batch Specification", "BatchTabInfo");
			test.Find<TSRadioButton>("mGetstatusRadioButton").Checked = true;
			PropertyPanelControl grid = In<PropertyPanelControl>(test.Find<Control>("mGetStatusPanel"), "mPropertyPanelControl");
			// The four row labels must match these strings in this order. The NUM_THR_BATCH row is
			// then found by its label rather than by position.
			Assert.Equal(new[] { "BATCH_EXISTS", "NUM_THR_WAIT", "NUM_THR_BATCH", "BATCH_SYNC" }, grid.Rows.Select(row => row.Label).ToArray());
			((TSExprTextBox)grid.Rows.First(row => row.Label == "NUM_THR_BATCH").Control).Text = "Locals.Count";
			Assert.Equal(3.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.Count", test.Host.Step.GetValString("NumThreadsInBatchExpr", 0));
		}

		[Fact]
		public void BatchNamesCommittedAreOfferedInTheNameLists()
		{
			PanelTest test = new PanelTest("Batch Specification", "BatchTabInfo");
			TSExprTextBox name = In<TSExprTextBox>(test.Find<Control>("mCreatePanel"), "mBatchNameExprEdit");
			name.Text = "\"Batch A\"";
			name.Focus();
			// Each name is committed by raising Leave after the edit. The add panel's list then
			// offers them most recent first, so "Batch B" comes before "Batch A".
			InvokeLeave(name);
			name.Text = "\"Batch B\"";
			InvokeLeave(name);
			TSExprTextBox addName = In<TSExprTextBox>(test.Find<Control>("mAddPanel"), "mBatchNameExprEdit");
			addName.PerformDropDown();
			Assert.Equal(new[] { "\"Batch B\"", "\"Batch A\"" }, addName.ComboBoxItems.Cast<ExpressionEditComboBoxItem>().Select(item => item.Value).ToArray());
		}

		static void InvokeLeave(Control control)
		{
			// OnLeave is protected, so it is reached through reflection. MethodInfo.Invoke
			// dispatches virtual methods virtually, so an override in the control's own class runs
			// as well.
			typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { System.EventArgs.Empty });
		}

		[Fact]
		public void BatchSyncEnterSectionLandsInTheStep()
		{
			PanelTest test = new PanelTest("Batch Synchronization", "BatchSyncTabInfo");
			Control enter = test.Find<Control>("mEnterPanel");
			In<TSExprTextBox>(enter, "mSectNameExprEdit").Text = "\"Section A\"";
			TSComboBox type = In<TSComboBox>(enter, "mSectTypeComboBox");
			// The section type is picked by its stored value 2, and both settings from the enter
			// panel land in SectionNameExpr and SectionType.
			type.SelectedIndex = type.Items.IndexOfValue(2.0);
			Assert.Equal("\"Section A\"", test.Host.Step.GetValString("SectionNameExpr", 0));
			Assert.Equal(2.0, test.Host.Step.GetValNumber("SectionType", 0));
		}

		[Fact]
		public void BatchSyncExitSwitchesOperationAndPanel()
		{
			PanelTest test = new PanelTest("Batch Synchronization", "BatchSyncTabInfo");
			// Exit writes Operation 1, and the exit panel's own timeout box feeds TimeoutExpr.
			test.Find<TSRadioButton>("mExitRadioButton").Checked = true;
			Assert.Equal(1.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.True(test.Find<Control>("mExitPanel").Visible);
			Assert.False(test.Find<Control>("mEnterPanel").Visible);
			In<TSExprTextBox>(test.Find<Control>("mExitPanel"), "mTimeoutExprEdit").Text = "5";
			Assert.Equal("5", test.Host.Step.GetValString("TimeoutExpr", 0));
		}

		[Fact]
		public void ProcessorAffinitySetThreadMaskLandsInTheStep()
		{
			PanelTest test = new PanelTest("Processor Affinity", "ProcessorAffinityTabInfo");
			// Choosing mSetThreadRadioButton writes Operation 4. The mask is stored as the typed
			// text, and the description label changes to SET_THREAD_AFFINITY_LBL.
			test.Find<TSRadioButton>("mSetThreadRadioButton").Checked = true;
			test.Find<TSExprTextBox>("mExprEditBox").Text = "0x3";
			Assert.Equal(4.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.Equal("0x3", test.Host.Step.GetValString("Expr", 0));
			Assert.Equal("SET_THREAD_AFFINITY_LBL", test.Find<TSLabel>("mAffinityDescriptionLbl").Text);
		}

		static string[] Resources(PanelTest test)
		{
			// Reads every element of the step's ResourceExpressions array, in array order, as a
			// string.
			return test.Host.Step.GetPropertyObject("ResourceExpressions", 0).Children.Select(element => (string)element.Value).ToArray();
		}

		static PanelTest ResourcesABC()
		{
			PanelTest test = new PanelTest("Use Auto Scheduled Resource", "AutoScheduleResourceTabInfo");
			PropertyPanelControlWithAssociatedDeleteButton grid = test.Find<PropertyPanelControlWithAssociatedDeleteButton>("mLocksPropertyPanelControl");
			// After each Add click the name is written into column 1 of the first selected row, so
			// the new row must be the selected one. The final array order A, B, C bears this out.
			foreach (string name in new[] { "\"A\"", "\"B\"", "\"C\"" })
			{
				test.Find<PropertyPanelControlEditButton>("mAddLockButton").PerformClick();
				((PropertyArrayPropertyPanelManager)grid.Manager).GetCellControl(grid.SelectedRows.FirstSelectedRow, 1).Text = name;
			}
			return test;
		}

		[Fact]
		public void UseAutoScheduledResourceLockExpressionsLandInTheStepArray()
		{
			PanelTest test = ResourcesABC();
			// The acquired-lock box writes SelectedResourceExpression, which is separate from the
			// array.
			test.Find<TSExprTextBox>("mAcquiredLockExprEdit").Text = "Locals.Acquired";
			Assert.Equal(new[] { "\"A\"", "\"B\"", "\"C\"" }, Resources(test));
			Assert.Equal("Locals.Acquired", test.Host.Step.GetValString("SelectedResourceExpression", 0));
		}

		[Fact]
		public void UseAutoScheduledResourceRemoveAndMoveReorderTheArray()
		{
			PanelTest test = ResourcesABC();
			PropertyPanelControlWithAssociatedDeleteButton grid = test.Find<PropertyPanelControlWithAssociatedDeleteButton>("mLocksPropertyPanelControl");
			// After setup the last row, C, is selected, so move down starts disabled. Selecting
			// row 0 then disables move up.
			Assert.False(test.Find<PropertyPanelControlEditButton>("mMoveDownLockButton").Enabled);

			grid.SelectSingleRow(0);
			Assert.False(test.Find<PropertyPanelControlEditButton>("mMoveUpLockButton").Enabled);
			// Moving A down gives B, A, C. The selection follows A to row 1, and row 0's cell now
			// shows B.
			test.Find<PropertyPanelControlEditButton>("mMoveDownLockButton").PerformClick();
			Assert.Equal(new[] { "\"B\"", "\"A\"", "\"C\"" }, Resources(test));
			Assert.Equal(1, grid.SelectedRows.FirstSelectedRow);
			Assert.Equal("\"B\"", ((PropertyArrayPropertyPanelManager)grid.Manager).GetCellControl(0, 1).Text);

			grid.SelectSingleRow(2);
			// Moving C up from row 2 gives B, C, A.
			test.Find<PropertyPanelControlEditButton>("mMoveUpLockButton").PerformClick();
			Assert.Equal(new[] { "\"B\"", "\"C\"", "\"A\"" }, Resources(test));

			grid.SelectSingleRow(0);
			// Removing row 0 (B) gives C, A and leaves row 0 selected.
			test.Find<PropertyPanelControlEditButton>("mRemoveLockButton").PerformClick();
			Assert.Equal(new[] { "\"C\"", "\"A\"" }, Resources(test));
			Assert.Equal(0, grid.SelectedRows.FirstSelectedRow);
		}

		[Fact]
		public void AutoScheduleDescriptionAndTimeoutLandInTheStep()
		{
			// Auto Schedule stores its timeout in TimeoutExpression rather than the TimeoutExpr
			// the other steps here use.
			PanelTest test = new PanelTest("Auto Schedule", "AutoScheduleTabInfo");
			test.Find<TSCheckBox>("mDisplayDescriptionCheckBox").Checked = true;
			test.Find<TSCheckBox>("mTimeoutEnabledCheckBox").Checked = true;
			test.Find<TSExprTextBox>("mTimeoutExprEdit").Text = "30";
			Assert.True(test.Host.Step.GetValBoolean("DisplayRuntimeDescription", 0));
			Assert.True(test.Host.Step.GetValBoolean("TimeoutEnabled", 0));
			Assert.Equal("30", test.Host.Step.GetValString("TimeoutExpression", 0));
		}
	}
}

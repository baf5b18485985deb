/*
 * Drives each synchronization step type's settings panel the way a user would and checks what
 * reaches the step's properties. Open builds a PanelTest for a step type and tab and puts its
 * panel in a shown Form. In finds a control inside one named operation panel, and Choose and
 * Select pick a radio button or a combo value. The first group of tests covers one operation's
 * settings each. The second group pins down shared rules: which panel shows for an Operation
 * value, what Undo restores, which inputs enable or show others, and that unmatched stored values
 * survive.
 */
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds its own PanelTest, so no step or panel state carries over from one test to
	/// the next.
	/// </summary>
	public class SynchronizationTests
	{
		/// <summary>Opens the step's tab in a shown window, so that the panels' visibility is real.</summary>
		static PanelTest Open(string stepType, string tabInfo)
		{
			// Showing the panel in a Form matters because Control.Visible reports false while any
			// parent is hidden. Every test here that asserts on Visible goes through Open, while
			// the test that only reads values builds its PanelTest directly.
			PanelTest test = new PanelTest(stepType, tabInfo);
			Form form = new Form();
			form.Controls.Add(test.Panel);
			form.Show();
			return test;
		}

		/// <summary>A control of one operation's panel (the panels reuse control names).</summary>
		static T In<T>(PanelTest test, string panel, string name) where T : Control
		{
			// Searches the named panel's whole subtree and takes the first match. Operation panels
			// reuse names such as mLifetimeComboBox and mTimeoutEnabledCheckBox, so scoping the
			// search to one panel picks the right copy. No match throws IndexOutOfRangeException,
			// and a control of another type makes the cast throw InvalidCastException.
			return (T)test.Find<Control>(panel).Controls.Find(name, true)[0];
		}

		static void Choose(PanelTest test, string radioButton)
		{
			// Only sets Checked to true. The tests then expect the step's Operation to change and
			// that operation's panel to show, as ChoosingAnOperationShowsOnlyItsPanel checks.
			test.Find<TSRadioButton>(radioButton).Checked = true;
		}

		static void Select(TSComboBox comboBox, double value)
		{
			// Picks an item by its stored value rather than its position, so the tests don't
			// depend on item order. For example, Select(box, 2.0) selects whichever item holds
			// 2.0.
			comboBox.SelectedIndex = comboBox.Items.IndexOfValue(value);
		}

		// ---- one test a job ----

		[Fact]
		public void LockCreateAndLockSettingsLandInTheStep()
		{
			// Create settings are entered first and Lock is chosen afterwards. The step keeps both
			// sets of values, and Operation ends at 1 because the lock operation was chosen last.
			PanelTest test = Open("Lock", "LockTabInfo");
			In<TSExprTextBox>(test, "mCreatePanel", "mLockNameExprEdit").Text = "\"Bench\"";
			In<TSExprTextBox>(test, "mCreatePanel", "mAlreadyExistsExprEdit").Text = "Locals.Exists";
			Select(In<TSComboBox>(test, "mCreatePanel", "mLifetimeComboBox"), 2.0);
			In<TSExprTextBox>(test, "mCreatePanel", "mLifetimeExprEdit").Text = "Locals.LockRef";

			Choose(test, "mLockRadioButton");
			In<TSCheckBox>(test, "mLockPanel", "mCreateCheckBox").Checked = false;
			In<TSCheckBox>(test, "mLockPanel", "mTimeoutEnabledCheckBox").Checked = true;
			In<TSExprTextBox>(test, "mLockPanel", "mTimeoutExprEdit").Text = "10";

			var step = test.Host.Step;
			Assert.Equal(1.0, step.GetValNumber("Operation", 0));
			Assert.Equal("\"Bench\"", step.GetValString("NameOrRefExpr", 0));
			Assert.Equal("Locals.Exists", step.GetValString("AlreadyExistsExpr", 0));
			Assert.Equal(2.0, step.GetValNumber("Lifetime", 0));
			Assert.Equal("Locals.LockRef", step.GetValString("LifetimeRefExpr", 0));
			Assert.False(step.GetValBoolean("CreateIfDoesNotExist", 0));
			Assert.True(step.GetValBoolean("TimeoutEnabled", 0));
			Assert.Equal("10", step.GetValString("TimeoutExpr", 0));
			// Once Lock is chosen, the step is expected to carry a Result.TimeoutOccurred
			// property.
			Assert.True(step.Exists("Result.TimeoutOccurred", 0));
		}

		[Fact]
		public void SemaphoreCreateAndAcquireSettingsLandInTheStep()
		{
			// Same pattern for Semaphore: create fields first, then Acquire. The acquire panel's
			// mLifetimeComboBox writes AcquireLifetime rather than Lifetime, so one control name
			// maps to a different property in each panel.
			PanelTest test = Open("Semaphore", "SemaphoreTabInfo");
			In<TSExprTextBox>(test, "mCreatePanel", "mSemaphoreNameExprEdit").Text = "\"Slots\"";
			In<TSExprTextBox>(test, "mCreatePanel", "mInitialCountExprEdit").Text = "4";

			Choose(test, "mAcquireRadioButton");
			In<TSCheckBox>(test, "mAcquirePanel", "mAutoReleaseCheckBox").Checked = true;
			Select(In<TSComboBox>(test, "mAcquirePanel", "mLifetimeComboBox"), 1.0);

			var step = test.Host.Step;
			Assert.Equal(1.0, step.GetValNumber("Operation", 0));
			Assert.Equal("\"Slots\"", step.GetValString("NameOrRefExpr", 0));
			Assert.Equal("4", step.GetValString("InitialCountExpr", 0));
			Assert.True(step.GetValBoolean("AutoRelease", 0));
			Assert.Equal(1.0, step.GetValNumber("AcquireLifetime", 0));
		}

		[Fact]
		public void RendezvousCreateAndRendezvousSettingsLandInTheStep()
		{
			// The thread count typed in the create panel lands in RendezvousCountExpr. Unchecking
			// mTimeoutErrorCheckBox writes false to ErrorOnTimeout.
			PanelTest test = Open("Rendezvous", "RendezvousTabInfo");
			In<TSExprTextBox>(test, "mCreatePanel", "mRenNameExprEdit").Text = "\"Meet\"";
			In<TSExprTextBox>(test, "mCreatePanel", "mNumThreadsExprEdit").Text = "3";

			Choose(test, "mRendezvousRadioButton");
			In<TSCheckBox>(test, "mRendezvousPanel", "mTimeoutEnabledCheckBox").Checked = true;
			In<TSCheckBox>(test, "mRendezvousPanel", "mTimeoutErrorCheckBox").Checked = false;

			var step = test.Host.Step;
			Assert.Equal(1.0, step.GetValNumber("Operation", 0));
			Assert.Equal("\"Meet\"", step.GetValString("NameOrRefExpr", 0));
			Assert.Equal("3", step.GetValString("RendezvousCountExpr", 0));
			Assert.True(step.GetValBoolean("TimeoutEnabled", 0));
			Assert.False(step.GetValBoolean("ErrorOnTimeout", 0));
		}

		[Fact]
		public void QueueCreateSettingsLandInTheStep()
		{
			PanelTest test = Open("Queue", "QueueTabInfo");
			// No radio button is chosen here. A new Queue step shows the create panel, and its
			// Operation reads 0, as asserted below.
			Assert.True(test.Find<Control>("mCreatePanel").Visible);
			In<TSExprTextBox>(test, "mCreatePanel", "mQueueNameExprEdit").Text = "\"Parts\"";
			In<TSExprTextBox>(test, "mCreatePanel", "mAlreadyExistsExprEdit").Text = "Locals.Existed";
			In<TSExprTextBox>(test, "mCreatePanel", "mMaxNumElementsExprEdit").Text = "16";
			Select(In<TSComboBox>(test, "mCreatePanel", "mLifetimeComboBox"), 1.0);

			var step = test.Host.Step;
			Assert.Equal(0.0, step.GetValNumber("Operation", 0));
			Assert.Equal("\"Parts\"", step.GetValString("NameOrRefExpr", 0));
			Assert.Equal("Locals.Existed", step.GetValString("AlreadyExistsExpr", 0));
			Assert.Equal("16", step.GetValString("MaxNumElementsExpr", 0));
			Assert.Equal(1.0, step.GetValNumber("Lifetime", 0));
		}

		[Fact]
		public void QueueEnqueueDequeueAndFlushSettingsLandInTheStep()
		{
			// One step goes through three operations in turn, and each block checks its values
			// right after the choice. Enqueue and flush both write DataExpr, so the flush value
			// "Locals.All" replaces the enqueue value "Locals.Part".
			PanelTest test = Open("Queue", "QueueTabInfo");
			var step = test.Host.Step;

			Choose(test, "mEnqueueRadioButton");
			In<TSExprTextBox>(test, "mEnqueuePanel", "mNewElementExprEdit").Text = "Locals.Part";
			Select(In<TSComboBox>(test, "mEnqueuePanel", "mInsertAtComboBox"), 0.0);
			In<TSCheckBox>(test, "mEnqueuePanel", "mStoreByRefCheckBox").Checked = true;
			Select(In<TSComboBox>(test, "mEnqueuePanel", "mIfQueueFullComboBox"), 3.0);
			Assert.Equal(1.0, step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.Part", step.GetValString("DataExpr", 0));
			Assert.Equal(0.0, step.GetValNumber("EnqueueLocation", 0));
			Assert.True(step.GetValBoolean("ByRef", 0));
			Assert.Equal(3.0, step.GetValNumber("FullQueueOption", 0));

			Choose(test, "mDequeueRadioButton");
			Select(In<TSComboBox>(test, "mDequeuePanel", "mDequeueFromComboBox"), 1.0);
			In<TSCheckBox>(test, "mDequeuePanel", "mRemoveCheckBox").Checked = false;
			In<TSExprTextBox>(test, "mDequeuePanel", "mWhichQueueExprEdit").Text = "Locals.Which";
			Assert.Equal(2.0, step.GetValNumber("Operation", 0));
			Assert.Equal(1.0, step.GetValNumber("DequeueLocation", 0));
			Assert.False(step.GetValBoolean("RemoveElement", 0));
			Assert.Equal("Locals.Which", step.GetValString("WhichQueueExpr", 0));

			Choose(test, "mFlushRadioButton");
			In<TSExprTextBox>(test, "mFlushPanel", "mStoreArrayExprEdit").Text = "Locals.All";
			Assert.Equal(3.0, step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.All", step.GetValString("DataExpr", 0));
		}

		[Fact]
		public void NotificationSetPulseAndWaitSettingsLandInTheStep()
		{
			// Set, Pulse and Wait write Operation 1, 3 and 4, and Clear's 2 is covered by the
			// theory below. Only Wait is checked for the Result.TimeoutOccurred property.
			PanelTest test = Open("Notification", "NotificationTabInfo");
			var step = test.Host.Step;

			Choose(test, "mSetRadioButton");
			In<TSExprTextBox>(test, "mSetPanel", "mDataValueExprEdit").Text = "Locals.Value";
			In<TSCheckBox>(test, "mSetPanel", "mAutoClearCheckBox").Checked = true;
			Assert.Equal(1.0, step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.Value", step.GetValString("DataExpr", 0));
			Assert.True(step.GetValBoolean("AutoClear", 0));

			Choose(test, "mPulseRadioButton");
			Select(In<TSComboBox>(test, "mPulsePanel", "mWhichNotifyComboBox"), 0.0);
			Assert.Equal(3.0, step.GetValNumber("Operation", 0));
			Assert.Equal(0.0, step.GetValNumber("PulseNotifyOpt", 0));

			Choose(test, "mWaitRadioButton");
			In<TSExprTextBox>(test, "mWaitPanel", "mWhichNotifyExprEdit").Text = "Locals.Which";
			Assert.Equal(4.0, step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.Which", step.GetValString("WhichNotificationExpr", 0));
			Assert.True(step.Exists("Result.TimeoutOccurred", 0));
		}

		[Fact]
		public void QueueGetStatusOutputsLandInTheStep()
		{
			PanelTest test = Open("Queue", "QueueTabInfo");
			Choose(test, "mGetstatusRadioButton");
			// The name typed in the get-status panel's own mQueueNameExprEdit lands in
			// NameOrRefExpr.
			In<TSExprTextBox>(test, "mGetStatusPanel", "mQueueNameExprEdit").Text = "Locals.QueueRef";
			PropertyPanelControl grid = In<PropertyPanelControl>(test, "mGetStatusPanel", "mPropertyPanelControl");
			// The grid is addressed by row position: rows 3 and 5 feed MaxNumElementsOutExpr and
			// DataExpr. Reordering the grid's six rows would change which property these indexes
			// reach.
			Assert.Equal(6, grid.Rows.Count);
			grid.Rows[3].Control.Text = "Locals.Max";
			grid.Rows[5].Control.Text = "Locals.Elements";

			var step = test.Host.Step;
			Assert.Equal(4.0, step.GetValNumber("Operation", 0));
			Assert.Equal("Locals.QueueRef", step.GetValString("NameOrRefExpr", 0));
			Assert.Equal("Locals.Max", step.GetValString("MaxNumElementsOutExpr", 0));
			Assert.Equal("Locals.Elements", step.GetValString("DataExpr", 0));
		}

		// ---- the rules the jobs rest on ----

		[Theory]
		[InlineData("Lock", "LockTabInfo", "mGetstatusRadioButton", "mGetStatusPanel", 3.0)]
		[InlineData("Semaphore", "SemaphoreTabInfo", "mReleaseRadioButton", "mReleasePanel", 2.0)]
		[InlineData("Rendezvous", "RendezvousTabInfo", "mGetstatusRadioButton", "mGetStatusPanel", 2.0)]
		[InlineData("Queue", "QueueTabInfo", "mGetstatusRadioButton", "mGetStatusPanel", 4.0)]
		[InlineData("Notification", "NotificationTabInfo", "mClearRadioButton", "mClearPanel", 2.0)]
		public void ChoosingAnOperationShowsOnlyItsPanel(string stepType, string tabInfo, string radioButton, string panel, double operation)
		{
			// For each step type, choosing the listed radio button must set Operation to the given
			// number. It must also show that panel, hide the create panel, and hide every other
			// UserControl child of the step panel.
			PanelTest test = Open(stepType, tabInfo);
			Choose(test, radioButton);

			Assert.Equal(operation, test.Host.Step.GetValNumber("Operation", 0));
			Assert.True(test.Find<Control>(panel).Visible);
			Assert.False(test.Find<Control>("mCreatePanel").Visible);
			foreach (Control control in test.Panel.Controls)
				if (control is UserControl && control.Name != panel)
					Assert.False(control.Visible, control.Name);
		}

		[Fact]
		public void AnUnknownOperationShowsNoPanel()
		{
			PanelTest test = Open("Queue", "QueueTabInfo");
			// The value 7 lies outside the values 0 to 4 that the Queue tests choose. The step is
			// written directly, past the controls, and RefreshPanel with the Initial reason then
			// has the panel read it again. After that, no UserControl child may be visible.
			test.Host.Step.SetValNumber("Operation", 0, 7);
			test.Panel.RefreshPanel(StepSettingsPanel.RefreshReasons.Initial);
			foreach (Control control in test.Panel.Controls)
				if (control is UserControl)
					Assert.False(control.Visible, control.Name);
		}

		[Fact]
		public void UndoOfAnOperationChangeBringsBackTheTimeoutResult()
		{
			// Dequeue (Operation 2) carries Result.TimeoutOccurred and Flush does not. A single
			// Undo restores both the Operation and the removed result, so the operation change and
			// the result edit form one undo step.
			PanelTest test = Open("Queue", "QueueTabInfo");
			Choose(test, "mDequeueRadioButton");
			Assert.True(test.Host.Step.Exists("Result.TimeoutOccurred", 0));
			Choose(test, "mFlushRadioButton");
			Assert.False(test.Host.Step.Exists("Result.TimeoutOccurred", 0));

			test.Host.EditManager.Undo();
			Assert.Equal(2.0, test.Host.Step.GetValNumber("Operation", 0));
			Assert.True(test.Host.Step.Exists("Result.TimeoutOccurred", 0));
		}

		[Fact]
		public void TimeoutSettingsAreEnabledOnlyWithTheTimeout()
		{
			// The timeout expression starts disabled and follows the checkbox in both directions.
			PanelTest test = Open("Rendezvous", "RendezvousTabInfo");
			Choose(test, "mRendezvousRadioButton");
			TSCheckBox enabled = In<TSCheckBox>(test, "mRendezvousPanel", "mTimeoutEnabledCheckBox");
			TSExprTextBox expression = In<TSExprTextBox>(test, "mRendezvousPanel", "mTimeoutExprEdit");
			Assert.False(expression.Enabled);

			enabled.Checked = true;
			Assert.True(expression.Enabled);
			enabled.Checked = false;
			Assert.False(expression.Enabled);
		}

		[Fact]
		public void EnqueueTimeoutIsEnabledOnlyWhenAFullQueueWaits()
		{
			// The timeout starts enabled, turns off for full-queue option 1, and turns back on for
			// option 0. Other options are not checked here.
			PanelTest test = Open("Queue", "QueueTabInfo");
			Choose(test, "mEnqueueRadioButton");
			Control timeout = In<Control>(test, "mEnqueuePanel", "mTimeoutControl");
			Assert.True(timeout.Enabled);

			Select(In<TSComboBox>(test, "mEnqueuePanel", "mIfQueueFullComboBox"), 1.0);
			Assert.False(timeout.Enabled);
			Select(In<TSComboBox>(test, "mEnqueuePanel", "mIfQueueFullComboBox"), 0.0);
			Assert.True(timeout.Enabled);
		}

		[Theory]
		[InlineData("Queue", "QueueTabInfo")]
		[InlineData("Notification", "NotificationTabInfo")]
		public void TheLifetimeReferenceShowsOnlyForAnObjectReference(string stepType, string tabInfo)
		{
			// The object-reference box and its label start hidden. Lifetime 2 shows them, and
			// lifetime 3 hides the box again.
			PanelTest test = Open(stepType, tabInfo);
			TSComboBox lifetime = In<TSComboBox>(test, "mCreatePanel", "mLifetimeComboBox");
			TSExprTextBox reference = In<TSExprTextBox>(test, "mCreatePanel", "mLifetimeExprEdit");
			Assert.False(reference.Visible);

			Select(lifetime, 2.0);
			Assert.True(reference.Visible);
			Assert.True(In<TSLabel>(test, "mCreatePanel", "mObjRefLabel").Visible);
			Select(lifetime, 3.0);
			Assert.False(reference.Visible);
		}

		[Theory]
		[InlineData("Queue", "QueueTabInfo", "mCreatePanel", "mLifetimeComboBox", "Lifetime")]
		[InlineData("Lock", "LockTabInfo", "mCreatePanel", "mLifetimeComboBox", "Lifetime")]
		[InlineData("Semaphore", "SemaphoreTabInfo", "mCreatePanel", "mLifetimeComboBox", "Lifetime")]
		[InlineData("Rendezvous", "RendezvousTabInfo", "mCreatePanel", "mLifetimeComboBox", "Lifetime")]
		[InlineData("Notification", "NotificationTabInfo", "mCreatePanel", "mLifetimeComboBox", "Lifetime")]
		[InlineData("Batch Specification", "BatchTabInfo", "mCreatePanel", "mLifetimeComboBox", "Lifetime")]
		[InlineData("Batch Synchronization", "BatchSyncTabInfo", "mEnterPanel", "mSectTypeComboBox", "SectionType")]
		public void AnUnknownValueIsNotWrittenBackAndUndoBringsItBack(string stepType, string tabInfo, string panel, string comboBox, string lookup)
		{
			// No Form is needed because only values are read. The value 9 matches no item, so
			// after the refresh the combo shows no selection (index -1) and the panel must leave 9
			// in the step. Picking index 1 writes that item's value instead, and a single Undo
			// must bring back exactly 9. For Batch Synchronization the combo sits in the enter
			// panel and writes SectionType.
			PanelTest test = new PanelTest(stepType, tabInfo);
			test.Host.Step.SetValNumber(lookup, 0, 9);
			test.Panel.RefreshPanel(StepSettingsPanel.RefreshReasons.Initial);
			TSComboBox values = In<TSComboBox>(test, panel, comboBox);
			Assert.Equal(-1, values.SelectedIndex);
			Assert.Equal(9.0, test.Host.Step.GetValNumber(lookup, 0));

			values.SelectedIndex = 1;
			Assert.NotEqual(9.0, test.Host.Step.GetValNumber(lookup, 0));
			test.Host.EditManager.Undo();
			Assert.Equal(9.0, test.Host.Step.GetValNumber(lookup, 0));
		}

		[Fact]
		public void SemaphoreAutoReleaseGroupFollowsItsCheckBox()
		{
			// The auto-release group stays disabled until its checkbox is checked.
			PanelTest test = Open("Semaphore", "SemaphoreTabInfo");
			Choose(test, "mAcquireRadioButton");
			Control group = In<Control>(test, "mAcquirePanel", "mAutoReleaseGroupBox");
			Assert.False(group.Enabled);
			In<TSCheckBox>(test, "mAcquirePanel", "mAutoReleaseCheckBox").Checked = true;
			Assert.True(group.Enabled);
		}

		[Fact]
		public void CommittedNamesAreOfferedInEveryNameList()
		{
			PanelTest test = Open("Queue", "QueueTabInfo");
			TSExprTextBox createName = In<TSExprTextBox>(test, "mCreatePanel", "mQueueNameExprEdit");
			// Focus then moves from the create name box to a radio button, and that loss of focus
			// commits "A". The enqueue panel's own box, which has the same control name, must then
			// offer exactly that one entry.
			createName.Text = "\"A\"";
			createName.Focus();
			test.Find<TSRadioButton>("mEnqueueRadioButton").Focus();
			TSExprTextBox enqueueName = In<TSExprTextBox>(test, "mEnqueuePanel", "mQueueNameExprEdit");
			enqueueName.PerformDropDown();

			Assert.Equal(1, enqueueName.ComboBoxItems.Count);
			Assert.Equal("\"A\"", enqueueName.ComboBoxItems[0].Value);
		}
	}
}

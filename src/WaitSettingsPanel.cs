using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

using TSAPI = NationalInstruments.TestStand.Interop.API;
using AdapterAPI = NationalInstruments.TestStand.Interop.AdapterAPI;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// The settings panel for the Wait step type.
	/// </summary>
	public class WaitSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		#region The Public PropertySpecifiers and Enums

		/// <summary>
		/// An object that the TSRabioButtons use to bind to the wait step operation property.
		/// </summary> 
		private class WaitOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
		{
			private WaitOptions mOperation;

			/// <summary>
			/// Constructs the WaitOperationPropertySpecifier.
			/// </summary>
			/// <param name="operation">The operation to bind this specifier to.</param>
			public WaitOperationPropertySpecifier( WaitOptions operation) : base("WaitForTarget")
			{
				mOperation = operation;
			}

			/// <summary>
			/// Gets the value of the WaitFor property. 
			/// </summary>
			/// <param name="stepObject">the step or module containing the property.</param>
			/// <returns>true if the wait step operation corresponds to the WaitOperationOption value.</returns>
			public object GetValue(object stepObject)
			{
				PropertyObject stepProperties = stepObject as PropertyObject;
				// The stored number is read as a double and cast through int, so a value such as
				// 2.0 becomes Thread; GetValue answers only whether this specifier's own operation
				// is the selected one.
				WaitOptions waitForOption = (WaitOptions)(int)stepProperties.GetValNumber("WaitForTarget", (int)PropertyOptions.PropOption_NoOptions );

				return (waitForOption == mOperation);
			}

			/// <summary>
			/// Sets the operation with the specified wait step options on the step properties.
			/// </summary>
			/// <param name="stepObject">the step or module containing the property.</param>
			/// /// <param name="newValue">True if the control the specifier is bound to is checked.</param>
			public void SetValue(object stepObject, object newValue)
			{
				// only set the operation property if the control is being checked
				if ((bool)newValue)
				{
					PropertyObject stepContext = stepObject as PropertyObject;
					stepContext.SetValNumber("WaitForTarget", (int)PropertyOptions.PropOption_NoOptions, (double)mOperation);

					// We need to clear the TimeoutOccurred result if wait for execution or thread
					// to ensure the value isn't left over if the step is waiting for an asynchronous
					// sequence call. For example, if we are waiting on an asynchronous sequence call
					// that aborts, and this prevents a timeout, we need to clear from a previous
					// invocation that timed out. Otherwise, we would be incorrectly and unconditionally
					// reporting that a timeout happened.
					if (mOperation == WaitOptions.Execution || mOperation == WaitOptions.Thread)
					{
						stepContext.SetValBoolean("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_InsertIfMissing, false);
					}
					// If we are switching to anything other than wait for Execution or Thread and
					// it contains a Timeout result we need to delete it, as neither of
					// those ops will actually report the timout.
					else if (mOperation == WaitOptions.Interval || mOperation == WaitOptions.Multiple)
					{
						stepContext.DeleteSubProperty("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_DeleteIfExists);
					}

					// Runs after WaitForTarget and the TimeoutOccurred result are settled, so the
					// hints follow the new operation.
					Win32Interop.WindowsFunction.SetWaitAdditionalResultsHintsForOperation(stepContext as Step);
				}
			}

			/// <summary>
			/// Override of the ChangesStructure property.  Returns true b/c this PS
			/// will either add or remove a sub-property from the step properties. 
			/// </summary>
			public override bool ChangesStructure
			{
				// Reporting a structural change matters because SetValue may insert or delete
				// Result.TimeoutOccurred, not just change a value.
				get { return true; }
			}

			/// <summary>
			/// This method is invoked to get a clone of the step in it's original, undiagnosed state.
			/// </summary>
			/// <param name="stepObject"></param>
			/// <returns></returns>
			public object GetStateForUndo(object stepObject)
			{
				PropertyObject stepPropObject = stepObject as PropertyObject;

				// The whole step is cloned because a plain value undo could not restore a deleted
				// or inserted sub-property.
				return ClonePropertyObject(stepPropObject);
			}

			/// <summary>
			/// This method is invoked to replace the properties of the step with the state of 
			/// the cloned step's properties from GetStateForUndo()
			/// </summary>
			/// <param name="stepObject"></param>
			/// <param name="stateObject"></param>
			public void RestoreStateForUndo(object stepObject, object stateObject)
			{
				PropertyObject stepPropObject = stepObject as PropertyObject;
				PropertyObject newPropObject = stateObject as PropertyObject;

				ReplacePropertyObject(stepPropObject, newPropObject);
			}

			/// <summary>
			/// This method is invoked to get the default value to use when there are multiple PropertyObjects 
			/// selected in the UI, and the values of their properties are not all the same.
			/// </summary>
			/// <param name="stepObject">The values of your property object.</param>
			/// <returns>The value.</returns>
			public object GetDefaultValue(object stepObject)
			{
				// Null leaves no radio button preferred when a multiple selection holds mixed
				// operations.
				return null;
			}

			/// <summary>
			/// This method is invoked to check if the property's value is editable.
			/// </summary>
			/// <param name="stepObject">The values of your property object.</param>
			/// <returns>True if editable.</returns>
			public bool IsEditable(object stepObject)
			{
				return this.IsPropertyEditable(stepObject);
			}
		}

		/// <summary>
		/// The operations the wait step can wait for.
		/// </summary>
		public enum WaitOptions
		{
			Interval,
			Multiple,
			Thread,
			Execution,
			/// <summary>
			/// Null is outside the 0 to 3 range of real operations, so no sub-panel matches it and
			/// all stay hidden.
			/// </summary>
			Null = -1 // Use for currently selected radio button when multiple edit
		} 

		#endregion

		/// <summary>
		/// Initializes a new instance of the WaitSettingsPanel. 
		/// </summary>
		public WaitSettingsPanel()
		{
			InitializeComponent();
		}

		#region HelpSupport
		/// <summary>
		/// Implementation of the IHelpSupport.HelpFilePath Property .
		/// </summary>
		public string HelpFilePath
		{
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Implementation of the IHelpSupport.HelpID Property.
		/// </summary>
		public int HelpID
		{
			get
			{
				// Help topic number for this panel; the empty HelpFilePath leaves the file choice
				// to the host.
				return 9803;
			}
		}
		#endregion

		#region "Private Event Handlers"
		private void mIntervalRadioButton_CommittedValue(object sender, EventArgs e)
		{
			// The visible sub-panel is switched first, then the sequence call fields are cleared,
			// since a call chosen for one operation does not apply to another.
			UpdateVisibleOperationPanel();
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
			ClearSeqCallNameProperty();
			mIntervalPanel.RefreshContents(context);
		}

		private void mMultipleRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
			ClearSeqCallNameProperty();
			mMultiplePanel.RefreshContents(context);
		}

		private void mThreadRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
			ClearSeqCallNameProperty();
			mThreadPanel.RefreshContents(context);
		}

		private void mExecutionRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
			ClearSeqCallNameProperty();
			mExecutionPanel.RefreshContents(context);
		}
		#endregion

		#region Private SeqEditUserControl Overrides
		/// <summary>
		/// Initialize is called once right after the creation of the control.  At that time
		/// you can initialize any change binding you may need with the UI.
		/// </summary>
		protected override void Initialize()
		{
			//  Make sure Step Library components are loaded.
			base.Initialize();
			// The sync steps library must be loaded before the sub-panels initialize against it.
			MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

			// One specifier per button, each bound to WaitForTarget with its own operation, makes
			// the four buttons behave as one choice.
			mIntervalRadioButton.PropertySpecifier = new WaitOperationPropertySpecifier(WaitOptions.Interval);
			mMultipleRadioButton.PropertySpecifier = new WaitOperationPropertySpecifier(WaitOptions.Multiple);
			mThreadRadioButton.PropertySpecifier = new WaitOperationPropertySpecifier(WaitOptions.Thread);
			mExecutionRadioButton.PropertySpecifier = new WaitOperationPropertySpecifier(WaitOptions.Execution);

			mIntervalPanel.Initialize(this);
			mMultiplePanel.Initialize(this);
			mThreadPanel.Initialize(this);
			mExecutionPanel.Initialize(this);
		}

		/// <summary>
		/// RefreshContents is called when the panel needs to update its user interface.
		/// This method needs to pull properties out of the step objects and present them to the user.
		/// This is where you initialize your controls. If you require more than one refresh you won't
		/// need to reinitialize them so make sure that in these scenarios you don't clobber the users
		/// modification to the UI. Also note that you don't have to test to see if you have the focus 
		/// in these controls because the infrastructure will only call RefreshContents on unfocused 
		/// controls.
		/// </summary>
		/// <param name="refreshReason">The reasons for refreshing.</param>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			PropertyObject stepProperties = SelectedSteps.EditManager.EditContext as PropertyObject;

			mIntervalRadioButton.RefreshControlValue();
			mMultipleRadioButton.RefreshControlValue();
			mThreadRadioButton.RefreshControlValue();
			mExecutionRadioButton.RefreshControlValue();

			// All four sub-panels are refreshed, hidden ones included, so switching operation
			// later shows current values.
			mIntervalPanel.RefreshContents(stepProperties);
			mMultiplePanel.RefreshContents(stepProperties);
			mThreadPanel.RefreshContents(stepProperties);
			mExecutionPanel.RefreshContents(stepProperties);
			
			// Done last, after the radio buttons reflect the step, so the visible panel matches
			// the stored operation.
			UpdateVisibleOperationPanel();
			
		}

		/// <summary>
		/// Registers the user controls in this panel with the "Go to" mechanism.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			// Only the interval button is registered here; the sub-panels register their own
			// controls.
			RegisterControlForGotoLocation(mIntervalRadioButton);
			mIntervalPanel.RegisterControlForGotoLocation();
			mMultiplePanel.RegisterControlForGotoLocation();
			mThreadPanel.RegisterControlForGotoLocation();
			mExecutionPanel.RegisterControlForGotoLocation();
		}
		#endregion

		#region Private Members
		
		private void UpdateVisibleOperationPanel()
		{
			WaitOptions waitOperation = GetOperation();

			// All panels are hidden first so exactly one, or none for Null, ends up visible.
			mMultiplePanel.Visible = false;
			mIntervalPanel.Visible = false;
			mThreadPanel.Visible = false;
			mExecutionPanel.Visible = false;

			switch (waitOperation)
			{
				case WaitOptions.Interval:
					mIntervalPanel.Visible = true;
					break;

				case WaitOptions.Multiple:
					mMultiplePanel.Visible = true;
					break;

				case WaitOptions.Thread:
					mThreadPanel.Visible = true;
					break;

				case WaitOptions.Execution:
					mExecutionPanel.Visible = true;
					break;
			}
		}

		private WaitOptions GetOperation()
		{
			// Value is null when the selected steps disagree, which yields Null.
			object waitFor = SelectedSteps.GetPropertyAccessor("WaitForTarget").Value;

			WaitOptions currMode = WaitOptions.Null;
			
			if (waitFor != null)
			{
				// In rare cases we have a value bigger than what we can cast to an enum, so we test before we cast
				int enumInt = (int)(double)waitFor;
				// Out of range numbers such as 7 stay Null instead of becoming an undefined enum
				// value.
				if (Enum.IsDefined(currMode.GetType(), enumInt))
					currMode = (WaitOptions)enumInt;
			}
			
			return currMode;
		}
		#endregion

		#region Private Controls
		private void ClearSeqCallNameProperty()
		{
			// SeqCallStepGroupIdx of -1 marks no step group chosen alongside the empty call name.
			SelectedSteps.GetPropertyAccessor("SeqCallName").SetValue("");
			SelectedSteps.GetPropertyAccessor("SeqCallStepGroupIdx").SetValue("-1");
		}
		#endregion

		#region Public members
		/// <summary>
		/// Builds combo items grouped as Setup, Main, Cleanup, each preceded by a label only when
		/// that group has a matching step; with none anywhere the list is empty.
		/// </summary>
		public List<TSComboBoxItem> FillAsyncStepNames(SeqCallMultithreadOptions multithreadOptions)
		{
			TSAPI.Sequence activeSequence = SelectedSteps.SequenceAccessor.Value as TSAPI.Sequence;

			List<TSComboBoxItem> comboBoxItems = new List<TSComboBoxItem>();

			List<TSComboBoxItem> setupSteps = GetAsyncStepNames(activeSequence, StepGroups.StepGroup_Setup, multithreadOptions);
			if (setupSteps.Count > 0)
			{
				comboBoxItems.Add(new TSComboBoxLabel(Translator.Translate("SETUP")));
				comboBoxItems.AddRange(setupSteps);
			}

			List<TSComboBoxItem> mainSteps = GetAsyncStepNames(activeSequence, StepGroups.StepGroup_Main, multithreadOptions);
			if (mainSteps.Count > 0)
			{
				comboBoxItems.Add(new TSComboBoxLabel(Translator.Translate("MAIN")));
				comboBoxItems.AddRange(mainSteps);
			}

			List<TSComboBoxItem> cleanupSteps = GetAsyncStepNames(activeSequence, StepGroups.StepGroup_Cleanup, multithreadOptions);
			if (cleanupSteps.Count > 0)
			{
				comboBoxItems.Add(new TSComboBoxLabel(Translator.Translate("CLEANUP")));
				comboBoxItems.AddRange(cleanupSteps);
			}

			return comboBoxItems;
		}

		private static List<TSComboBoxItem> GetAsyncStepNames(TSAPI.Sequence sequence, StepGroups stepGroup, SeqCallMultithreadOptions multithreadOptions)
		{
			List<TSComboBoxItem> comboBoxItems = new List<TSComboBoxItem>();
			int numSteps = sequence.GetNumSteps(stepGroup);

			for (int i = 0; i < numSteps; i++)
			{
				TSAPI.Step step = sequence.GetStep( i, stepGroup );

				if (step.IsSequenceCall)
				{
					// Only sequence calls whose multithreading option equals the requested one are
					// listed, such as new thread calls for the thread panel.
					if ((step.Module as SequenceCallModule).MultithreadingAndRemoteExecOption == multithreadOptions)
					{
						// The unique step id identifies the call, so renaming the step does not
						// break the selection.
						TSComboBoxItem stepItem = new TSComboBoxItem(step.Name, step.UniqueStepId, step.SmallIconIndex);
						// Indented under the group label added by FillAsyncStepNames.
						stepItem.IndentationLevel = 2;
						comboBoxItems.Add(stepItem);
					}
				}
			}

			return comboBoxItems;
		}

		#endregion

		#region Windows Designer generated code

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();

			base.Dispose( disposing );
		}
		
		private System.ComponentModel.IContainer components;
		private TSRadioButton mExecutionRadioButton;
		private TSRadioButton mIntervalRadioButton;
		private TSRadioButton mThreadRadioButton;
		private TSRadioButton mMultipleRadioButton;
		private TSLabel mWaitForLabel;
		private WaitIntervalUserControl mIntervalPanel;
		private WaitMultipleUserControl mMultiplePanel;
		private WaitExecutionUserControl mExecutionPanel;
		private WaitThreadUserControl mThreadPanel;
		private TSGroupBox mTsGroupBox1;

		private void InitializeComponent()
		{
			this.mExecutionRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mIntervalRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mThreadRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mMultipleRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mWaitForLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mTsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mExecutionPanel = new NationalInstruments.TestStand.StepTypeControls.WaitExecutionUserControl();
			this.mThreadPanel = new NationalInstruments.TestStand.StepTypeControls.WaitThreadUserControl();
			this.mMultiplePanel = new NationalInstruments.TestStand.StepTypeControls.WaitMultipleUserControl();
			this.mIntervalPanel = new NationalInstruments.TestStand.StepTypeControls.WaitIntervalUserControl();
			this.SuspendLayout();
			// 
			// mExecutionRadioButton
			// 
			this.mExecutionRadioButton.AutoSize = true;
			this.mExecutionRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mExecutionRadioButton.HighlightNonDefaultValues = false;
			this.mExecutionRadioButton.Location = new System.Drawing.Point(15, 144);
			this.mExecutionRadioButton.Name = "mExecutionRadioButton";
			this.mExecutionRadioButton.Size = new System.Drawing.Size(87, 17);
			this.mExecutionRadioButton.TabIndex = 4;
			this.mExecutionRadioButton.Text = "EXECUTION";
			this.mExecutionRadioButton.UseVisualStyleBackColor = true;
			this.mExecutionRadioButton.CommittedValue += new System.EventHandler(this.mExecutionRadioButton_CommittedValue);
			// 
			// mIntervalRadioButton
			// 
			this.mIntervalRadioButton.AutoSize = true;
			this.mIntervalRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mIntervalRadioButton.HighlightNonDefaultValues = false;
			this.mIntervalRadioButton.Location = new System.Drawing.Point(15, 48);
			this.mIntervalRadioButton.Name = "mIntervalRadioButton";
			this.mIntervalRadioButton.Size = new System.Drawing.Size(110, 17);
			this.mIntervalRadioButton.TabIndex = 1;
			this.mIntervalRadioButton.Text = "TIME_INTERVAL";
			this.mIntervalRadioButton.UseVisualStyleBackColor = true;
			this.mIntervalRadioButton.CommittedValue += new System.EventHandler(this.mIntervalRadioButton_CommittedValue);
			// 
			// mThreadRadioButton
			// 
			this.mThreadRadioButton.AutoSize = true;
			this.mThreadRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mThreadRadioButton.HighlightNonDefaultValues = false;
			this.mThreadRadioButton.Location = new System.Drawing.Point(15, 112);
			this.mThreadRadioButton.Name = "mThreadRadioButton";
			this.mThreadRadioButton.Size = new System.Drawing.Size(70, 17);
			this.mThreadRadioButton.TabIndex = 3;
			this.mThreadRadioButton.Text = "THREAD";
			this.mThreadRadioButton.UseVisualStyleBackColor = true;
			this.mThreadRadioButton.CommittedValue += new System.EventHandler(this.mThreadRadioButton_CommittedValue);
			// 
			// mMultipleRadioButton
			// 
			this.mMultipleRadioButton.AutoSize = true;
			this.mMultipleRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mMultipleRadioButton.HighlightNonDefaultValues = false;
			this.mMultipleRadioButton.Location = new System.Drawing.Point(15, 80);
			this.mMultipleRadioButton.Name = "mMultipleRadioButton";
			this.mMultipleRadioButton.Size = new System.Drawing.Size(110, 17);
			this.mMultipleRadioButton.TabIndex = 2;
			this.mMultipleRadioButton.Text = "TIME_MULTIPLE";
			this.mMultipleRadioButton.UseVisualStyleBackColor = true;
			this.mMultipleRadioButton.CommittedValue += new System.EventHandler(this.mMultipleRadioButton_CommittedValue);
			// 
			// mWaitForLabel
			// 
			this.mWaitForLabel.Location = new System.Drawing.Point(12, 19);
			this.mWaitForLabel.Name = "mWaitForLabel";
			this.mWaitForLabel.Size = new System.Drawing.Size(63, 13);
			this.mWaitForLabel.TabIndex = 0;
			this.mWaitForLabel.Text = "WAIT_FOR";
			// 
			// mTsGroupBox1
			// 
			this.mTsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
			this.mTsGroupBox1.Location = new System.Drawing.Point(137, 3);
			this.mTsGroupBox1.Name = "mTsGroupBox1";
			this.mTsGroupBox1.Size = new System.Drawing.Size(2, 224);
			this.mTsGroupBox1.TabIndex = 9;
			this.mTsGroupBox1.TabStop = false;
			// 
			// mExecutionPanel
			// 
			this.mExecutionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mExecutionPanel.AutoScroll = true;
			this.mExecutionPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
			this.mExecutionPanel.Location = new System.Drawing.Point(145, 0);
			this.mExecutionPanel.Name = "mExecutionPanel";
			this.mExecutionPanel.Size = new System.Drawing.Size(607, 230);
			this.mExecutionPanel.TabIndex = 8;
			// 
			// mThreadPanel
			// 
			this.mThreadPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mThreadPanel.AutoScroll = true;
			this.mThreadPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
			this.mThreadPanel.Location = new System.Drawing.Point(145, 0);
			this.mThreadPanel.Name = "mThreadPanel";
			this.mThreadPanel.Size = new System.Drawing.Size(607, 230);
			this.mThreadPanel.TabIndex = 7;
			// 
			// mMultiplePanel
			// 
			this.mMultiplePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mMultiplePanel.AutoScroll = true;
			this.mMultiplePanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
			this.mMultiplePanel.Location = new System.Drawing.Point(145, 0);
			this.mMultiplePanel.Name = "mMultiplePanel";
			this.mMultiplePanel.Size = new System.Drawing.Size(607, 230);
			this.mMultiplePanel.TabIndex = 6;
			// 
			// mIntervalPanel
			// 
			this.mIntervalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mIntervalPanel.AutoScroll = true;
			this.mIntervalPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
			this.mIntervalPanel.Location = new System.Drawing.Point(145, 0);
			this.mIntervalPanel.Name = "mIntervalPanel";
			this.mIntervalPanel.Size = new System.Drawing.Size(607, 230);
			this.mIntervalPanel.TabIndex = 5;
			// 
			// WaitSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mTsGroupBox1);
			this.Controls.Add(this.mExecutionRadioButton);
			this.Controls.Add(this.mIntervalRadioButton);
			this.Controls.Add(this.mThreadRadioButton);
			this.Controls.Add(this.mMultipleRadioButton);
			this.Controls.Add(this.mWaitForLabel);
			this.Controls.Add(this.mExecutionPanel);
			this.Controls.Add(this.mThreadPanel);
			this.Controls.Add(this.mMultiplePanel);
			this.Controls.Add(this.mIntervalPanel);
			this.Name = "WaitSettingsPanel";
			this.ResourceStringCategory = "WAIT_STEP_TYPE";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}

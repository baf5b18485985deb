/*
 * Provides the part of the settings panel for waiting on a thread: the user picks either an
 * asynchronous sequence-call step from a combo box or an object-reference expression, plus timeout
 * settings. Initialize must run first, because it stores the parent StepSettingsPanel that
 * supplies the engine, translator and selected steps, and binds each control to a step property.
 * RefreshContents then reloads control values for a new context and refills the combo box with
 * new-thread call steps obtained from the parent panel. Each refresh, and each committed radio
 * choice, calls UpdateEnable so only the input for the checked option is editable.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class WaitThreadUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set by Initialize; the Engine, Translator and SelectedSteps properties read through it,
		/// so they can't be used before then.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel	mParentPanel;		
		private Engine Engine { get { return mParentPanel.Engine; } }
		private ITranslator Translator { get { return mParentPanel.Translator; } }
		private StepCollection SelectedSteps { get { return mParentPanel.SelectedSteps; } }
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mSequenceComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mReferenceExprEdit;
		private TimeoutControl							mTimeoutControl;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mReferenceRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mSequenceRadioButton;
		private System.ComponentModel.Container components = null;

		public WaitThreadUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitThreadUserControl));
            this.mReferenceExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mSequenceComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mReferenceRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mSequenceRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mTimeoutControl = new NationalInstruments.TestStand.StepTypeControls.TimeoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.mReferenceExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSequenceComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mReferenceExprEdit
            // 
            this.mReferenceExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mReferenceExprEdit.CommandDescription = "EDIT_REF_EXPR";
            this.mReferenceExprEdit.DisplayString = "";
            this.mReferenceExprEdit.Location = new System.Drawing.Point(65, 109);
            this.mReferenceExprEdit.Name = "mReferenceExprEdit";
            this.mReferenceExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mReferenceExprEdit.OcxState")));
            this.mReferenceExprEdit.Size = new System.Drawing.Size(530, 19);
            this.mReferenceExprEdit.TabIndex = 3;
            // 
            // mSequenceComboBox
            // 
            this.mSequenceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mSequenceComboBox.CommandDescription = "SELECT_SEQUENCE";
            this.mSequenceComboBox.Location = new System.Drawing.Point(65, 45);
            this.mSequenceComboBox.Name = "mSequenceComboBox";
            this.mSequenceComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSequenceComboBox.OcxState")));
            this.mSequenceComboBox.Size = new System.Drawing.Size(530, 19);
            this.mSequenceComboBox.TabIndex = 1;
            // 
            // mReferenceRadioButton
            // 
            this.mReferenceRadioButton.AutoSize = true;
            this.mReferenceRadioButton.CommandDescription = "SELECT_BY_SEQUENCE";
            this.mReferenceRadioButton.Location = new System.Drawing.Point(12, 86);
            this.mReferenceRadioButton.Name = "mReferenceRadioButton";
            this.mReferenceRadioButton.NegateValue = true;
            this.mReferenceRadioButton.Size = new System.Drawing.Size(137, 17);
            this.mReferenceRadioButton.TabIndex = 2;
            this.mReferenceRadioButton.TabStop = true;
            this.mReferenceRadioButton.Text = "OBJECT_REFERENCE";
            this.mReferenceRadioButton.UseVisualStyleBackColor = true;
            this.mReferenceRadioButton.CommittedValue += new System.EventHandler(this.mReferenceRadioButton_CommittedValue);
            // 
            // mSequenceRadioButton
            // 
            this.mSequenceRadioButton.AutoSize = true;
            this.mSequenceRadioButton.Checked = true;
            this.mSequenceRadioButton.CommandDescription = "SELECT_BY_SEQUENCE";
            this.mSequenceRadioButton.Location = new System.Drawing.Point(12, 22);
            this.mSequenceRadioButton.Name = "mSequenceRadioButton";
            this.mSequenceRadioButton.Size = new System.Drawing.Size(116, 17);
            this.mSequenceRadioButton.TabIndex = 0;
            this.mSequenceRadioButton.TabStop = true;
            this.mSequenceRadioButton.Text = "SEQUENCE_CALL";
            this.mSequenceRadioButton.UseVisualStyleBackColor = true;
            this.mSequenceRadioButton.CommittedValue += new System.EventHandler(this.mSequenceRadioButton_CommittedValue);
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutControl.Location = new System.Drawing.Point(12, 143);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(585, 72);
            this.mTimeoutControl.TabIndex = 4;
            // 
            // WaitThreadUserControl
            // 
            this.Controls.Add(this.mReferenceRadioButton);
            this.Controls.Add(this.mSequenceRadioButton);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mReferenceExprEdit);
            this.Controls.Add(this.mSequenceComboBox);
            this.DoubleBuffered = true;
            this.Name = "WaitThreadUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mReferenceExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSequenceComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		public void Initialize(StepSettingsPanel parentPanel)
		{
			mParentPanel = parentPanel;
            // With true, the combo box value is the chosen step's unique id, matching the item
            // values built in GetAsyncStepNames, or the raw name when it doesn't resolve to a
            // new-thread call.
            mSequenceComboBox.PropertySpecifier = new AsyncStepListPropertySpecifier(true);
            // Both radio buttons bind to the same property; the reference button has NegateValue
            // set, so it is checked when the sequence-call button is not.
            mSequenceRadioButton.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("SpecifyBySeqCall");
            mReferenceRadioButton.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("SpecifyBySeqCall");
            mReferenceExprEdit.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("ThreadRefExpr");
			mTimeoutControl.Initialize(
                NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"),
                NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"),
                NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

			// Use the same image list that Step Tree uses to get real step icons, even for groups.
			mSequenceComboBox.ImageListHandle = Engine.SmallImageListEx;
			// Set the text to use when no sequence is selected.
			mSequenceComboBox.UnspecifiedValue = "";

			// Only expressions typed as a reference are accepted, and the check reports errors
			// only.
			mReferenceExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
			mReferenceExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ErrorOnly;
		}

		/// <summary>
		/// Each control gets CanGotoThread as its predicate, so a goto action targets it only while
		/// the selected steps wait for a thread.
		/// </summary>
		public void RegisterControlForGotoLocation()
		{
			// Register controls for lockstep property specifier goto action.
			mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, CanGotoThread);
			mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, CanGotoThread);
			mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, CanGotoThread);
            mParentPanel.RegisterControlForGotoLocation(mReferenceRadioButton, CanGotoThread);
            mParentPanel.RegisterControlForGotoLocation(mReferenceExprEdit, CanGotoThread);
            mParentPanel.RegisterControlForGotoLocation(mSequenceRadioButton, CanGotoThread);
            mParentPanel.RegisterControlForGotoLocation(mSequenceComboBox, CanGotoThread);
		}

		bool CanGotoThread(StepCollection selectedSteps)
		{
			IPropertyValueAccessor wfAccessor = selectedSteps.GetPropertyAccessor("WaitForTarget");
			double waitFor;
			// If TryGetValue fails the result is false; otherwise the value is truncated to an int
			// and compared with the Thread member of WaitOptions.
			return wfAccessor.TryGetValue(out waitFor) && (int) waitFor == (int)WaitSettingsPanel.WaitOptions.Thread;
		}

		/// <summary>
		/// The expression box takes the new context before its value refresh, so that refresh
		/// runs against the current steps.
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			mReferenceExprEdit.Context = context;
			mReferenceExprEdit.RefreshControlValue();

			mTimeoutControl.RefreshContents(context);

			mReferenceRadioButton.RefreshControlValue();
			mSequenceRadioButton.RefreshControlValue();

            // The item list comes from the parent panel's FillAsyncStepNames, limited to calls
            // that use a new thread.
            WaitSettingsPanel waitSettings = mParentPanel as WaitSettingsPanel;

            #region AddSequenceCallNames (Transitioning to new Thread UI)

            // The Older version referred to "Sequence Calls", including the Older Async Call, this will include any Thread
            List<TSComboBoxItem> items = waitSettings.FillAsyncStepNames(NationalInstruments.TestStand.Interop.AdapterAPI.SeqCallMultithreadOptions.SeqCallMultithreadOptions_UseNewThread);

            // Old items are cleared before the new list loads, and the value refresh follows so
            // the stored selection is matched against the current items.
            mSequenceComboBox.Items.Clear();
            mSequenceComboBox.Initialize(items);
            mSequenceComboBox.RefreshControlValue();

            // The placeholder text depends on whether any candidate step exists; with zero items
            // the no-calls text is shown.
            if (items.Count > 0)
                mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_SELECTED_ITEM");
            else
                mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_ITEM");

            #endregion

			// Runs last so enabling reflects the refreshed radio state and the read-only mode.
			UpdateEnable();
		}

		/// <summary>
		/// Create set of combo box items that contain step names of all the thread type sequence calls.
		/// </summary>
		private void CreateComboBoxItems()
		{
			// Steps come from the selection's sequence, group by group in Setup, Main, Cleanup
			// order; a translated label heads a group only when it has a matching step, so
			// new-thread calls only in Main yield one label followed by those steps.
			Sequence sequence = SelectedSteps.SequenceAccessor.Value as Sequence;
			List<TSComboBoxItem> items = new List<TSComboBoxItem>();

			List<TSComboBoxItem> groupItems = GetAsyncStepNames(sequence, StepGroups.StepGroup_Setup);
			if (groupItems.Count > 0)
			{
				items.Add(new TSComboBoxLabel(Translator.Translate("SETUP")));
				items.AddRange(groupItems);
			}
	
			groupItems = GetAsyncStepNames(sequence, StepGroups.StepGroup_Main);
			if (groupItems.Count > 0)
			{
				items.Add(new TSComboBoxLabel(Translator.Translate("MAIN")));
				items.AddRange(groupItems);
			}
	
			groupItems = GetAsyncStepNames(sequence, StepGroups.StepGroup_Cleanup);
			if (groupItems.Count > 0)
			{
				items.Add(new TSComboBoxLabel(Translator.Translate("CLEANUP")));
				items.AddRange(groupItems);
			}

			if (items.Count > 0)
				mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_SELECTED_ITEM");
			else
				mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_ITEM");

			mSequenceComboBox.Initialize(items);
		}

		/// <summary>
		/// Create set of combo box items that contain step names of asynchronous sequence calls.
		/// </summary>
		private static List<TSComboBoxItem> GetAsyncStepNames(Sequence sequence, StepGroups stepGroup)
		{
            // The module option is read only for sequence-call steps, so the cast applies only to
            // them; calls set to a new execution are left out.
            List<TSComboBoxItem> stepNames = new List<TSComboBoxItem>();
			int numSteps = sequence.GetNumSteps(stepGroup);
			for (int i = 0; i < numSteps; ++i)
			{
				Step step = sequence.GetStep(i, stepGroup);
				if (step.IsSequenceCall)
				{
					bool isAsync = (step.Module as NationalInstruments.TestStand.Interop.AdapterAPI.SequenceCallModule).MultithreadingAndRemoteExecOption == NationalInstruments.TestStand.Interop.AdapterAPI.SeqCallMultithreadOptions.SeqCallMultithreadOptions_UseNewThread;
					if (isAsync)
					{
						// The item value is the step's unique id, the same value the combo box's
						// property specifier returns for a matching step, so the current selection
						// is found in the list; indentation level 2 places it under its group
						// label.
						TSComboBoxItem item = new TSComboBoxItem(step.Name, step.UniqueStepId, step.SmallIconIndex);
						item.IndentationLevel = 2;
						stepNames.Add(item);
					}
				}
			}
			return stepNames;
		}


		#region Event Handling

		private void mReferenceRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateEnable();
		}

		private void mSequenceRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateEnable();
		}

		void UpdateEnable()
		{
			bool readOnly = SelectedSteps.EditManager.ReadOnly;
			bool sequenceRadioChecked = mSequenceRadioButton.Checked;
			bool referenceRadioChecked = mReferenceRadioButton.Checked;


			// Each input is enabled only when its radio button is checked and the edit manager is
			// not read-only; a read-only selection disables both inputs.
			mReferenceExprEdit.Enabled = referenceRadioChecked && (!readOnly);
			mSequenceComboBox.Enabled = sequenceRadioChecked && (!readOnly);
		}

		#endregion Event Handling

	}
}

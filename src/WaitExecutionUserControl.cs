/*
 * Edits the settings of a wait step that targets an execution, plus its timeout settings. The
 * execution is chosen either from a list of sequence-call steps set to run in a new execution, or
 * given by a reference expression. Initialize must run first: it stores the parent
 * StepSettingsPanel, which supplies the engine, translator and selected steps, and binds each
 * control to a step property. RefreshContents then loads values from a context, rebuilds the step
 * list and calls UpdateEnable. The radio buttons' commit handlers also call UpdateEnable, so only
 * the chosen source's editor is enabled.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.Interop.Controls.Ax;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class WaitExecutionUserControl : UserControl
    {
        /// <summary>
        /// Set by Initialize; the Engine, Translator and SelectedSteps properties and the goto
        /// registration all read through it, so they fail if used before Initialize.
        /// </summary>
        private StepSettingsPanel mParentPanel;
        private TSComboBox mSequenceComboBox;
        private TSExprTextBox mReferenceExprEdit;
        private TimeoutControl mTimeoutControl;
        private TSRadioButton mSequenceRadioButton;
        private TSRadioButton mReferenceRadioButton;
        private System.ComponentModel.Container components;
        private Engine Engine { get { return mParentPanel.Engine; } }
        private ITranslator Translator { get { return mParentPanel.Translator; } }
        private StepCollection SelectedSteps { get { return mParentPanel.SelectedSteps; } }

        public WaitExecutionUserControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitExecutionUserControl));
            this.mReferenceExprEdit = new TSExprTextBox();
            this.mSequenceComboBox = new TSComboBox();
            this.mSequenceRadioButton = new TSRadioButton();
            this.mReferenceRadioButton = new TSRadioButton();
            this.mTimeoutControl = new TimeoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.mReferenceExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSequenceComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mReferenceExprEdit
            // 
            this.mReferenceExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.mSequenceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mSequenceComboBox.CommandDescription = "SELECT_SEQUENCE";
            this.mSequenceComboBox.Location = new System.Drawing.Point(65, 45);
            this.mSequenceComboBox.Name = "mSequenceComboBox";
            this.mSequenceComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSequenceComboBox.OcxState")));
            this.mSequenceComboBox.Size = new System.Drawing.Size(530, 19);
            this.mSequenceComboBox.TabIndex = 1;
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
            // mReferenceRadioButton
            // 
            this.mReferenceRadioButton.AutoSize = true;
            this.mReferenceRadioButton.CommandDescription = "SELECT_BY_SEQUENCE";
            this.mReferenceRadioButton.Location = new System.Drawing.Point(12, 86);
            this.mReferenceRadioButton.Name = "mReferenceRadioButton";
            this.mReferenceRadioButton.NegateValue = true;
            this.mReferenceRadioButton.Size = new System.Drawing.Size(171, 17);
            this.mReferenceRadioButton.TabIndex = 2;
            this.mReferenceRadioButton.TabStop = true;
            this.mReferenceRadioButton.Text = "OBJECT_REFERENCE_EXEC";
            this.mReferenceRadioButton.UseVisualStyleBackColor = true;
            this.mReferenceRadioButton.CommittedValue += new System.EventHandler(this.mReferenceRadioButton_CommittedValue);
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutControl.Location = new System.Drawing.Point(12, 143);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(585, 72);
            this.mTimeoutControl.TabIndex = 4;
            // 
            // WaitExecutionUserControl
            // 
            this.Controls.Add(this.mReferenceRadioButton);
            this.Controls.Add(this.mSequenceRadioButton);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mReferenceExprEdit);
            this.Controls.Add(this.mSequenceComboBox);
            this.DoubleBuffered = true;
            this.Name = "WaitExecutionUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mReferenceExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSequenceComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;
            // Binds the reference expression box to the step's ExecutionRefExpr property.
            mReferenceExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ExecutionRefExpr");
            // The timeout control gets its three property specifiers here and binds its own
            // checkboxes and expression box to them.
            mTimeoutControl.Initialize(
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"),
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"),
                PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));
            mSequenceComboBox.PropertySpecifier = new AsyncStepListPropertySpecifier(false);
            mSequenceRadioButton.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SpecifyBySeqCall", PropertyObjectElements.PropObjElem_Value);
            // Both radio buttons bind to the same SpecifyBySeqCall value, and only the reference
            // button sets NegateValue, so one stored boolean drives the pair.
            mReferenceRadioButton.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SpecifyBySeqCall", PropertyObjectElements.PropObjElem_Value);

            // Gives the combo box the engine's small image list, so the SmallIconIndex stored in
            // each step item resolves to an icon.
            mSequenceComboBox.ImageListHandle = Engine.SmallImageListEx;
            mSequenceComboBox.UnspecifiedValue = "";

            // Restricts the expression to reference-typed values.
            mReferenceExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mReferenceExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_Abort;
        }

        /// <summary>
        /// Registers every control in the panel, including the three inner timeout controls, with
        /// the same predicate. It must be called after Initialize, because it uses mParentPanel.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, CanGotoExecutionPanel);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, CanGotoExecutionPanel);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, CanGotoExecutionPanel);

            mParentPanel.RegisterControlForGotoLocation(mReferenceRadioButton, CanGotoExecutionPanel);
            mParentPanel.RegisterControlForGotoLocation(mReferenceExprEdit, CanGotoExecutionPanel);

            mParentPanel.RegisterControlForGotoLocation(mSequenceRadioButton, CanGotoExecutionPanel);
            mParentPanel.RegisterControlForGotoLocation(mSequenceComboBox, CanGotoExecutionPanel);
        }

        /// <summary>
        /// Returns true only when WaitForTarget can be read from the selected steps and its value,
        /// cast to int, equals WaitOptions.Execution. The cast drops any fraction, so 3.9 compares
        /// as 3.
        /// </summary>
        private bool CanGotoExecutionPanel(StepCollection selectedSteps)
        {
            double waitFor;
            IPropertyValueAccessor waitForAccessor = selectedSteps.GetPropertyAccessor("WaitForTarget");
            return waitForAccessor.TryGetValue(out waitFor) && (int)waitFor == (int)WaitSettingsPanel.WaitOptions.Execution;
        }

        /// <summary>Refresh the control with data from the Context</summary>
        public void RefreshContents(PropertyObject context)
        {
            // Refresh ref controls.
            mReferenceExprEdit.RefreshControlValue();
            // Refresh the context.
            mReferenceExprEdit.Context = context;
            // Timeout and error on timeout.
            mTimeoutControl.RefreshContents(context);
            // Refresh control for reference radio button.
            mReferenceRadioButton.RefreshControlValue();
            // Refresh control for sequence radio button.
            mSequenceRadioButton.RefreshControlValue();
            // Refresh value for sequence combo box.
            List<TSComboBoxItem> comboBoxItems = (mParentPanel as WaitSettingsPanel).FillAsyncStepNames(SeqCallMultithreadOptions.SeqCallMultithreadOpt_UseNewExecution);
            // Items are cleared before Initialize so that repeated refreshes do not stack copies
            // of the step list.
            mSequenceComboBox.Items.Clear();
            mSequenceComboBox.Initialize(comboBoxItems);
            mSequenceComboBox.RefreshControlValue();

            // The placeholder text differs by whether any asynchronous sequence-call steps exist:
            // one text prompts for a selection when steps exist, and another shows when the list
            // is empty.
            if (comboBoxItems.Count != 0)
            {
                mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_SELECTED_ITEM");
            }
            else
            {
                mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_ITEM");
            }

            // Runs last, so the enabled states follow the radio values that were just refreshed
            // and the current read-only state.
            UpdateEnable();
        }

        /// <summary>
        /// Creates combo box by getting step names from selected
        /// step's sequences.
        /// </summary>
        private void CreateComboBoxItems()
        {
            // Reads the sequence that holds the selected steps.
            Sequence sequence = SelectedSteps.SequenceAccessor.Value as Sequence;
            List<TSComboBoxItem> comboItems = new List<TSComboBoxItem>();

            // Groups are added in Setup, Main, Cleanup order, each preceded by a translated label
            // only if it has matching steps. With 0 setup, 2 main and 1 cleanup steps, the list
            // is: MAIN label, 2 steps, CLEANUP label, 1 step, which is 5 items.
            List<TSComboBoxItem> stepNames = GetAsyncStepNames(sequence, StepGroups.StepGroup_Setup);
            if (stepNames.Count > 0)
            {
                comboItems.Add(new TSComboBoxLabel(Translator.Translate("SETUP")));
                comboItems.AddRange(stepNames);
            }

            stepNames = GetAsyncStepNames(sequence, StepGroups.StepGroup_Main);
            if (stepNames.Count > 0)
            {
                comboItems.Add(new TSComboBoxLabel(Translator.Translate("MAIN")));
                comboItems.AddRange(stepNames);
            }

            stepNames = GetAsyncStepNames(sequence, StepGroups.StepGroup_Cleanup);
            if (stepNames.Count > 0)
            {
                comboItems.Add(new TSComboBoxLabel(Translator.Translate("CLEANUP")));
                comboItems.AddRange(stepNames);
            }

            // The count includes the group labels, but a label is only added with at least one
            // step, so zero still means no steps.
            if (comboItems.Count != 0)
            {
                mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_SELECTED_ITEM");
            }
            else
            {
                mSequenceComboBox.UnspecifiedValueText = Translator.Translate("SEQ_CALL_NONE_ITEM");
            }

            mSequenceComboBox.Initialize(comboItems);
        }

        /// <summary>
        /// Gets a list of steps name from a sequence's step group for combo box
        /// </summary>
        /// <param name="sequence">The sequence containing the steps</param>
        /// <param name="stepGroup">The step group containing the steps</param>
        /// <returns>The list of steps from the sequence and step group</returns>
        private static List<TSComboBoxItem> GetAsyncStepNames(Sequence sequence, StepGroups stepGroup)
        {
            List<TSComboBoxItem> stepNames = new List<TSComboBoxItem>();

            // Scans every step in one group in index order and keeps only sequence calls whose
            // module runs in a new execution.
            int numSteps = sequence.GetNumSteps(stepGroup);
            for (int index = 0; index < numSteps; index++)
            {
                Step step = sequence.GetStep(index, stepGroup);
                if (step.IsSequenceCall)
                {
                    bool asyncStep = (step.Module as SequenceCallModule).MultithreadingAndRemoteExecOption == SeqCallMultithreadOptions.SeqCallMultithreadOpt_UseNewExecution;
                    if (asyncStep)
                    {
                        // The item's value is the step's UniqueStepId, and its text is the step
                        // name.
                        TSComboBoxItem stepItem = new TSComboBoxItem(step.Name, step.UniqueStepId, step.SmallIconIndex);
                        // Indents steps below the group labels added by CreateComboBoxItems.
                        stepItem.IndentationLevel = 2;
                        stepNames.Add(stepItem);
                    }
                }
            }

            return stepNames;
        }

        /// <summary>
        /// Event that gets called on commit to the reference radio button.
        /// </summary>
        private void mReferenceRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateEnable();
        }

        private void mSequenceRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateEnable();
        }

        /// <summary>
        /// Enables and disables controls
        /// </summary>
        private void UpdateEnable()
        {
            // A read-only edit state disables both editors whichever radio button is checked. For
            // example, with the sequence button checked and editing allowed, the combo box is
            // enabled and the expression box is disabled.
            bool readOnly = SelectedSteps.EditManager.ReadOnly;
            bool sequenceChecked = mSequenceRadioButton.Checked;
            bool referenceChecked = mReferenceRadioButton.Checked;
            mReferenceExprEdit.Enabled = referenceChecked && !readOnly;
            mSequenceComboBox.Enabled = sequenceChecked && !readOnly;
        }
    }
}

/*
 * Builds the settings panel for the batch step type, where four radio buttons pick the step's
 * numeric "Operation" property and one of four stacked sub-panels is shown for the chosen
 * operation. Initialize binds each radio button to that property and hooks the batch-name editors
 * of the create, add and get-status panels. RefreshContents then reloads the sub-panels and
 * buttons and shows the matching panel. Those three editors share a most-recently-used list of
 * batch names: a committed value sets a flag, leaving focus moves the name to the front of the
 * list, and opening a drop-down rebuilds all three item lists from it when it has changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using System.Collections.Generic;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Hosts the operation selector and the four operation panels, and answers help requests
    /// through HelpFilePath and HelpID.
    /// </summary>
    public class BatchSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        #region Data Members
        private IContainer components;
        private TSRadioButton mGetstatusRadioButton;
        private TSRadioButton mCreateRadioButton;
        private TSRadioButton mDequeueRadioButton;
        private TSRadioButton mEnqueueRadioButton;
        private TSLabel mOperationLabel;
        /// <summary>
        /// Batch names most recently committed, newest first, capped at MRUListSize entries by
        /// mBatchNameExprEdit_Leave; it is created in Initialize, so it is null before Initialize
        /// runs.
        /// </summary>
        private List<string> mBatchNameList;
        //mIsComboBoxItemsValid is required to make sure that we clear the combobox items on drop-down
        //only if the mBatchNameList has been updated.
        private bool mIsComboBoxItemsValid;
        //mCommittedBatchName is required to make sure that we update the mBatchNameList when 
        //the user either commits the name by pressing return key or when the user passes the focus to another step
        //This flag gets reset when the list is updated
        private bool mCommittedBatchName; 
        /// <summary>
        /// Two pixels wide and anchored top, bottom and left, so it draws as a vertical divider
        /// between the radio buttons and the operation panels.
        /// </summary>
        private TSGroupBox tsGroupBox1;
        /// <summary>
        /// The four operation panels share location (145, 0) and size 607 x 230, and
        /// UpdateVisibleOperationPanel keeps at most one of them visible.
        /// </summary>
        private BatchCreateUserControl mCreatePanel;
        private BatchAddThreadUserControl mAddPanel;
        private BatchRemoveThreadUserControl mRemovePanel;
        private BatchGetStatusUserControl mGetStatusPanel;
        #endregion

        /// <summary>
        /// Values match the number stored in the step's Operation property: Create 0, Add 1, Remove
        /// 2, GetStatus 3; Null stands for a stored value that is missing or not one of these.
        /// </summary>
        public enum BatchOptions
        {
            Create,
            Add,
            Remove,
            GetStatus,
            Null = -1
        }

        #region Construction

        public BatchSettingsPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the radio buttons stack at x = 15 in tab order Create, Add, Remove, Get
        /// Status, and each raises CommittedValue into its own handler below.
        /// </summary>
        private void InitializeComponent()
        {
            this.mGetstatusRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mCreateRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mDequeueRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mEnqueueRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mAddPanel = new NationalInstruments.TestStand.StepTypeControls.BatchAddThreadUserControl();
            this.mCreatePanel = new NationalInstruments.TestStand.StepTypeControls.BatchCreateUserControl();
            this.mGetStatusPanel = new BatchGetStatusUserControl();
            this.mRemovePanel = new BatchRemoveThreadUserControl();
            this.SuspendLayout();
            // 
            // mGetstatusRadioButton
            // 
            this.mGetstatusRadioButton.AutoSize = true;
            this.mGetstatusRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetstatusRadioButton.HighlightNonDefaultValues = false;
            this.mGetstatusRadioButton.Location = new System.Drawing.Point(15, 144);
            this.mGetstatusRadioButton.Name = "mGetstatusRadioButton";
            this.mGetstatusRadioButton.Size = new System.Drawing.Size(96, 17);
            this.mGetstatusRadioButton.TabIndex = 4;
            this.mGetstatusRadioButton.Text = "GET_STATUS";
            this.mGetstatusRadioButton.UseVisualStyleBackColor = true;
            this.mGetstatusRadioButton.CommittedValue += new System.EventHandler(this.mGetstatusRadioButton_CommittedValue);
            // 
            // mCreateRadioButton
            // 
            this.mCreateRadioButton.AutoSize = true;
            this.mCreateRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mCreateRadioButton.HighlightNonDefaultValues = false;
            this.mCreateRadioButton.Location = new System.Drawing.Point(15, 48);
            this.mCreateRadioButton.Name = "mCreateRadioButton";
            this.mCreateRadioButton.Size = new System.Drawing.Size(68, 17);
            this.mCreateRadioButton.TabIndex = 1;
            this.mCreateRadioButton.Text = "CREATE";
            this.mCreateRadioButton.UseVisualStyleBackColor = true;
            this.mCreateRadioButton.CommittedValue += new System.EventHandler(this.mCreateRadioButton_CommittedValue);
            // 
            // mDequeueRadioButton
            // 
            this.mDequeueRadioButton.AutoSize = true;
            this.mDequeueRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mDequeueRadioButton.HighlightNonDefaultValues = false;
            this.mDequeueRadioButton.Location = new System.Drawing.Point(15, 112);
            this.mDequeueRadioButton.Name = "mDequeueRadioButton";
            this.mDequeueRadioButton.Size = new System.Drawing.Size(71, 17);
            this.mDequeueRadioButton.TabIndex = 3;
            this.mDequeueRadioButton.Text = "REMOVE";
            this.mDequeueRadioButton.UseVisualStyleBackColor = true;
            this.mDequeueRadioButton.CommittedValue += new System.EventHandler(this.mDequeueRadioButton_CommittedValue);
            // 
            // mEnqueueRadioButton
            // 
            this.mEnqueueRadioButton.AutoSize = true;
            this.mEnqueueRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mEnqueueRadioButton.HighlightNonDefaultValues = false;
            this.mEnqueueRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mEnqueueRadioButton.Name = "mEnqueueRadioButton";
            this.mEnqueueRadioButton.Size = new System.Drawing.Size(48, 17);
            this.mEnqueueRadioButton.TabIndex = 2;
            this.mEnqueueRadioButton.Text = "ADD";
            this.mEnqueueRadioButton.UseVisualStyleBackColor = true;
            this.mEnqueueRadioButton.CommittedValue += new System.EventHandler(this.mEnqueueRadioButton_CommittedValue);
            // 
            // mOperationLabel
            // 
            this.mOperationLabel.Location = new System.Drawing.Point(12, 19);
            this.mOperationLabel.Name = "mOperationLabel";
            this.mOperationLabel.Size = new System.Drawing.Size(70, 13);
            this.mOperationLabel.TabIndex = 0;
            this.mOperationLabel.Text = "OPERATION";
            // 
            // tsGroupBox1
            // 
            this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left);
            this.tsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(2, 214);
            this.tsGroupBox1.TabIndex = 12;
            this.tsGroupBox1.TabStop = false;
            // 
            // mAddPanel
            // 
            this.mAddPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mAddPanel.AutoScroll = true;
            this.mAddPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mAddPanel.Location = new System.Drawing.Point(145, 0);
            this.mAddPanel.Name = "mAddPanel";
            this.mAddPanel.Size = new System.Drawing.Size(607, 230);
            this.mAddPanel.TabIndex = 14;
            // 
            // mCreatePanel
            // 
            this.mCreatePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mCreatePanel.AutoScroll = true;
            this.mCreatePanel.Location = new System.Drawing.Point(145, 0);
            this.mCreatePanel.Name = "mCreatePanel";
            this.mCreatePanel.Size = new System.Drawing.Size(607, 230);
            this.mCreatePanel.TabIndex = 13;
            // 
            // mGetStatusPanel
            // 
            this.mGetStatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mGetStatusPanel.AutoScroll = true;
            this.mGetStatusPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mGetStatusPanel.Location = new System.Drawing.Point(145, 0);
            this.mGetStatusPanel.Name = "mGetStatusPanel";
            this.mGetStatusPanel.Size = new System.Drawing.Size(607, 230);
            this.mGetStatusPanel.TabIndex = 16;
            // 
            // mRemovePanel
            // 
            this.mRemovePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mRemovePanel.AutoScroll = true;
            this.mRemovePanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mRemovePanel.Location = new System.Drawing.Point(145, 0);
            this.mRemovePanel.Name = "mRemovePanel";
            this.mRemovePanel.Size = new System.Drawing.Size(607, 230);
            this.mRemovePanel.TabIndex = 15;
            // 
            // BatchSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.mGetstatusRadioButton);
            this.Controls.Add(this.mCreateRadioButton);
            this.Controls.Add(this.mDequeueRadioButton);
            this.Controls.Add(this.mEnqueueRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mCreatePanel);
            this.Controls.Add(this.mGetStatusPanel);
            this.Controls.Add(this.mRemovePanel);
            this.Controls.Add(this.mAddPanel);
            this.Name = "BatchSettingsPanel";
            this.ResourceStringCategory = "BATCH_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public members
        /// <summary>
        /// StepTypeSetingsPanel member. Initializes any private members (particularly
        /// properties on the various controls managed by the panel).  This
        /// method is called by StepTypeSettingsPanel when it is time to
        /// initialize the panel object.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            //The GUI will not work if the synclib is not loaded.
            MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

            mCreatePanel.Initialize(this);
            mAddPanel.Initialize(this);
            mRemovePanel.Initialize(this);
            mGetStatusPanel.Initialize(this);

            // All four buttons read and write the same Operation property, each with its own enum
            // value, so a button shows checked only when the stored number equals its value; a
            // stored 2.0 checks only the Remove button.
            this.mCreateRadioButton.PropertySpecifier = new BatchOperationPropertySpecifier(BatchOptions.Create);
            this.mEnqueueRadioButton.PropertySpecifier = new BatchOperationPropertySpecifier(BatchOptions.Add);
            this.mDequeueRadioButton.PropertySpecifier = new BatchOperationPropertySpecifier(BatchOptions.Remove);
            this.mGetstatusRadioButton.PropertySpecifier = new BatchOperationPropertySpecifier(BatchOptions.GetStatus);
            
            // Only the create, add and get-status editors feed the shared name list; the remove
            // panel's editor is not hooked to these three handlers.
            mAddPanel.BatchNameExprEdit.Leave += new EventHandler(this.mBatchNameExprEdit_Leave);
            mCreatePanel.BatchNameExprEdit.Leave += new EventHandler(this.mBatchNameExprEdit_Leave);
            mGetStatusPanel.BatchNameExprEdit.Leave += new EventHandler(this.mBatchNameExprEdit_Leave);

            mGetStatusPanel.BatchNameExprEdit.DropDown += new EventHandler(this.mBatchNameExprEdit_DropDown);
            mCreatePanel.BatchNameExprEdit.DropDown += new EventHandler(this.mBatchNameExprEdit_DropDown);
            mAddPanel.BatchNameExprEdit.DropDown += new EventHandler(this.mBatchNameExprEdit_DropDown);

            // CommittedValue only sets mCommittedBatchName; the name is recorded later on Leave,
            // so a commit followed by leaving the editor is needed to add a name.
            mCreatePanel.BatchNameExprEdit.CommittedValue += new EventHandler(this.BatchNameExprEdit_CommittedValue);
            mAddPanel.BatchNameExprEdit.CommittedValue += new EventHandler(this.BatchNameExprEdit_CommittedValue);
            mGetStatusPanel.BatchNameExprEdit.CommittedValue += new EventHandler(this.BatchNameExprEdit_CommittedValue);

            // The list starts empty and the combo items are marked stale, so the first drop-down
            // clears any items already present in the three editors.
            mBatchNameList = new List<string>(MRUListSize);
            mIsComboBoxItemsValid = false;
            mCommittedBatchName = false;
            
            
        }


        /// <summary>
        /// StepTypeSetingsPanel member. Updates this panel object based on the
        /// latest state of the the selected steps.  This can happen when the
        /// panel is initialized or when the user presses the Refresh key.
        /// </summary>
        /// <param name="refreshReason">
        /// The reason for refreshing the contents of the panel.
        /// </param>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The as cast yields null when the edit context is not a PropertyObject, and that null
            // is passed on to every sub-panel.
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;

            mCreatePanel.RefreshContents(context);
            mAddPanel.RefreshContents(context);
            mRemovePanel.RefreshContents(context);
            mGetStatusPanel.RefreshContents(context);

            // The buttons reread their checked state from the Operation property before the
            // visible panel is chosen from the same property.
            this.mCreateRadioButton.RefreshControlValue();
            this.mGetstatusRadioButton.RefreshControlValue();
            this.mEnqueueRadioButton.RefreshControlValue();
            this.mDequeueRadioButton.RefreshControlValue();

            UpdateVisibleOperationPanel();
        }

        protected override void RegisterForGotoLocation()
        {
            // Of the radio buttons only the Create button is registered here; each sub-panel
            // registers its own controls.
            base.RegisterControlForGotoLocation(mCreateRadioButton);
            mCreatePanel.RegisterControlForGotoLocation();
            mAddPanel.RegisterControlForGotoLocation();
            mRemovePanel.RegisterControlForGotoLocation();
            mGetStatusPanel.RegisterControlForGotoLocation();
        }
        #endregion

        /// <summary>
        /// Shows the user selected panel. Makes other panels invisible
        /// </summary>
        private void UpdateVisibleOperationPanel()
        {
            // Shows only the panel matching the stored operation; when GetOperation returns Null
            // all four panels are hidden.
            BatchOptions operation = GetOperation();
            mAddPanel.Visible = (operation == BatchOptions.Add);
            mCreatePanel.Visible = (operation == BatchOptions.Create);
            mRemovePanel.Visible = (operation == BatchOptions.Remove);
            mGetStatusPanel.Visible = (operation == BatchOptions.GetStatus);
        }

        private BatchOptions GetOperation()
        {
            object value = SelectedSteps.GetPropertyAccessor("Operation").Value;
            BatchOptions operation = BatchOptions.Null;
            if (value != null)
            {
                // The stored number is a double and is truncated: 1.9 becomes 1 and selects Add,
                // while 7.0 is not a defined value and leaves the result Null.
                int val = (int)((double)value);
                if (Enum.IsDefined(operation.GetType(), val))
                {
                    operation = (BatchOptions)val;
                }
            }
            return operation;
        }

        public string HelpFilePath
        {
            get { return string.Empty; }
        }

        public int HelpID
        {
            get { return 9805; }
        }

        /// <summary>
        /// Only the panel this button selects is refreshed; the other panels keep their last
        /// contents until the next RefreshContents.
        /// </summary>
        private void mCreateRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mCreatePanel.RefreshContents(context);
        }

        /// <summary>
        /// Same pattern as the Create handler, for the Add panel.
        /// </summary>
        private void mEnqueueRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mAddPanel.RefreshContents(context);
        }

        /// <summary>
        /// Same pattern as the Create handler, for the Remove panel.
        /// </summary>
        private void mDequeueRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mRemovePanel.RefreshContents(context);
        }

        /// <summary>
        /// Same pattern as the Create handler, for the Get Status panel.
        /// </summary>
        private void mGetstatusRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mGetStatusPanel.RefreshContents(context);
        }

        #region Property Specifiers

        /// <summary>
        /// Ties one radio button to one BatchOptions value of the step's Operation property; the
        /// checked state is derived from that number and not stored separately.
        /// </summary>
        class BatchOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private BatchOptions mOperation;

            public BatchOperationPropertySpecifier(BatchOptions operation)
                : base("Operation", new string[] { })
            {
                this.mOperation = operation;
            }

            #region IPropertySpecifier Members

            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                // The stored number is truncated to an int before comparing, so for a stored 3.0
                // only the GetStatus button's specifier returns true.
                BatchOptions operation = (BatchOptions)(int)step.GetValNumber("Operation", 0);
                return (operation == mOperation);
            }

            public void SetValue(object stepObject, object newValue)
            {
                bool isChecked = (bool)newValue;
                // Unchecking writes nothing, so switching operations changes the property once,
                // through the newly checked button.
                if (isChecked)
                {
                    PropertyObject step = stepObject as PropertyObject;
                    step.SetValNumber("Operation", 0, (double)(int)mOperation);
                    // This runs after the number is stored, so
                    // SetBatchSpecAdditionalResultsHintsForOperation receives the step with its
                    // new operation.
                    Win32Interop.WindowsFunction.SetBatchSpecAdditionalResultsHintsForOperation((Step)step);
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                return GetPropertyObjectValues(stepObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                SetPropertyObjectValues(stepObject, stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                return null;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }

            #endregion
        }

        /// <summary>
        /// Binds a numeric step property to a combo box whose valid values are the members of
        /// mEnumType, with mTranslator supplying the text for values outside it.
        /// </summary>
        public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private string mLookup;
            private ITranslator mTranslator;
            private Type mEnumType;
            private double mDefaultVal;

            public ComboBoxPropertySpecifier(string lookup, ITranslator translator, Type enumType, double defaultVal)
                : base(lookup, new string[] { })
            {
                mLookup = lookup;
                mTranslator = translator;
                mEnumType = enumType;
                mDefaultVal = defaultVal;
            }

            #region IPropertySpecifier Members

            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                double value = step.GetValNumber(mLookup, 0);
                // The check truncates the number: with an enum of 0..2, a stored 1.0 is returned
                // as 1.0, while 5.0 returns the translated UNKNOWN_VALUE text instead of a number.
                if (Enum.IsDefined(mEnumType, (int)value))
                    return value;
                else
                    return mTranslator.Translate("UNKNOWN_VALUE");
            }

            public void SetValue(object stepObject, object newValue)
            {
                PropertyObject step = stepObject as PropertyObject;
                // newValue must be a boxed double, since the unboxing cast throws for any other
                // type; values outside the enum are dropped and the property keeps its old value.
                if (Enum.IsDefined(mEnumType, (int)(double)newValue))
                {
                    step.SetValNumber(mLookup, 0, (double)newValue);
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                // The undo state is the stored property value itself, so a value outside the
                // enum is saved and restored as it was.
                return GetPropertyObjectValues(stepObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                SetPropertyObjectValues(stepObject, stateObject);
            }


            public object GetDefaultValue(object stepObject)
            {
                // Returns the default given to the constructor rather than one read from the step.
                return mDefaultVal;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }
            #endregion
        }
        #endregion

        #region Private members for UI and Events

        private void mBatchNameExprEdit_Leave(object sender, EventArgs e)
        {
            // Names are recorded only after a commit, so tabbing through an editor without
            // committing leaves the list unchanged.
            if (mCommittedBatchName)
            {
                TSExprTextBox batchNameExprEdit = (TSExprTextBox)sender;
                // Removing an existing copy first keeps names unique and moves a re-committed name
                // to the front; with ["A","B","C"], committing B gives ["B","A","C"].
                if (mBatchNameList.Contains(batchNameExprEdit.Text))
                {
                    mBatchNameList.Remove(batchNameExprEdit.Text);
                }

                // When the list is full the oldest name, at the end, is dropped: with MRUListSize
                // 3 and ["A","B","C"], committing D gives ["D","A","B"]. An empty name still trims
                // a full list but is not inserted.
                if (mBatchNameList.Count == MRUListSize)
                {
                    mBatchNameList.RemoveAt(mBatchNameList.Count - 1);
                }

                if (batchNameExprEdit.Text != "")
                {
                    mBatchNameList.Insert(0, batchNameExprEdit.Text);
                    // The combo items are marked stale only when a name was inserted; the
                    // drop-down handler rebuilds them from the list.
                    mIsComboBoxItemsValid = false;
                }
                
                // Clearing the flag here means the next Leave records nothing until another value
                // is committed.
                mCommittedBatchName = false;
            }
        }

        private void mBatchNameExprEdit_DropDown(object sender, EventArgs e)
        {
            // One flag covers all three editors because they are rebuilt together, whichever of
            // them opened its drop-down.
            if (!mIsComboBoxItemsValid)
            {
                mCreatePanel.BatchNameExprEdit.ComboBoxItems.Clear();
                mAddPanel.BatchNameExprEdit.ComboBoxItems.Clear();
                mGetStatusPanel.BatchNameExprEdit.ComboBoxItems.Clear();
                
                for (int i = 0; i < mBatchNameList.Count; i++)
                {
                    // Items go in list order, so the newest name is first in each drop-down.
                    mCreatePanel.BatchNameExprEdit.ComboBoxItems.Insert(i, mBatchNameList[i], "", null);
                    mAddPanel.BatchNameExprEdit.ComboBoxItems.Insert(i, mBatchNameList[i], "", null);
                    mGetStatusPanel.BatchNameExprEdit.ComboBoxItems.Insert(i, mBatchNameList[i], "", null);
                }
                mIsComboBoxItemsValid = true;
            }
        }

        private void BatchNameExprEdit_CommittedValue(object sender, EventArgs e)
        {
            mCommittedBatchName = true;
        }
        #endregion
    }
}

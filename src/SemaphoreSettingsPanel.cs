/*
 * Implements the settings panel for a semaphore step, where four radio buttons select the step's
 * numeric Operation property and only the matching create, acquire, release or get-status
 * sub-panel is shown. Each radio button is bound to a SemaphoreOperationPropertySpecifier, which
 * reads as checked when Operation equals its value. Setting that specifier writes the value and
 * adjusts Result.TimeoutOccurred and the additional-results hints. RefreshContents and the
 * radio-button handlers refresh sub-panels and pick the visible one through
 * UpdateVisibleOperationPanel, which reads Operation back through GetOperation. The four
 * sub-panels' semaphore-name editors share one most-recently-used name list owned by this panel,
 * which Initialize creates before any editor event can use it.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using System;
using Win32Interop;
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.UI.Ax;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Hosts the operation radio buttons, the four stacked operation sub-panels and the shared name
    /// history, and answers help requests through IHelpSupport.
    /// </summary>
    public class SemaphoreSettingsPanel : StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
    {
        //----------------------------------------------------------------------------------
        //  Declarations
        //----------------------------------------------------------------------------------

        public enum SemaphoreOptions
        {
            /// <summary>
            /// Members run from 0 for Create to 3 for GetStatus, the numbers compared with the
            /// step's Operation property. Null (-1) is only produced by GetOperation for a missing
            /// or undefined value, and it shows no sub-panel.
            /// </summary>
            Create,
            Acquire,
            Release,
            GetStatus,
            Null = -1,
        }

        public enum LifetimeOptions
        {
            SameAsSequence,
            SameAsThread,
            UseObjectReference,
            SameAsExecution,
        }

        /// <summary>
        /// Ties one radio button to one operation value. ChangesStructure returns true, matching
        /// SetValue, which may insert or delete a result subproperty as well as change Operation.
        /// </summary>
        private class SemaphoreOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private SemaphoreOptions mOperation;

            public SemaphoreOperationPropertySpecifier(SemaphoreOptions operation) : base("Operation")
            {
                mOperation = operation;
            }

            public override bool ChangesStructure
            {
                get
                {
                    return true;
                }
            }

            #region IPropertySpecifier Members

            /// <summary>
            /// Casts the stored number to the enum and compares. For example, a stored 1 makes only
            /// the Acquire specifier return true, so for 0 to 3 exactly one of the four buttons
            /// reads as checked, and for other values none does.
            /// </summary>
            public object GetValue(object stepObject)
            {
                PropertyObject step = (PropertyObject)stepObject;

                SemaphoreOptions operation = (SemaphoreOptions)step.GetValNumber("Operation", 0);
                return (operation == mOperation);
            }

            public void SetValue(object stepObject, object newValue)
            {
                // A false value writes nothing, so Operation is changed only by the specifier
                // whose button becomes checked.
                if ((bool)newValue)
                {
                    PropertyObject step = (PropertyObject)stepObject;
                    step.SetValNumber("Operation", 0, (double)mOperation);
                    // Acquire is the only operation given a Result.TimeoutOccurred Boolean,
                    // inserted if missing and set to false. The other three delete it if present,
                    // so the step's result layout follows the chosen operation.
                    if (mOperation == SemaphoreOptions.Acquire)
                    {
                        step.SetValBoolean("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_InsertIfMissing, false);
                    }
                    else if (mOperation == SemaphoreOptions.Create ||
                             mOperation == SemaphoreOptions.GetStatus ||
                             mOperation == SemaphoreOptions.Release)
                    {
                        step.DeleteSubProperty("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_DeleteIfExists);
                    }

                    // Runs after the new Operation number is written, so the hints are set for the
                    // new operation. The cast requires the step object to be a Step.
                    WindowsFunction.SetSemaphoreAdditionalResultsHintsForOperation((Step)step);
                }
            }

            /// <summary>
            /// Snapshots the whole step object rather than just Operation, because SetValue may
            /// also add or delete Result.TimeoutOccurred and change hints. RestoreStateForUndo puts
            /// the full snapshot back.
            /// </summary>
            public object GetStateForUndo(object stepObject)
            {
                return ClonePropertyObject((PropertyObject)stepObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                ReplacePropertyObject((PropertyObject)stepObject, (PropertyObject)stateObject);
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
        /// Binds a control to one numeric step property whose valid values are the members of
        /// mEnumType. The lookup string is both the base specifier's name and the property path
        /// read and written.
        /// </summary>
        public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private ITranslator mTranslator;
            private string mLookup;
            private double mDefaultVal;
            private Type mEnumType;

            public ComboBoxPropertySpecifier(string lookup, ITranslator translator, Type enumType, double defaultVal) : base(lookup)
            {
                mLookup = lookup;
                mTranslator = translator;
                mEnumType = enumType;
                mDefaultVal = defaultVal;
            }

            #region IPropertySpecifier Members

            public object GetValue(object stepObject)
            {
                PropertyObject step = (PropertyObject)stepObject;
                double result = step.GetValNumber(mLookup, 0);

                // The double is truncated before the check, so 2.7 is tested as 2. A defined value
                // returns the original double, while an undefined one, such as 7 against a
                // four-member enum, returns the translated UNKNOWN_VALUE string instead of a
                // number.
                if (Enum.IsDefined(mEnumType, (int)result))
                {
                    return result;
                }
                else
                {
                    return mTranslator.Translate("UNKNOWN_VALUE");
                }
            }

            public void SetValue(object stepObject, object newValue)
            {
                PropertyObject step = (PropertyObject)stepObject;
                
                // Values outside the enum are silently ignored.
                if (Enum.IsDefined(mEnumType, (int)(double)newValue))
                {
                    step.SetValNumber(mLookup, 0, (double)newValue);
                }
            }
            public object GetStateForUndo(object stepObject)
            {
                // Undo state is just the stored number, since this specifier only ever writes its
                // single numeric property; a value outside the enum is restored as it was.
                return ((PropertyObject)stepObject).GetValNumber(mLookup, 0);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                ((PropertyObject)stepObject).SetValNumber(mLookup, 0, (double)stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                // Returns the constructor's default, independent of the step passed in.
                return mDefaultVal;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }

            #endregion
        }

        //----------------------------------------------------------------------------------
        //  Construction/Initialization/Disposal
        //----------------------------------------------------------------------------------

        public SemaphoreSettingsPanel()
        {
            // Builds the controls only; the engine-dependent setup and the event wiring are done
            // in Initialize.
            InitializeComponent();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal. InitializeComponent
            // does not assign components, so the null check keeps this from throwing.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the radio buttons on the left, places a 2-pixel-wide group box at x 137 as a
        /// divider, and puts all four sub-panels at the same location and size, so visibility alone
        /// decides which one is seen.
        /// </summary>
        private void InitializeComponent()
        {
            mGetstatusRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            mCreateRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            mReleaseRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            mAcquireRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mTsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            mAcquirePanel = new SemaphoreAcquireUserControl();
            mCreatePanel = new SemaphoreCreateUserControl();
            mReleasePanel = new SemaphoreReleaseUserControl();
            mGetStatusPanel = new SemaphoreGetStatusUserControl();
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
            // mReleaseRadioButton
            // 
            this.mReleaseRadioButton.AutoSize = true;
            this.mReleaseRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mReleaseRadioButton.HighlightNonDefaultValues = false;
            this.mReleaseRadioButton.Location = new System.Drawing.Point(15, 112);
            this.mReleaseRadioButton.Name = "mReleaseRadioButton";
            this.mReleaseRadioButton.Size = new System.Drawing.Size(74, 17);
            this.mReleaseRadioButton.TabIndex = 3;
            this.mReleaseRadioButton.Text = "RELEASE";
            this.mReleaseRadioButton.UseVisualStyleBackColor = true;
            this.mReleaseRadioButton.CommittedValue += new System.EventHandler(this.mReleaseRadioButton_CommittedValue);
            // 
            // mAcquireRadioButton
            // 
            this.mAcquireRadioButton.AutoSize = true;
            this.mAcquireRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mAcquireRadioButton.HighlightNonDefaultValues = false;
            this.mAcquireRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mAcquireRadioButton.Name = "mAcquireRadioButton";
            this.mAcquireRadioButton.Size = new System.Drawing.Size(73, 17);
            this.mAcquireRadioButton.TabIndex = 2;
            this.mAcquireRadioButton.Text = "ACQUIRE";
            this.mAcquireRadioButton.UseVisualStyleBackColor = true;
            this.mAcquireRadioButton.CommittedValue += new System.EventHandler(this.mAcquireRadioButton_CommittedValue);
            // 
            // mOperationLabel
            // 
            this.mOperationLabel.Location = new System.Drawing.Point(12, 19);
            this.mOperationLabel.Name = "mOperationLabel";
            this.mOperationLabel.Size = new System.Drawing.Size(70, 13);
            this.mOperationLabel.TabIndex = 0;
            this.mOperationLabel.Text = "OPERATION";
            // 
            // mTsGroupBox1
            // 
            this.mTsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mTsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.mTsGroupBox1.Name = "mTsGroupBox1";
            this.mTsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.mTsGroupBox1.TabIndex = 12;
            this.mTsGroupBox1.TabStop = false;
            // 
            // mAcquirePanel
            // 
            this.mAcquirePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mAcquirePanel.AutoScroll = true;
            this.mAcquirePanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mAcquirePanel.Location = new System.Drawing.Point(145, 0);
            this.mAcquirePanel.Name = "mAcquirePanel";
            this.mAcquirePanel.Size = new System.Drawing.Size(607, 230);
            this.mAcquirePanel.TabIndex = 14;
            // 
            // mCreatePanel
            // 
            this.mCreatePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCreatePanel.AutoScroll = true;
            this.mCreatePanel.Location = new System.Drawing.Point(145, 0);
            this.mCreatePanel.Name = "mCreatePanel";
            this.mCreatePanel.Size = new System.Drawing.Size(607, 230);
            this.mCreatePanel.TabIndex = 13;
            // 
            // mReleasePanel
            // 
            this.mReleasePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mReleasePanel.AutoScroll = true;
            this.mReleasePanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mReleasePanel.Location = new System.Drawing.Point(145, 0);
            this.mReleasePanel.Name = "mReleasePanel";
            this.mReleasePanel.Size = new System.Drawing.Size(607, 230);
            this.mReleasePanel.TabIndex = 15;
            // 
            // mGetStatusPanel
            // 
            this.mGetStatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGetStatusPanel.AutoScroll = true;
            this.mGetStatusPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mGetStatusPanel.Location = new System.Drawing.Point(145, 0);
            this.mGetStatusPanel.Name = "mGetStatusPanel";
            this.mGetStatusPanel.Size = new System.Drawing.Size(607, 230);
            this.mGetStatusPanel.TabIndex = 16;
            // 
            // SemaphoreSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mTsGroupBox1);
            this.Controls.Add(this.mGetstatusRadioButton);
            this.Controls.Add(this.mCreateRadioButton);
            this.Controls.Add(this.mReleaseRadioButton);
            this.Controls.Add(this.mAcquireRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mAcquirePanel);
            this.Controls.Add(this.mCreatePanel);
            this.Controls.Add(this.mReleasePanel);
            this.Controls.Add(this.mGetStatusPanel);
            this.Name = "SemaphoreSettingsPanel";
            this.ResourceStringCategory = "SEMAPHORE_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        protected override void Initialize()
        {
            base.Initialize();

            // Loads through the shared gSyncStepsLibraryLoader using this panel's Engine, before
            // any sub-panel is initialized.
            MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

            // Initialize the sub panels
            mCreatePanel.Initialize(this);
            // Each sub-panel receives this panel as its owner.
            mAcquirePanel.Initialize(this);
            mReleasePanel.Initialize(this);
            mGetStatusPanel.Initialize(this);

            // Assign step property specifiers that change what control is visible
            mCreateRadioButton.PropertySpecifier = new SemaphoreOperationPropertySpecifier(SemaphoreOptions.Create);
            // The four specifiers all bind to Operation and differ only in the value they match
            // and write.
            mAcquireRadioButton.PropertySpecifier = new SemaphoreOperationPropertySpecifier(SemaphoreOptions.Acquire);
            mReleaseRadioButton.PropertySpecifier = new SemaphoreOperationPropertySpecifier(SemaphoreOptions.Release);
            mGetstatusRadioButton.PropertySpecifier = new SemaphoreOperationPropertySpecifier(SemaphoreOptions.GetStatus);

            // All four name editors share the same three handlers, so a name committed in any
            // operation's editor enters the one history that every editor's drop-down shows.
            mAcquirePanel.SemaphoreNameExprEdit.Leave += new System.EventHandler(mSemaphoreNameExprEdit_Leave);
            mCreatePanel.SemaphoreNameExprEdit.Leave += new System.EventHandler(mSemaphoreNameExprEdit_Leave);
            mReleasePanel.SemaphoreNameExprEdit.Leave += new System.EventHandler(mSemaphoreNameExprEdit_Leave);
            mGetStatusPanel.SemaphoreNameExprEdit.Leave += new System.EventHandler(mSemaphoreNameExprEdit_Leave);

            mGetStatusPanel.SemaphoreNameExprEdit.DropDown += new System.EventHandler(mSemaphoreNameExprEdit_DropDown);
            mCreatePanel.SemaphoreNameExprEdit.DropDown += new System.EventHandler(mSemaphoreNameExprEdit_DropDown);
            mAcquirePanel.SemaphoreNameExprEdit.DropDown += new System.EventHandler(mSemaphoreNameExprEdit_DropDown);
            mReleasePanel.SemaphoreNameExprEdit.DropDown += new System.EventHandler(mSemaphoreNameExprEdit_DropDown);

            mCreatePanel.SemaphoreNameExprEdit.CommittedValue += new System.EventHandler(SemaphoreNameExprEdit_CommittedValue);
            mAcquirePanel.SemaphoreNameExprEdit.CommittedValue += new System.EventHandler(SemaphoreNameExprEdit_CommittedValue);
            mReleasePanel.SemaphoreNameExprEdit.CommittedValue += new System.EventHandler(SemaphoreNameExprEdit_CommittedValue);
            mGetStatusPanel.SemaphoreNameExprEdit.CommittedValue += new System.EventHandler(SemaphoreNameExprEdit_CommittedValue);

            // The history starts empty. Marking the items stale makes the first drop-down rebuild
            // them, and no commit is pending yet.
            mSemaphoreNameList = new List<string>(MRUListSize);
            mIsComboBoxItemsValid = false;
            mCommittedSemaphoreName = false;
        }

        protected override void RefreshContents(RefreshReasons refreshReason)
        {
            // The edit context is null when it is not a PropertyObject, and it is passed as is to
            // every sub-panel. The radio buttons are refreshed after the sub-panels, and
            // visibility is decided last from the step's Operation.
            PropertyObject editContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mCreatePanel.RefreshContents(editContext);
            mAcquirePanel.RefreshContents(editContext);
            mReleasePanel.RefreshContents(editContext);
            mGetStatusPanel.RefreshContents(editContext);
            mCreateRadioButton.RefreshControlValue();
            mGetstatusRadioButton.RefreshControlValue();
            mAcquireRadioButton.RefreshControlValue();
            mReleaseRadioButton.RefreshControlValue();
            UpdateVisibleOperationPanel();
        }

        protected override void RegisterForGotoLocation()
        {
            // Only the Create radio button is registered here, although all four buttons bind to
            // the same Operation property.
            RegisterControlForGotoLocation((IPropertyBindable)mCreateRadioButton);

            mCreatePanel.RegisterControlForGotoLocation();
            mAcquirePanel.RegisterControlForGotoLocation();
            mReleasePanel.RegisterControlForGotoLocation();
            mGetStatusPanel.RegisterControlForGotoLocation();
        }

        private void UpdateVisibleOperationPanel()
        {
            // Figure out which operation is selected
            SemaphoreOptions operation = GetOperation();

            // Hide all of the operation panels
            mAcquirePanel.Visible = false;
            mCreatePanel.Visible = false;
            mReleasePanel.Visible = false;
            mGetStatusPanel.Visible = false;

            // Show the operation panel corresponding to the operation
            switch (operation)
            {
                // Null or any other value falls through the switch, leaving all four panels hidden
                // after the reset above.
                case SemaphoreOptions.Create:
                    mCreatePanel.Visible = true;
                    break;
                case SemaphoreOptions.Acquire:
                    mAcquirePanel.Visible = true;
                    break;
                case SemaphoreOptions.Release:
                    mReleasePanel.Visible = true;
                    break;
                case SemaphoreOptions.GetStatus:
                    mGetStatusPanel.Visible = true;
                    break;
            }
        }

        private SemaphoreOptions GetOperation()
        {
            // A null value yields Null. A number is truncated, so 2.0 gives Release, while 5.0 is
            // undefined and also gives Null.
            object opValue = SelectedSteps.GetPropertyAccessor("Operation").Value;

            var opResult = SemaphoreOptions.Null;
            if (opValue != null)
            {
                int iValue = (int)(double)opValue;
                if (Enum.IsDefined(opResult.GetType(), iValue))
                {
                    opResult = (SemaphoreOptions)iValue;
                }
            }

            return opResult;
        }

        #region IHelpSupport Members
        
        public string HelpFilePath
        {
            get
            {
                return string.Empty;
            }
        }
        
        public int HelpID
        {
            get
            {
                return 9810;
            }
        }
        #endregion

        /// <summary>
        /// Reads Operation back from the steps through UpdateVisibleOperationPanel, so it depends
        /// on the specifier having written the new value first. It then refreshes only the panel
        /// being shown, and the three handlers below follow the same pattern.
        /// </summary>
        private void mCreateRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject editContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mCreatePanel.RefreshContents(editContext);
        }

        private void mAcquireRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject editContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mAcquirePanel.RefreshContents(editContext);
        }

        private void mReleaseRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject editContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mReleasePanel.RefreshContents(editContext);
        }

        private void mGetstatusRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject editContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mGetStatusPanel.RefreshContents(editContext);
        }

        /// <summary>
        /// Updates the history only if a commit happened since the last Leave, so tabbing through
        /// an editor leaves the list untouched. If MRUListSize were 3 and the list were [a,b,c],
        /// committing b gives [a,c], then [b,a,c]. Committing d instead finds no match, trims c,
        /// then gives [d,a,b].
        /// </summary>
        private void mSemaphoreNameExprEdit_Leave(object sender, EventArgs e)
        {
            if (mCommittedSemaphoreName == true)
            {
                TSExprTextBox control = (TSExprTextBox)sender;

                // Removing an existing entry first keeps each name in the list at most once and
                // moves a recommitted name to the front.
                if (mSemaphoreNameList.Contains(control.Text))
                {
                    mSemaphoreNameList.Remove(control.Text);
                }

                // Trims the oldest, last entry when the list is full, so the insertion below never
                // pushes the count past MRUListSize.
                if (mSemaphoreNameList.Count == MRUListSize)
                {
                    mSemaphoreNameList.RemoveAt(mSemaphoreNameList.Count - 1);
                }

                // An empty text is not stored, and only an insertion marks the drop-down items
                // stale.
                if (control.Text != "")
                {
                    mSemaphoreNameList.Insert(0, control.Text);
                    mIsComboBoxItemsValid = false;
                }

                // Clears the pending commit so the next Leave without a commit does nothing.
                mCommittedSemaphoreName = false;
            }

        }

        /// <summary>
        /// Rebuilds the items of all four editors, not just the sender, in list order so the most
        /// recent name appears first. After that, the flag skips further rebuilds until the next
        /// insertion.
        /// </summary>
        private void mSemaphoreNameExprEdit_DropDown(object sender, EventArgs e)
        {
            if (mIsComboBoxItemsValid == false)
            {
                mCreatePanel.SemaphoreNameExprEdit.ComboBoxItems.Clear();
                mAcquirePanel.SemaphoreNameExprEdit.ComboBoxItems.Clear();
                mReleasePanel.SemaphoreNameExprEdit.ComboBoxItems.Clear();
                mGetStatusPanel.SemaphoreNameExprEdit.ComboBoxItems.Clear();

                for (int i = 0; i < mSemaphoreNameList.Count; i++)
                {
                    mCreatePanel.SemaphoreNameExprEdit.ComboBoxItems.Insert(i, mSemaphoreNameList[i], "", null);
                    mAcquirePanel.SemaphoreNameExprEdit.ComboBoxItems.Insert(i, mSemaphoreNameList[i], "", null);
                    mReleasePanel.SemaphoreNameExprEdit.ComboBoxItems.Insert(i, mSemaphoreNameList[i], "", null);
                    mGetStatusPanel.SemaphoreNameExprEdit.ComboBoxItems.Insert(i, mSemaphoreNameList[i], "", null);
                }

                mIsComboBoxItemsValid = true;
            }
        }

        /// <summary>
        /// Only records that a commit happened; the name itself is read from the editor's Text when
        /// focus leaves.
        /// </summary>
        private void SemaphoreNameExprEdit_CommittedValue(object sender, EventArgs e)
        {
            mCommittedSemaphoreName = true;
        }

        private System.ComponentModel.IContainer components;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mGetstatusRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mCreateRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mReleaseRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mAcquireRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOperationLabel;
        /// <summary>
        /// Most-recent-first list of committed names shared by all four editors, holding at most
        /// MRUListSize entries after each update.
        /// </summary>
        private List<string> mSemaphoreNameList;
        /// <summary>
        /// Set by a commit in any name editor and cleared by the next Leave that processes it.
        /// </summary>
        private bool mCommittedSemaphoreName;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mTsGroupBox1;
        private SemaphoreCreateUserControl mCreatePanel;
        private SemaphoreAcquireUserControl mAcquirePanel;
        private SemaphoreReleaseUserControl mReleasePanel;
        private SemaphoreGetStatusUserControl mGetStatusPanel;
        /// <summary>
        /// False when the list may differ from the editors' combo items, which makes the next
        /// drop-down rebuild them.
        /// </summary>
        private bool mIsComboBoxItemsValid;
    }

    /// <summary>
    /// Tab descriptor that creates a new SemaphoreSettingsPanel on each CreatePanel call. Its
    /// TextExpr returns an expression calling ResStr with the SEMAPHORE_STEP_TYPE category that the
    /// panel also uses.
    /// </summary>
    internal class SemaphoreTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new SemaphoreSettingsPanel();
        }

        public override string IconName
        {
            get
            {
                return "ni_semaphore.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"SEMAPHORE_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;
using stdole;

using Win32Interop;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// This user control is designed to be displayed in the second tab of the step settings view when a
    /// Rendezvous step is selected by the user.
    /// </summary>
    public class RendezvousSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        private System.ComponentModel.IContainer components = null;
        private TSRadioButton mGetstatusRadioButton;
        private TSRadioButton mCreateRadioButton;
        private TSRadioButton mRendezvousRadioButton;
        private TSLabel mOperationLabel;
        private List<string> mRendezvousNameList;
        private bool mCommittedRendezvousName;
        private TSGroupBox mTsGroupBox1;
        private RendezvousCreateUserControl mCreatePanel;
        private RendezvousRendezvousUserControl mRendezvousPanel;
        private RendezvousGetStatusUserControl mGetStatusPanel;
        private bool mIsComboBoxItemsValid;

        public enum RendezvousOptions { Create = 0x00,
            Rendezvous,
            GetStatus,
            Null = -1,
        }

        /// <summary>
        /// Allows to query and set the Operation property value.
        /// </summary>
        private class RendezvousOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            RendezvousOptions mOperation;

            public RendezvousOperationPropertySpecifier(RendezvousOptions operation)
                : base("Operation")
            {
                mOperation = operation;
            }

            #region IPropertySpecifier Members

            /// <summary>
            /// Gets the property value for the specified step object.
            /// </summary>
            /// <param name="stepObject">The step object to get the property from. This should be a PropertyObject.</param>
            /// <returns>Returns whether the Operation property value matches the operation of this specifier.</returns>
            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;

                // The stored value is a double and is truncated toward zero before the enum cast,
                // so 1.7 reads as Rendezvous. A number that is not a member gives false for every
                // button.
                RendezvousOptions operation = (RendezvousOptions)(int)step.GetValNumber("Operation", 0);
                // The value bound to each radio button is a bool: whether the step's operation is
                // the one this button stands for.
                return (operation == mOperation);
            }

            /// <summary>
            /// Sets the property value for the specified step object.
            /// </summary>
            /// <param name="stepObject">The step object to set the property for. This should be a PropertyObject.</param>
            /// <param name="newValue">The new value to set the property to.</param>
            public void SetValue(object stepObject, object newValue)
            {
                // Each radio button has its own specifier, and a commit of false is only the side
                // effect of a sibling being chosen. Acting only on true means the step is written
                // once per operation change, by the button that was picked.
                bool isSelected = (bool)newValue;
                if (isSelected)
                {
                    PropertyObject step = stepObject as PropertyObject;

                    // Operation is stored as a number, so the enum is written as its underlying
                    // value: Create is 0, Rendezvous 1, GetStatus 2.
                    step.SetValNumber("Operation", 0, (double)mOperation);

                    if (RendezvousOptions.Rendezvous == mOperation)
                    {
                        // Waiting at the meeting point can time out, so this operation needs a
                        // Result.TimeoutOccurred flag on the step; Create and GetStatus never set
                        // it, so they remove it.
                        step.SetValBoolean("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_InsertIfMissing, false);
                    }
                    else if ((RendezvousOptions.Create == mOperation) || (RendezvousOptions.GetStatus == mOperation))
                    {
                        step.DeleteSubProperty("Result.TimeoutOccurred", (int)PropOption.PropOption_DoNothingIfMissing);
                    }

                    // The additional-results hints are set from the Operation value, so they are
                    // updated after Operation is written and after the result properties are added
                    // or removed.
                    WindowsFunction.SetRendezvousAdditionalResultsHintsForOperation((NationalInstruments.TestStand.Interop.API.Step)step);
                }
            }

            /// <summary>
            /// This property determines whether the displayed value can change after the Set Value is performed.
            /// Typically, this should be set to true for extension step type settings control because their settings
            /// panels can create additional first-level properties that are step type dependent.
            /// </summary>
            public override bool ChangesStructure
            {
                // Returning true tells the editor that setting this value can add or remove step
                // properties (Result.TimeoutOccurred), so the displayed value has to be read again
                // after a set.
                get { return true; }
            }

            /// <summary>
            /// Returns an object representing the state of the step property. This is used to undo changes
            /// to that property.
            /// </summary>
            /// <param name="stepObject">The step object to get the property state from. This should be a PropertyObject.</param>
            /// <returns>Returns a cloned version of the step PropertyObject.</returns>
            public object GetStateForUndo(Object stepObject)
            {
                // Undo stores a clone of the whole step, not just the Operation number, because
                // SetValue also changes the step's result properties and hints.
                return ClonePropertyObject(stepObject as PropertyObject);
            }

            /// <summary>
            /// Resets the step property to a state specified by a state object previously returned from
            /// calling GetStateForUndo(). This is used to undo changes the user made to the the property.
            /// </summary>
            /// <param name="stepObject">The step object to undo the changes for. This should be a PropertyObject.</param>
            /// <param name="stateObject">The state object to restore the step PropertyObject to.</param> 
            public void RestoreStateForUndo(Object stepObject, Object stateObject)
            {
                ReplacePropertyObject(stepObject as PropertyObject, stateObject as PropertyObject);
            }

            /// <summary>
            /// Returns the default value for the specified step object.
            /// </summary>
            /// <param name="stepObject">The step object get the default value from. This should be a PropertyObject.</param>
            /// <returns>Returns null indicating the property doesn't have a default value.</returns>
            public object GetDefaultValue(Object stepObject)
            {
                return null;
            }
            
            /// <summary>
            /// Returns whether the property is editable for the specified step.</summary>
            /// <param name="stepObject">The step object to query the editable state of.This should be a PropertyObject.</param>
            /// <returns>Returns "true" if the specified property is editable.</returns>
            public bool IsEditable(object stepObject)
            {
                return this.IsPropertyEditable(stepObject);
            }
            #endregion
        }

        public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            string mLookup;
            ITranslator mTranslator;
            Type mEnumType;
            double mDefaultVal;

            public ComboBoxPropertySpecifier(string lookup, ITranslator translator, Type enumType, double defaultVal)
                : base(lookup)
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
                // Values that are not members of the enum are shown as a translated placeholder,
                // not as raw numbers.
                if (Enum.IsDefined(mEnumType, (int)value))
                {
                    return value;
                }
                else
                {
                    return mTranslator.Translate("UNKNOWN_VALUE");
                }
            }

            public void SetValue(object stepObject, object newValue)
            {
                PropertyObject step = stepObject as PropertyObject;
                // Values outside the enum are ignored without any message, so the step keeps its
                // previous number.
                if (Enum.IsDefined(mEnumType, (int)((double)newValue)))
                {
                    step.SetValNumber(mLookup, 0, (double)newValue);
                }
            }

            /// <summary>
            /// Returns an object representing the state of the step property. This is used to undo changes
            /// to that property. The type of the property is typically double for these specifiers but it can 
            /// be whatever the specifier needs.
            /// </summary>
            /// <param name="stepObject">The step object to get the property state from. This should be a PropertyObject.</param> 
            /// <returns>Returns a value representing the state of the step property.</returns>
            public object GetStateForUndo(Object stepObject)
            {
                return (stepObject as PropertyObject).GetValNumber(mLookup, 0);
            }

            /// <summary>
            /// Resets the step property to a state specified by a state object previously returned from
            /// calling GetStateForUndo(). This is used to undo changes the user made to the the property. The
            /// type of the property is typically double for these specifiers but it can be whatever the specifier
            /// needs.
            /// </summary>
            /// <param name="stepObject">The step object to undo the changes for. This should be a PropertyObject.</param>
            /// <param name="stateObject">The state object to restore the step property to.</param>
            public void RestoreStateForUndo(Object stepObject, Object stateObject)
            {
                (stepObject as PropertyObject).SetValNumber(mLookup, 0, (double)stateObject);
            }

            /// <summary>
            /// Returns the default value for the specified step object.
            /// </summary>
            /// <param name="stepObject">The step object get the default value from. This should be a PropertyObject.</param>
            /// <returns>Returns the default value.</returns>
            public object GetDefaultValue(Object stepObject)
            {
                return mDefaultVal;
            }

            /// <summary>
            /// Returns whether the property is editable for the specified step.</summary>
            /// <param name="stepObject">The step object to query. This should be a PropertyObject.</param>
            /// <returns>Returns "true" if the specified property is editable.</returns>
            public bool IsEditable(Object stepObject)
            {
                return this.IsPropertyEditable(stepObject);
            }

            #endregion
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RendezvousSettingsPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.mGetstatusRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mCreateRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mRendezvousRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mRendezvousPanel = new RendezvousRendezvousUserControl();
            this.mCreatePanel = new RendezvousCreateUserControl();
            this.mGetStatusPanel = new RendezvousGetStatusUserControl();
            this.SuspendLayout();
            // 
            // mGetstatusRadioButton
            // 
            this.mGetstatusRadioButton.AutoSize = true;
            this.mGetstatusRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetstatusRadioButton.HighlightNonDefaultValues = false;
            this.mGetstatusRadioButton.Location = new System.Drawing.Point(15, 112);
            this.mGetstatusRadioButton.Name = "mGetstatusRadioButton";
            this.mGetstatusRadioButton.Size = new System.Drawing.Size(96, 17);
            this.mGetstatusRadioButton.TabIndex = 3;
            this.mGetstatusRadioButton.Text = "GET_STATUS";
            this.mGetstatusRadioButton.UseVisualStyleBackColor = true;
            this.mGetstatusRadioButton.CommittedValue += new System.EventHandler(this.mGetstatusRadioButton_CommittedValue);
            // 
            // mCreateRadioButton
            // 
            this.mCreateRadioButton.AutoSize = true;
            this.mCreateRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mCreateRadioButton.HighlightNonDefaultValues = false;
            this.mCreateRadioButton.Location = new System.Drawing.Point(15, 49);
            this.mCreateRadioButton.Name = "mCreateRadioButton";
            this.mCreateRadioButton.Size = new System.Drawing.Size(68, 17);
            this.mCreateRadioButton.TabIndex = 1;
            this.mCreateRadioButton.Text = "CREATE";
            this.mCreateRadioButton.UseVisualStyleBackColor = true;
            this.mCreateRadioButton.CommittedValue += new System.EventHandler(this.mCreateRadioButton_CommittedValue);
            // 
            // mRendezvousRadioButton
            // 
            this.mRendezvousRadioButton.AutoSize = true;
            this.mRendezvousRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mRendezvousRadioButton.HighlightNonDefaultValues = false;
            this.mRendezvousRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mRendezvousRadioButton.Name = "mRendezvousRadioButton";
            this.mRendezvousRadioButton.Size = new System.Drawing.Size(48, 17);
            this.mRendezvousRadioButton.TabIndex = 2;
            this.mRendezvousRadioButton.Text = "REN";
            this.mRendezvousRadioButton.UseVisualStyleBackColor = true;
            this.mRendezvousRadioButton.CommittedValue += new System.EventHandler(this.mRenRadioButton_CommittedValue);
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
            this.mTsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
            this.mTsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.mTsGroupBox1.Name = "mTsGroupBox1";
            this.mTsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.mTsGroupBox1.TabIndex = 12;
            this.mTsGroupBox1.TabStop = false;
            // 
            // mRendezvousPanel
            // 
            this.mRendezvousPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.mRendezvousPanel.AutoScroll = true;
            this.mRendezvousPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mRendezvousPanel.Location = new System.Drawing.Point(145, 0);
            this.mRendezvousPanel.Name = "mRendezvousPanel";
            this.mRendezvousPanel.Size = new System.Drawing.Size(607, 230);
            this.mRendezvousPanel.TabIndex = 14;
            // 
            // mCreatePanel
            // 
            this.mCreatePanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.mCreatePanel.AutoScroll = true;
            this.mCreatePanel.Location = new System.Drawing.Point(145, 0);
            this.mCreatePanel.Name = "mCreatePanel";
            this.mCreatePanel.Size = new System.Drawing.Size(607, 230);
            this.mCreatePanel.TabIndex = 13;
            // 
            // mGetStatusPanel
            // 
            this.mGetStatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.mGetStatusPanel.AutoScroll = true;
            this.mGetStatusPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mGetStatusPanel.Location = new System.Drawing.Point(145, 0);
            this.mGetStatusPanel.Name = "mGetStatusPanel";
            this.mGetStatusPanel.Size = new System.Drawing.Size(607, 230);
            this.mGetStatusPanel.TabIndex = 15;
            // 
            // RendezvousSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mTsGroupBox1);
            this.Controls.Add(this.mGetstatusRadioButton);
            this.Controls.Add(this.mCreateRadioButton);
            this.Controls.Add(this.mRendezvousRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mCreatePanel);
            this.Controls.Add(this.mGetStatusPanel);
            this.Controls.Add(this.mRendezvousPanel);
            this.Name = "RendezvousSettingsPanel";
            this.ResourceStringCategory = "REN_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Initialize this view's controls and child controls with explicit bindings to the currently selected
        /// steps. For each control that binds directly to a step property, you can call the Initialize() method
        /// of the corresponding TSPropertyBinder object from this method.
        /// </summary>
        protected override void Initialize()
        {
            // Must call the base class member of this method
            base.Initialize();

            // The sync-steps library is loaded before the sub-panels are initialized and the radio
            // buttons are bound.
            MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

            mCreatePanel.Initialize(this);
            mRendezvousPanel.Initialize(this);
            mGetStatusPanel.Initialize(this);

            mCreateRadioButton.PropertySpecifier = new RendezvousOperationPropertySpecifier(RendezvousOptions.Create);
            mRendezvousRadioButton.PropertySpecifier = new RendezvousOperationPropertySpecifier(RendezvousOptions.Rendezvous);
            mGetstatusRadioButton.PropertySpecifier = new RendezvousOperationPropertySpecifier(RendezvousOptions.GetStatus);

            // All three name fields share one recent-names list and one pending-commit flag, so a
            // name entered in any operation is offered in every drop-down.
            mCreatePanel.RenNameExprEdit.Leave += mRenNameExprEdit_Leave;
            mRendezvousPanel.RenNameExprEdit.Leave += mRenNameExprEdit_Leave;
            mGetStatusPanel.RenNameExprEdit.Leave += mRenNameExprEdit_Leave;

            mGetStatusPanel.RenNameExprEdit.DropDown += mRenNameExprEdit_DropDown;
            mCreatePanel.RenNameExprEdit.DropDown += mRenNameExprEdit_DropDown;
            mRendezvousPanel.RenNameExprEdit.DropDown += mRenNameExprEdit_DropDown;

            mCreatePanel.RenNameExprEdit.CommittedValue += RenNameExprEdit_CommittedValue;
            mRendezvousPanel.RenNameExprEdit.CommittedValue += RenNameExprEdit_CommittedValue;
            mGetStatusPanel.RenNameExprEdit.CommittedValue += RenNameExprEdit_CommittedValue;

            // The capacity is only a starting size. mRenNameExprEdit_Leave is what holds the list
            // at MRUListSize or fewer entries.
            mRendezvousNameList = new List<string>(MRUListSize);
            // Starting as invalid makes the first drop-down clear the combo items and rebuild them
            // from the list.
            mIsComboBoxItemsValid = false;
            mCommittedRendezvousName = false;
        }

        /// <summary>
        /// Called to refresh the screen's contents when the screen is first shown and when the current selection
        /// changes. Refreshes the operation panels and radio buttons and shows the panel of the current operation.
        /// </summary>
        /// <param name="refreshReason">Specifies the reason for the refresh.</param>
        protected override void RefreshContents(RefreshReasons refreshReason)
        {
            PropertyObject wEditContext = SelectedSteps.EditManager.EditContext as PropertyObject;

            mCreatePanel.RefreshContents(wEditContext);
            mRendezvousPanel.RefreshContents(wEditContext);
            mGetStatusPanel.RefreshContents(wEditContext);

            // The radio buttons are refreshed before UpdateVisibleOperationPanel, so the buttons
            // and the visible panel both follow the same Operation value.
            mCreateRadioButton.RefreshControlValue();
            mGetstatusRadioButton.RefreshControlValue();
            mRendezvousRadioButton.RefreshControlValue();

            UpdateVisibleOperationPanel();
        }

        /// <summary>
        /// Registers the controls of this panel and its operation panels so that TestStand can navigate
        /// to the control bound to a specific step property.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            // Only the Create button is registered. All three buttons are bound to the same
            // Operation property, so one control is enough to go to it.
            base.RegisterControlForGotoLocation(mCreateRadioButton);

            mCreatePanel.RegisterControlForGotoLocation();
            mRendezvousPanel.RegisterControlForGotoLocation();
            mGetStatusPanel.RegisterControlForGotoLocation();
        }

        /// <summary>
        /// Controls which internal panel is visible to the user based on the Operation property value.
        /// </summary>
        private void UpdateVisibleOperationPanel()
        {
            // When Operation is missing, not a number the enum defines, or not the same for all
            // selected steps (so the accessor yields null), GetOperation returns Null. Every panel
            // then stays hidden.
            RendezvousOptions operation = GetOperation();

            mCreatePanel.Visible = false;
            mRendezvousPanel.Visible = false;
            mGetStatusPanel.Visible = false;

            switch(operation)
            {
                case RendezvousOptions.Create:
                    {
                        mCreatePanel.Visible = true;
                        break;
                    }
                case RendezvousOptions.Rendezvous:
                    {
                        mRendezvousPanel.Visible = true;
                        break;
                    }
                case RendezvousOptions.GetStatus:
                    {
                        mGetStatusPanel.Visible = true;
                        break;
                    }
            }   
        }

        /// <summary>
        /// Retrieves the current Operation property value.
        /// </summary>
        /// <returns>Returns the current Operation property value.</returns>
        private RendezvousOptions GetOperation()
        {
            // With several steps selected, this is the shared value of the selection. It is
            // assumed to be a boxed double whenever it is not null.
            object operationObject = SelectedSteps.GetPropertyAccessor("Operation").Value;
            RendezvousOptions operation = RendezvousOptions.Null;
            if (operationObject != null)
            {
                // The double is truncated before the membership check, matching
                // RendezvousOperationPropertySpecifier.GetValue.
                int operationValue = (int)(double)operationObject;
                if (Enum.IsDefined(operation.GetType(), operationValue))
                {
                    operation = (RendezvousOptions)operationValue;
                }
            }

            return operation;
        }


        /// <summary>
        /// Returns the help file path. An empty string is returned.
        /// </summary>
        public string HelpFilePath
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The HelpID of the step type settings panel is the help topic ID of this tab.
        /// </summary>
        public int HelpID
        {
            // A fixed topic ID for this tab. HelpFilePath is empty, so only this ID is supplied
            // for help.
            get { return 9809; }
        }

        private void mCreateRadioButton_CommittedValue(object sender, EventArgs e)
        {
            // Only the panel that was just chosen is refreshed. It may still show values from
            // before the change to Operation, which can also have changed the step's result
            // properties.
            UpdateVisibleOperationPanel();

            PropertyObject wEditContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mCreatePanel.RefreshContents(wEditContext);
        }

        private void mRenRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationPanel();

            PropertyObject wEditContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mRendezvousPanel.RefreshContents(wEditContext);
        }

        private void mGetstatusRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationPanel();

            PropertyObject wEditContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            mGetStatusPanel.RefreshContents(wEditContext);
        }

        private void mRenNameExprEdit_Leave(object sender, System.EventArgs e)
        {
            // Updating the list only after a committed value keeps names that were typed and then
            // abandoned out of it. The flag is cleared here, so each commit adds at most one
            // entry.
            if (mCommittedRendezvousName)
            {
                TSExprTextBox nameExprEdit = (TSExprTextBox)sender;
                // An existing copy of the name is removed first, so that reusing a name moves it
                // to the top instead of storing it twice.
                if (mRendezvousNameList.Contains(nameExprEdit.Text))
                {
                    mRendezvousNameList.Remove(nameExprEdit.Text);
                }
                // When the list is full, the oldest entry, at the end, is dropped. This happens
                // before the empty-text check, so an empty commit on a full list still drops one
                // entry.
                if (mRendezvousNameList.Count == MRUListSize)
                {
                    mRendezvousNameList.RemoveAt(mRendezvousNameList.Count - 1);
                }

                // Empty names are never listed. The combo items are marked stale only when the
                // list really gains an entry.
                if (nameExprEdit.Text != "")
                {
                    mRendezvousNameList.Insert(0, nameExprEdit.Text);
                    mIsComboBoxItemsValid = false;
                }
                mCommittedRendezvousName = false;
            }
        }

        private void mRenNameExprEdit_DropDown(System.Object sender, System.EventArgs e)
        {
            // All three combo boxes are rebuilt together, because the list is shared. This keeps
            // them the same whichever drop-down is opened first.
            if (!mIsComboBoxItemsValid)
            {
                mCreatePanel.RenNameExprEdit.ComboBoxItems.Clear();
                mRendezvousPanel.RenNameExprEdit.ComboBoxItems.Clear();
                mGetStatusPanel.RenNameExprEdit.ComboBoxItems.Clear();
                for (var i = 0; (i < mRendezvousNameList.Count); i++)
                {
                    mCreatePanel.RenNameExprEdit.ComboBoxItems.Insert(i, mRendezvousNameList[i], "", null);
                    mRendezvousPanel.RenNameExprEdit.ComboBoxItems.Insert(i, mRendezvousNameList[i], "", null);
                    mGetStatusPanel.RenNameExprEdit.ComboBoxItems.Insert(i, mRendezvousNameList[i], "", null);
                }
                mIsComboBoxItemsValid = true;
            }
        }

        private void RenNameExprEdit_CommittedValue(object sender, System.EventArgs e)
        {
            // A commit does not change the list at once. The name is added to the list when the
            // field loses focus.
            mCommittedRendezvousName = true;
        }
    }

    /// <summary>
    /// Defines a tab for a RendezvousSettingsPanel.
    /// </summary>
    class RendezvousTabInfo : StepTypeEditPanelTabInfo
    {
        /// <summary>
        /// Creates an RendezvousSettingsPanel.
        /// </summary>
        /// <returns>Returns the newly created RendezvousSettingsPanel.</returns>
        public override StepSettingsPanel CreatePanel()
        {
            return new RendezvousSettingsPanel();
        }

        /// <summary>
        /// Defines the icon of the tab.
        /// </summary>
        public override string IconName
        {
            get
            {
                return "ni_rendezvous.ico";
            }
        }

        /// <summary>
        /// Defines the text of the tab.
        /// </summary>
        public override string TextExpr
        {
            get
            {
                // The tab text is a TestStand expression that is evaluated later, so the label is
                // looked up in the REN_STEP_TYPE resource category in the current language.
                return "ResStr(\"REN_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
    }
}

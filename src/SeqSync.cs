using System;
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using Win32Interop;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Tab descriptor for the batch sync step. It supplies the settings panel, icon and a
    /// resource-string expression for the tab text.
    /// </summary>
    class BatchSyncTabInfo : StepTypeEditPanelTabInfo
    {
        #region StepTypeEditPanelTabInfo Overrides

        public override StepSettingsPanel CreatePanel()
        {
            return new BatchSyncSettingsPanel();
        }

        public override string IconName
        {
            get
            {
                return "ni_batchsync.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                // This is an expression evaluated for the tab caption, not literal text, so the
                // escaped quotes must stay.
                return "ResStr(\"BATCH_SYNC_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }

        #endregion
    }

    #region Step Type Properties

    public partial class BatchSyncSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        #region Types

        public enum BatchSyncOptions
        {
            Enter,
            Exit,
            ExitAll,
            /// <summary>
            /// Null (-1) marks an unreadable or undefined Operation value; the step property never
            /// stores it.
            /// </summary>
            Null = -1
        }

        #endregion

        #region Data Members

        private bool mCommittedSectName = false;

        #endregion

        #region ComboBoxPropertySpecifier for Enum type definitions with translated values

        /// <summary>
        /// Property specifier for a numeric step property that must hold a member of the given enum
        /// type.
        /// </summary>
        public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            #region Member variables/Constructors

            private string mLookup;
            private ITranslator mTranslator;
            private Type mEnumType;
            private double mDefaultVal;

            #endregion

            #region Constructor(s)

            public ComboBoxPropertySpecifier
                (string lookup,
                ITranslator translator,
                Type enumType,
                double defaultVal)

                : base(lookup)
            {
                this.mLookup = lookup;
                this.mTranslator = translator;
                this.mEnumType = enumType;
                this.mDefaultVal = defaultVal;
            }
            #endregion

            #region IPropertySpecifier Members

            // Retrieve the value of the property for this step.
            public object GetValue(object stepObject)
            {
                // The stored number is truncated to int before the enum check, so 1.7 counts as
                // member 1 but is returned unchanged as 1.7.
                PropertyObject step = stepObject as PropertyObject;
                double varNum = step.GetValNumber(mLookup, 0);
                if (Enum.IsDefined(mEnumType, (int)varNum))
                {
                    return varNum;
                }
                else
                {
                    // Out-of-range values come back as translated text rather than a number, so
                    // callers must handle a string result as well as a double.
                    return mTranslator.Translate("UNKNOWN_VALUE");
                }
            }


            // Set the value of the property for this step.
            public void SetValue(object stepObject, object newValue)
            {
                PropertyObject step = stepObject as PropertyObject;
                // A value that is not a defined member of the enum is silently ignored, leaving
                // the step unchanged.
                double val = (double)newValue;
                if (Enum.IsDefined(mEnumType, (int)val))
                {
                    step.SetValNumber(mLookup, 0, val);
                }
            }


            // Here's where you retrieve/restore state for the step settings manager's edit mode undo manager.
            public object GetStateForUndo(object stepObject)
            {
                // The undo state is the raw stored number, so an out-of-range value is restored
                // as it was.
                PropertyObject step = stepObject as PropertyObject;
                return step.GetValNumber(mLookup, 0);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                step.SetValNumber(mLookup, 0, (double)stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                return mDefaultVal;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }
            #endregion
        } 

        #endregion

        #region BatchSyncOperationPropertySpecifier
        /// <summary>
        /// Binds one radio button to the step's numeric Operation property. Each button gets its
        /// own instance holding the option it stands for.
        /// </summary>
        private class BatchSyncOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            #region Variables

            private BatchSyncOptions mOperation;

            #endregion

            #region Constructors

            /// <summary>
            /// Constructor for Synchronize Step operation property specifier for setting up
            /// RadioButton property specifier.
            /// </summary>
            /// <param name="operation">operation the radio button represents</param>
            public BatchSyncOperationPropertySpecifier(BatchSyncOptions operation)
                : base("Operation")
            {
                mOperation = operation;
            }

            #endregion

            #region IPropertySpecifier Members

            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                // The double is truncated to int before the cast, so the comparison is made on
                // whole values; an undefined number matches no radio button.
                BatchSyncOptions theValue = (BatchSyncOptions)(int)step.GetValNumber("Operation", 0);
                return (theValue == this.mOperation);
            }

            public void SetValue(object stepObject, object newValue)
            {
                bool newRadioValue = (bool)newValue;

                // Only the button being checked writes the step. The button being cleared gets
                // false and does nothing, so the operation is written once per change.
                if (newRadioValue)
                {
                    PropertyObject step = stepObject as PropertyObject;
                    step.SetValNumber("Operation", 0, (double)mOperation);

                    // Refresh named Results based upon operation selected
                    WindowsFunction.SetBatchSyncAdditionalResultsHintsForOperation(step as Step);
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                return this.GetPropertyObjectValues(stepObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                this.SetPropertyObjectValues(stepObject, stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                // A null default means this radio button has no reset value.
                return null; // control will never be reset
            }

            public bool IsEditable(object stepObject)
            {
                return this.IsPropertyEditable(stepObject);
            }

            #endregion
        }
	    #endregion
    }
    #endregion

    #region Edit/View Controls
    /// <summary>
    /// User control settings panel to edit/view/set batch sync step type.
    /// This user control determines which operation panel to display, either
    /// enter or exit.
    /// </summary>
    public partial class BatchSyncSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        #region Constructor/Destructor

        public BatchSyncSettingsPanel() : base()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Frees designer components only on explicit disposal, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Method(s)

        #region Initialize

        /// <summary>
        /// Overide Intialize event
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The sync steps library is loaded before the sub-panels are initialized, since they
            // may rely on it.
            MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(this.Engine);
            this.mEnterPanel.Initialize(this);
            this.mExitPanel.Initialize(this);

            // Radio button settings
            this.mEnterRadioButton.PropertySpecifier = new BatchSyncOperationPropertySpecifier(BatchSyncOptions.Enter);
            this.mExitRadioButton.PropertySpecifier = new BatchSyncOperationPropertySpecifier(BatchSyncOptions.Exit);
            // Both sub-panels share the same handlers, list and flags, so one MRU list serves
            // enter and exit.
            this.mEnterPanel.SectNameExprEdit.Leave += new EventHandler(mSectNameExprEdit_Leave);
            this.mExitPanel.SectNameExprEdit.Leave += new EventHandler(mSectNameExprEdit_Leave);
            this.mEnterPanel.SectNameExprEdit.DropDown += new EventHandler(mSectNameExprEdit_DropDown);
            this.mExitPanel.SectNameExprEdit.DropDown += new EventHandler(mSectNameExprEdit_DropDown);
            this.mEnterPanel.SectNameExprEdit.CommittedValue += new EventHandler(SectNameExprEdit_CommittedValue);
            this.mExitPanel.SectNameExprEdit.CommittedValue += new EventHandler(SectNameExprEdit_CommittedValue);

            // Initialize starts a fresh, empty list each time. Clearing the valid flag makes the
            // first drop-down rebuild the combo items from it.
            this.mSectNameList = new List<string>(this.MRUListSize);
            this.mIsComboBoxItemsValid = false;
            this.mCommittedSectName = false;
        }

        #endregion

        #region RefreshContents

        /// <summary>
        /// Overide RefreshContents which is overriden to refresh the EditSubpanel contents.
        /// </summary>
        /// <param name="refreshReason">reason for the refresh</param>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            PropertyObject editContext = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mEnterPanel.RefreshContents(editContext);
            this.mExitPanel.RefreshContents(editContext);

            // Radio button(s) refresh
            mEnterRadioButton.RefreshControlValue();
            mExitRadioButton.RefreshControlValue();

            // Show or hide operation dependent radio buttons and panels.
            this.UpdateVisibleOperationPanel();
        }

        #endregion

        #region RegisterForGotoLocation

        /// <summary>
        /// Override RegisterForGotoLocation which is overriden to allow step expression editors to 
        /// work with the Find/Goto location feature.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            // Register the user controls to be used by the Find/Goto location feature
            RegisterControlForGotoLocation(mEnterRadioButton);
            this.mEnterPanel.RegisterControlForGotoLocation();
            this.mExitPanel.RegisterControlForGotoLocation();
        }


        #endregion

        #region UpdateVisibleOperationPanel

        /// <summary>
        /// Show and refresh updates the visible operation panel
        /// </summary>
        private void UpdateVisibleOperationPanel()
        {
            BatchSyncOptions opType = GetOperation();
            // Both panels are hidden first so that only one, or neither, is visible. ExitAll and
            // undefined values fall to the default case and leave both hidden.
            this.mEnterPanel.Visible = false;
            this.mExitPanel.Visible = false;
            switch (opType)
            {
                case BatchSyncOptions.Enter:
                    this.mEnterPanel.Visible = true;
                    break;
                case BatchSyncOptions.Exit:
                    this.mExitPanel.Visible = true;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region GetOperation

        /// <summary>
        /// gets the operation to perform when called.
        /// </summary>
        /// <returns>operation to perform</returns>
        private BatchSyncOptions GetOperation()
        {
            // Note: Assumes only one of the radio buttons is checked.
            object operation = SelectedSteps.GetPropertyAccessor("Operation").Value;
            BatchSyncOptions opType = BatchSyncOptions.Null;
            if (operation != null)
            {
                // The double is truncated to int and checked against the enum. Any undefined
                // number gives Null, which hides both sub-panels.
                int value = (int)((double)operation);
                if (Enum.IsDefined(opType.GetType(), value))
                {
                    opType = (BatchSyncOptions)value;
                }
            }

            return opType;
        }

        #endregion

        #endregion

        #region Properties

        #region HelpFilePath

        public string HelpFilePath
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region HelpID

        public int HelpID
        {
            get
            {
                return 9806;
            }
        }

        #endregion

        #endregion

        #region Events

        #region Radio Button Events

        /// <summary>
        /// Worker function for the Enter radio button.
        /// </summary>
        /// <param name="sender">object sending the commit event</param>
        /// <param name="e">eventargs</param>
        private void mEnterRadioButton_CommittedValue(object sender, EventArgs e)
        {
            // Change the panel visibility state
            UpdateVisibleOperationPanel();
            PropertyObject editContext = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            // refresh enter panel
            this.mEnterPanel.RefreshContents(editContext);
        }

        /// <summary>
        /// Worker function for the Exit radio button.
        /// </summary>
        /// <param name="sender">object sending the commit event</param>
        /// <param name="e">eventargs</param>
        private void mExitRadioButton_CommittedValue(object sender, EventArgs e)
        {
            // Change the panel visibility state
            UpdateVisibleOperationPanel();
            PropertyObject editContext = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            // refresh exit panel
            this.mExitPanel.RefreshContents(editContext);
        }

        #endregion

        #region ComboBoxItems

        /// <summary>
        /// Event hits when sect name edit box loses focus. Add current text to the mru list. When user
        /// picks an item from the mru list, the edit box would still be in focus and the combo box
        /// would have new items inserted into it. Therefore, we need to inform the MRU list update
        /// that edit is no longer in focus.
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event args</param>
        private void mSectNameExprEdit_Leave(object sender, EventArgs e)
        {
            // Only a leave that follows a committed section name updates the list, so tabbing
            // through the field without editing leaves the list order unchanged.
            if (this.mCommittedSectName)
            {
                TSExprTextBox textBox = (TSExprTextBox)sender;
                // A name already in the list is removed first so it moves to the front rather than
                // showing twice; the list never holds duplicates.
                if (this.mSectNameList.Contains(textBox.Text))
                {
                    this.mSectNameList.Remove(textBox.Text);
                }

                // Trims the oldest entry (the last one) once the list is full, so Count never
                // exceeds MRUListSize after the insert below. The trim happens even when the text
                // is empty and nothing is inserted.
                if (this.mSectNameList.Count == this.MRUListSize)
                {
                    this.mSectNameList.RemoveAt(this.mSectNameList.Count - 1);
                }
                // Empty text is never added to the list, and the drop-down items are only marked
                // stale when the list actually gains an entry.
                if (textBox.Text != "")
                {
                    this.mSectNameList.Insert(0, textBox.Text);
                    this.mIsComboBoxItemsValid = false;
                }

                // Clears the flag so the next leave without a new commit does nothing.
                this.mCommittedSectName = false;
            }
        }

        /// <summary>
        /// Event invoked when combo box is in drop down mode.  Populate the list with items in
        /// mSectNameList. Only perform this operation when a call to Refresh or Leave event doesn't
        /// invalidate the items in the list.
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        private void mSectNameExprEdit_DropDown(object sender, EventArgs e)
        {
            // The items are rebuilt only when the list has changed since the last drop-down. Both
            // the enter and exit editors are refilled together, so they always show the same list
            // whichever one was opened.
            if (!this.mIsComboBoxItemsValid)
            {
                this.mEnterPanel.SectNameExprEdit.ComboBoxItems.Clear();
                this.mExitPanel.SectNameExprEdit.ComboBoxItems.Clear();
                // Items keep the list order, so the most recently committed name appears first.
                for (int i = 0; i < this.mSectNameList.Count; ++i)
                {
                    this.mEnterPanel.SectNameExprEdit.ComboBoxItems.Insert(i, this.mSectNameList[i], "", null);
                    this.mExitPanel.SectNameExprEdit.ComboBoxItems.Insert(i, this.mSectNameList[i], "", null);
                }
                this.mIsComboBoxItemsValid = true;
            }
        }

        /// <summary>
        /// Set committed value to true when user commits the value for section name.
        /// </summary>
        /// <param name="sender">section name expression edit sending the event</param>
        /// <param name="e">eventArgs</param>
        private void SectNameExprEdit_CommittedValue(object sender, EventArgs e)
        {
            // This only marks that a commit happened. The name itself is read from the text box
            // when focus leaves, once any item picked from the drop-down has settled into the edit
            // box.
            this.mCommittedSectName= true;
        }

        #endregion

        #endregion

        #region Panel Member Variables

        private List<string> mSectNameList;
        private bool mIsComboBoxItemsValid;

        #endregion
    }
    #endregion
}

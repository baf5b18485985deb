/*
 * Lets the user choose which of four operations (Create, Lock, Unlock, GetStatus) the selected
 * steps perform, and shows only the sub-panel for that operation. Each of the four radio buttons
 * is bound, through its own LockOperationPropertySpecifier, to the step's numeric "Operation"
 * property. Initialize must run first: it wires up the sub-panels, the specifiers and the
 * lock-name combobox handlers. RefreshContents then reloads the sub-panels and the radio buttons
 * and recomputes which panel is visible. Lock names committed in any sub-panel go into one shared
 * most-recently-used list that fills all four dropdowns. LockTabInfo creates this panel for the
 * step type's tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using Win32Interop;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public partial class LockSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        public LockSettingsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The four sub-panels are built and laid out in InitializeComponent, all in the same
        /// place, and UpdateVisibleOperationPanel keeps at most one of them visible.
        /// </summary>
        private LockCreateUserControl mCreatePanel;
        private LockLockUserControl mLockPanel;
        private LockUnlockUserControl mUnlockPanel;
        private LockGetStatusUserControl mGetStatusPanel;
        /// <summary>
        /// Holds lock names newest first, capped at MRUListSize, and is shared by the comboboxes of
        /// all four sub-panels.
        /// </summary>
        private System.Collections.Generic.List<string> mLockNameList;
        /// <summary>
        /// Set by CommittedValue on any lock-name edit and cleared by Leave, so only committed text
        /// enters the list, not text that was merely typed and abandoned.
        /// </summary>
        private bool mCommittedLockName;


        /// <summary>
        /// False whenever mLockNameList has changed since the comboboxes were last filled; the next
        /// DropDown refills them and sets it back to true.
        /// </summary>
        private bool mIsComboBoxItemsValid;

        //======================//
        // StepSettingsPanel
        //
        protected override void Initialize()
        {
            base.Initialize();

            MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

            // Initialize panels
            mCreatePanel.Initialize(this);
            mLockPanel.Initialize(this);
            mUnlockPanel.Initialize(this);
            mGetStatusPanel.Initialize(this);

            // Attach property specifiers
            mCreateRadioButton.PropertySpecifier = new LockOperationPropertySpecifier(LockOptions.Create);
            // All four specifiers share the "Operation" property: a button reads as checked only
            // when the stored value equals its own operation.
            mLockRadioButton.PropertySpecifier = new LockOperationPropertySpecifier(LockOptions.Lock);
            mUnlockRadioButton.PropertySpecifier = new LockOperationPropertySpecifier(LockOptions.Unlock);
            mGetstatusRadioButton.PropertySpecifier = new LockOperationPropertySpecifier(LockOptions.GetStatus);

            // Handle the LockNames comboboxes.
            mLockPanel.LockNameExprEdit.Leave += mLockNameExprEdit_Leave;
            mCreatePanel.LockNameExprEdit.Leave += mLockNameExprEdit_Leave;
            mUnlockPanel.LockNameExprEdit.Leave += mLockNameExprEdit_Leave;
            mGetStatusPanel.LockNameExprEdit.Leave += mLockNameExprEdit_Leave;
            mGetStatusPanel.LockNameExprEdit.DropDown += mLockNameExprEdit_DropDown;
            mCreatePanel.LockNameExprEdit.DropDown += mLockNameExprEdit_DropDown;
            mLockPanel.LockNameExprEdit.DropDown += mLockNameExprEdit_DropDown;
            mUnlockPanel.LockNameExprEdit.DropDown += mLockNameExprEdit_DropDown;
            mCreatePanel.LockNameExprEdit.CommittedValue += LockNameExprEdit_CommittedValue;
            mLockPanel.LockNameExprEdit.CommittedValue += LockNameExprEdit_CommittedValue;
            mUnlockPanel.LockNameExprEdit.CommittedValue += LockNameExprEdit_CommittedValue;
            mGetStatusPanel.LockNameExprEdit.CommittedValue += LockNameExprEdit_CommittedValue;
            // Starts empty, so the first dropdown just clears the items and inserts nothing.
            mLockNameList = new List<string>(base.MRUListSize);
            mIsComboBoxItemsValid = false;
            mCommittedLockName = false;
        }

        protected override void RefreshContents(RefreshReasons refreshReason)
        {
            // The cast yields null if the edit context is not a PropertyObject, and that null is
            // passed on to the sub-panels unchanged.
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;

            mCreatePanel.RefreshContents(context);
            mLockPanel.RefreshContents(context);
            mUnlockPanel.RefreshContents(context);
            mGetStatusPanel.RefreshContents(context);

            // The radio buttons are refreshed after the sub-panels, and visibility is decided last
            // from the stored operation value.
            mCreateRadioButton.RefreshControlValue();
            mGetstatusRadioButton.RefreshControlValue();
            mLockRadioButton.RefreshControlValue();
            mUnlockRadioButton.RefreshControlValue();

            UpdateVisibleOperationPanel();
        }

        protected override void RegisterForGotoLocation()
        {
            RegisterControlForGotoLocation(mCreateRadioButton);
            mCreatePanel.RegisterControlForGotoLocation();
            mLockPanel.RegisterControlForGotoLocation();
            mUnlockPanel.RegisterControlForGotoLocation();
            mGetStatusPanel.RegisterControlForGotoLocation();
        }

        private void UpdateVisibleOperationPanel()
        {
            LockOptions operation = this.GetOperation();

            // Hiding every panel first means an undefined or Null operation leaves all four
            // hidden.
            mLockPanel.Visible = false;
            mCreatePanel.Visible = false;
            mUnlockPanel.Visible = false;
            mGetStatusPanel.Visible = false;
            switch (operation)
            {
                case LockOptions.Create:
                    mCreatePanel.Visible = true;
                    break;
                case LockOptions.Lock:
                    mLockPanel.Visible = true;
                    break;
                case LockOptions.Unlock:
                    mUnlockPanel.Visible = true;
                    break;
                case LockOptions.GetStatus:
                    mGetStatusPanel.Visible = true;
                    break;
            }
        }

        private LockOptions GetOperation()
        {
            object propValue = this.SelectedSteps.GetPropertyAccessor("Operation").Value;

            LockOptions operation = LockOptions.Null;
            if (propValue != null)
            {
                // The property holds a double, which is truncated here; for example 2.0 becomes 2,
                // which is Unlock, while 7.0 is not defined and stays Null, hiding every panel.
                int operationIndex = (int)((double)propValue);
                if (Enum.IsDefined(operation.GetType(), operationIndex))
                {
                    operation = (LockOptions)operationIndex;
                }
            }

            return operation;
        }

        //======================//
        // IHelpSupport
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
                return 9804;
            }
        }

        #region OPERATION

        #region Event Handlers

        /// <summary>
        /// Only the panel that has just become visible is refreshed; the others are refreshed by
        /// RefreshContents.
        /// </summary>
        private void mCreateRadioButton_CommittedValue(object sender, EventArgs e)
        {
            this.UpdateVisibleOperationPanel();

            PropertyObject context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mCreatePanel.RefreshContents(context);
        }

        private void mLockRadioButton_CommittedValue(object sender, EventArgs e)
        {
            this.UpdateVisibleOperationPanel();

            PropertyObject context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mLockPanel.RefreshContents(context);
        }

        private void mUnlockRadioButton_CommittedValue(object sender, EventArgs e)
        {
            this.UpdateVisibleOperationPanel();

            PropertyObject context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mUnlockPanel.RefreshContents(context);
        }

        private void mGetstatusRadioButton_CommittedValue(object sender, EventArgs e)
        {
            this.UpdateVisibleOperationPanel();

            PropertyObject context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mGetStatusPanel.RefreshContents(context);
        }

        #endregion

        #region LockOperationPropertySpecifier Class

        /// <summary>
        /// Maps the shared numeric "Operation" property to the checked state of one radio button.
        /// </summary>
        private class LockOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private LockOptions mOperation;

            public LockOperationPropertySpecifier(LockOptions operation)
                :
                base("Operation")
            {
                mOperation = operation;
            }

            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                // The cast truncates the stored double before it is compared with this button's
                // operation.
                LockOptions operation = (LockOptions)(int)step.GetValNumber("Operation", 0);

                return (operation == mOperation);
            }

            public void SetValue(object stepObject, object newValue)
            {
                // Unchecking a button writes nothing; the button being checked writes its own
                // operation instead.
                bool isChecked = (bool)newValue;
                if (isChecked)
                {
                    PropertyObject step = stepObject as PropertyObject;
                    step.SetValNumber("Operation", 0, (int)mOperation);

                    // The TimeoutOccurred result exists only for the Lock operation.
                    if (mOperation == LockOptions.Lock)
                    {
                        // InsertIfMissing creates the boolean if it is absent and resets it to
                        // false.
                        step.SetValBoolean("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_InsertIfMissing, false);
                    }
                    else if (mOperation == LockOptions.Create || mOperation == LockOptions.Unlock || mOperation == LockOptions.GetStatus)
                    {
                        // DeleteIfExists lets a step that lacks the property pass through without
                        // an error.
                        step.DeleteSubProperty("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_DeleteIfExists);
                    }

                    // Update the additional results.
                    WindowsFunction.SetMutexAdditionalResultsHintsForOperation((Step)step);
                }
            }

            /// <summary>
            /// True because SetValue can add or remove a subproperty; for that reason undo
            /// snapshots the whole step.
            /// </summary>
            public override bool ChangesStructure
            {
                get
                {
                    return true;
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                // Undo keeps a full clone of the step so that the subproperty added or deleted by
                // SetValue can be restored, not just the number.
                return ClonePropertyObject(stepObject as PropertyObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                ReplacePropertyObject(stepObject as PropertyObject, stateObject as PropertyObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                // No default operation is supplied, so the returned value is null.
                return null;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            } 

        }

        /// <summary>
        /// Binds a numeric step property at the given lookup to an enum-backed combobox, showing a
        /// translated UNKNOWN_VALUE string for numbers outside the enum.
        /// </summary>
        public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private string mLookup;
            private ITranslator mTranslator;
            private System.Type mEnumType;
            private double mDefaultVal;

            public ComboBoxPropertySpecifier(string lookup, ITranslator translator, Type enumType, double defaultVal)
                : base(lookup)
            {
                mLookup = lookup;
                mTranslator = translator;
                mEnumType = enumType;
                mDefaultVal = defaultVal;
            }

            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                // The enum check uses the truncated value but returns the raw double; for example
                // 1.5 checks 1 and, if 1 is defined, returns 1.5.
                double storedValue = step.GetValNumber(mLookup, 0);

                if (Enum.IsDefined(mEnumType, (int)storedValue))
                    return storedValue;

                return mTranslator.Translate("UNKNOWN_VALUE");
            }

            public void SetValue(object stepObject, object newValue)
            {
                PropertyObject step = stepObject as PropertyObject;

                // Values outside the enum are ignored, so the property keeps its previous value;
                // undo bypasses this and restores the stored number directly.
                if (Enum.IsDefined(mEnumType, (int)((double)newValue)))
                    step.SetValNumber(mLookup, 0, (double)newValue);
            }

            public object GetStateForUndo(object stepObject)
            {
                // Undo stores the raw number, so RestoreStateForUndo can put back even a value
                // that SetValue would reject.
                return (stepObject as PropertyObject).GetValNumber(mLookup, 0);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                (stepObject as PropertyObject).SetValNumber(mLookup, 0, (double)stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                // Returns the default given to the constructor, whatever the step currently holds.
                return mDefaultVal;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Member enum that lists all of the possible operations the step can do.
        /// </summary>
        public enum LockOptions
        {
            /// <summary>
            /// These numbers are what the step stores in "Operation"; Null (-1) is only used here
            /// to mean an unrecognized or missing value.
            /// </summary>
            Create = 0,
            Lock,
            Unlock,
            GetStatus,
            Null = -1
        }

        #region LockName Combobox Handling

        /// <summary>
        /// Moves the committed name to the front of the list: an existing copy is removed, the
        /// oldest entry is dropped when the list is full, and the name is inserted at index 0. With
        /// MRUListSize 3 and [A,B,C], committing B gives [B,A,C], and committing D gives [D,A,B].
        /// </summary>
        private void mLockNameExprEdit_Leave(object sender, EventArgs e)
        {
            if (mCommittedLockName)
            {
                // The cast holds because this handler is only attached to the LockNameExprEdit
                // controls.
                TSExprTextBox exprTextBox = (TSExprTextBox)sender;
                if (mLockNameList.Contains(exprTextBox.Text))
                {
                    mLockNameList.Remove(exprTextBox.Text);
                }

                if (mLockNameList.Count == MRUListSize)
                {
                    mLockNameList.RemoveAt(mLockNameList.Count - 1);
                }

                // Do not add empty locknames, this can happen if the user blanks out a valid name.
                if (exprTextBox.Text != "")
                {
                    mLockNameList.Insert(0, exprTextBox.Text);
                    mIsComboBoxItemsValid = false;
                }

                // Cleared even when the text was empty, so a later Leave with no new commit
                // changes nothing.
                mCommittedLockName = false;
            }
        }

        private void mLockNameExprEdit_DropDown(object sender, EventArgs e)
        {
            // Refills all four comboboxes in list order, so a dropdown in one panel shows names
            // committed in any of the others.
            if (!mIsComboBoxItemsValid)
            {
                mCreatePanel.LockNameExprEdit.ComboBoxItems.Clear();
                mLockPanel.LockNameExprEdit.ComboBoxItems.Clear();
                mUnlockPanel.LockNameExprEdit.ComboBoxItems.Clear();
                mGetStatusPanel.LockNameExprEdit.ComboBoxItems.Clear();
                for (int i = 0; i < mLockNameList.Count; i++)
                {
                    mCreatePanel.LockNameExprEdit.ComboBoxItems.Insert(i, mLockNameList[i], "", null);
                    mLockPanel.LockNameExprEdit.ComboBoxItems.Insert(i, mLockNameList[i], "", null);
                    mUnlockPanel.LockNameExprEdit.ComboBoxItems.Insert(i, mLockNameList[i], "", null);
                    mGetStatusPanel.LockNameExprEdit.ComboBoxItems.Insert(i, mLockNameList[i], "", null);
                }

                mIsComboBoxItemsValid = true;
            }
        }

        private void LockNameExprEdit_CommittedValue(object sender, EventArgs e)
        {
            // Only raises the flag; the list itself is updated when the edit box loses focus.
            mCommittedLockName = true;
        }
        #endregion
    }

    /// <summary>
    /// Supplies the tab for this step type: the panel to create, its icon file and a ResStr
    /// expression for the tab text.
    /// </summary>
    internal class LockTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new LockSettingsPanel();
        }

        public override string IconName
        {
            get
            {
                return "ni_mutex.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"LOCK_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
    }
} 

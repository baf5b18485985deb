using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.Interop.Controls;
using NationalInstruments.TestStand.Interop.Controls.Ax;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.PropertyPages;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using NationalInstruments.TestStand.StepSupport;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.TSHelp;
using NationalInstruments.TestStand.UI.Infrastructure.Styles;
using Win32Interop;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public partial class QueueSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary>
        /// Initializes a new instance of <see cref="QueueSettingsPanel"/>.
        /// </summary>
        public QueueSettingsPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// This method is called at the end of the base class constructor.  It
        /// initializes the custom settings panel.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The sync steps library must be loaded before the child panels initialize, because
            // they may depend on it.
            MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

            mCreatePanel.Initialize(this);
            mEnqueuePanel.Initialize(this);
            mDequeuePanel.Initialize(this);
            mFlushPanel.Initialize(this);
            mGetStatusPanel.Initialize(this);

            // Each button is bound to the same Operation property but to a different enum value,
            // so checking one button writes that value and the other buttons then read false.
            mCreateRadioButton.PropertySpecifier = new QueueOperationPropertySpecifier(QueueOptions.Create);
            mEnqueueRadioButton.PropertySpecifier = new QueueOperationPropertySpecifier(QueueOptions.Enqueue);
            mDequeueRadioButton.PropertySpecifier = new QueueOperationPropertySpecifier(QueueOptions.Dequeue);
            mGetstatusRadioButton.PropertySpecifier = new QueueOperationPropertySpecifier(QueueOptions.GetStatus);
            mFlushRadioButton.PropertySpecifier = new QueueOperationPropertySpecifier(QueueOptions.Flush);

            // All five name fields share these three handlers, which is what lets a name entered
            // in one operation's panel be offered in every other panel's list.
            mEnqueuePanel.QueueNameExprEdit.Leave += new System.EventHandler(this.mQueueNameExprEdit_Leave);
            mCreatePanel.QueueNameExprEdit.Leave += new System.EventHandler(this.mQueueNameExprEdit_Leave);
            mDequeuePanel.QueueNameExprEdit.Leave += new System.EventHandler(this.mQueueNameExprEdit_Leave);
            mFlushPanel.QueueNameExprEdit.Leave += new System.EventHandler(this.mQueueNameExprEdit_Leave);
            mGetStatusPanel.QueueNameExprEdit.Leave += new System.EventHandler(this.mQueueNameExprEdit_Leave);

            mGetStatusPanel.QueueNameExprEdit.DropDown += new EventHandler(this.mQueueNameExprEdit_DropDown);
            mCreatePanel.QueueNameExprEdit.DropDown += new EventHandler(this.mQueueNameExprEdit_DropDown);
            mEnqueuePanel.QueueNameExprEdit.DropDown += new EventHandler(this.mQueueNameExprEdit_DropDown);
            mDequeuePanel.QueueNameExprEdit.DropDown += new EventHandler(this.mQueueNameExprEdit_DropDown);
            mFlushPanel.QueueNameExprEdit.DropDown += new EventHandler(this.mQueueNameExprEdit_DropDown);

            mCreatePanel.QueueNameExprEdit.CommittedValue += new System.EventHandler(this.QueueNameExprEdit_CommittedValue);
            mEnqueuePanel.QueueNameExprEdit.CommittedValue += new System.EventHandler(this.QueueNameExprEdit_CommittedValue);
            mDequeuePanel.QueueNameExprEdit.CommittedValue += new System.EventHandler(this.QueueNameExprEdit_CommittedValue);
            mFlushPanel.QueueNameExprEdit.CommittedValue += new System.EventHandler(this.QueueNameExprEdit_CommittedValue);
            mGetStatusPanel.QueueNameExprEdit.CommittedValue += new System.EventHandler(this.QueueNameExprEdit_CommittedValue);

            // The list is created with room for MRUListSize names, which matches the limit
            // enforced when names are added.
            mQueueNameList = new System.Collections.Generic.List<string>(MRUListSize);
            // The drop-down items start out stale so that the first drop-down fills them.
            mIsComboBoxItemsValid = false;
            mCommittedQueueName = false;
        }


        /// <summary>
        /// SettingsPanel will call this method when the SelectedSteps are available.
        /// </summary>
        /// <param name="refreshReason">
        /// A value from StepSettingsPanel.RefreshReasons enumeration that identifies the reason RefreshContents was called.
        /// </param>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;

            // All five panels are refreshed, not only the visible one, so switching operations
            // later shows current values. The radio buttons are refreshed before the visible panel
            // is chosen.
            mCreatePanel.RefreshContents(stepObject);
            mEnqueuePanel.RefreshContents(stepObject);
            mDequeuePanel.RefreshContents(stepObject);
            mFlushPanel.RefreshContents(stepObject);
            mGetStatusPanel.RefreshContents(stepObject);

            mCreateRadioButton.RefreshControlValue();
            mGetstatusRadioButton.RefreshControlValue();
            mEnqueueRadioButton.RefreshControlValue();
            mDequeueRadioButton.RefreshControlValue();
            mFlushRadioButton.RefreshControlValue();

            UpdateVisibleOperationPanel();
        }


        /// <summary>
        /// Called to allow panels without radio buttons to response to Go to Control events.
        /// Panels with radio buttons automatically register their child radio button panels.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            // Only the first radio button is registered directly. The comment above says that
            // panels with radio buttons register their child radio buttons automatically.
            RegisterControlForGotoLocation(mCreateRadioButton);
            mCreatePanel.RegisterControlForGotoLocation();
            mEnqueuePanel.RegisterControlForGotoLocation();
            mDequeuePanel.RegisterControlForGotoLocation();
            mFlushPanel.RegisterControlForGotoLocation();
            mGetStatusPanel.RegisterControlForGotoLocation();
        }


        /// <summary>
        /// Makes the selected operation panel visible.
        /// </summary>
        private void UpdateVisibleOperationPanel()
        {
            // Every panel is hidden first, so exactly one panel is visible for a known operation
            // and none is visible for Null.
            QueueOptions operation = GetOperation();
            
            mEnqueuePanel.Visible = false;
            mCreatePanel.Visible = false;
            mDequeuePanel.Visible = false;
            mFlushPanel.Visible = false;
            mGetStatusPanel.Visible = false;

            switch (operation)
            {
                case QueueOptions.Create:
                    mCreatePanel.Visible  = true;
                    break;
                    
                case QueueOptions.Enqueue:
                    mEnqueuePanel.Visible = true;
                    break;
                    
                case QueueOptions.Dequeue:
                    mDequeuePanel.Visible = true;
                    break;
                
                case QueueOptions.Flush:
                    mFlushPanel.Visible = true;
                    break;

                case QueueOptions.GetStatus:
                    mGetStatusPanel.Visible = true;
                    break;
            }
        }


        /// <summary>
        /// Helper method that returns the value of Operation.
        /// </summary>
        /// <returns>Value of Operation</returns>
        private QueueOptions GetOperation()
        {
            object operationValue = SelectedSteps.GetPropertyAccessor("Operation").Value;
            QueueOptions operation = QueueOptions.Null;

            if (operationValue != null)
            {
                // The step stores Operation as a TestStand number, which arrives boxed as a
                // double. It must be unboxed as double before it is narrowed to int, because a
                // direct (int) cast of the boxed value would throw.
                int intVal = (int)(double)operationValue;
                // Values outside the enum, for example 7, leave the result as Null. No operation
                // panel is then shown, because the switch in UpdateVisibleOperationPanel has no
                // case for Null.
                if (Enum.IsDefined(operation.GetType(), intVal))
                {
                    operation = (QueueOptions)intVal;
                }
            }
            return operation;
        }

        #region Definitions

        /// <summary>
        /// This Class define PropertySpecifier for Operation.
        /// </summary>
        private class QueueOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            public QueueOperationPropertySpecifier(QueueOptions operation) : base("Operation")
            {
                mOperation = operation;
            }


            public object GetValue(object stepObject)
            {
                PropertyObject stepPropObject = stepObject as PropertyObject;
                // A radio button reads true only when the stored operation equals the one it was
                // built with, so at most one of the five buttons is checked.
                QueueOptions operation = (QueueOptions)(int)stepPropObject.GetValNumber("Operation", 0);
                return operation == mOperation;
            }
            
            
            public void SetValue(object stepObject, object newValue)
            {
                // Every operation radio button calls SetValue, and only the button being checked
                // carries true. Buttons that are being cleared carry false and must not write, or
                // they would overwrite the newly chosen operation.
                bool isOperationRadioButtonPressed = (bool)newValue;

                if (isOperationRadioButtonPressed)
                {
                    PropertyObject stepPropObject = stepObject as PropertyObject;
                    stepPropObject.SetValNumber("Operation", 0, (double)(int)mOperation);

                    // Only Enqueue and Dequeue keep a Result.TimeoutOccurred flag; the other
                    // operations delete it. This changes the step's property tree, which is why
                    // ChangesStructure returns true and undo works from a full clone of the step
                    // rather than from a single value.
                    if (mOperation == QueueOptions.Enqueue || mOperation == QueueOptions.Dequeue)
                    {
                        stepPropObject.SetValBoolean("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_InsertIfMissing, false);
                    }
                    else
                    {
                        stepPropObject.DeleteSubProperty("Result.TimeoutOccurred", (int)PropertyOptions.PropOption_DeleteIfExists);
                    }
                    WindowsFunction.SetQueueAdditionalResultsHintsForOperation(stepPropObject as Step);


                }
            }

            /// <summary>
            /// Because the structure changes, undo state is a copy of the whole step rather than
            /// just the Operation number.
            /// </summary>
            public override bool ChangesStructure { get { return true; } }
            
            public object GetStateForUndo(object stepObject)
            {
                return ClonePropertyObject(stepObject as PropertyObject);
            }
            
            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                ReplacePropertyObject(stepObject as PropertyObject, stateObject as PropertyObject);
            }

            // IPropertySpecifier Members
            public object GetDefaultValue(object stepObject)
            {
                return null;
            }


            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }

            private QueueOptions mOperation;
        }


        /// <summary>
        /// This Class is used as property source for combobox
        /// </summary>
        public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private string mLookup;
            private ITranslator mTranslator;
            private Type mEnumType;
            private double mDefaultVal;

            public ComboBoxPropertySpecifier(string lookup, ITranslator translator, Type enumType, double defaultVal) : base(lookup)
            {
                mLookup = lookup;
                mTranslator = translator;
                mEnumType = enumType;
                mDefaultVal = defaultVal;
            }

            public object GetValue(object stepObject)
            {
                PropertyObject stepPropObject = stepObject as PropertyObject;
                double value = stepPropObject.GetValNumber(mLookup, 0);
                // When the stored number is not a member of the enum, the translated UNKNOWN_VALUE
                // text is returned instead of the number, so the combo box shows an unknown-value
                // message rather than a raw number.
                if (Enum.IsDefined(mEnumType, (int)value))
                {
                    return value;
                }
                else
                    return mTranslator.Translate("UNKNOWN_VALUE");
            }

            public void SetValue(object stepObject, object newValue)
            {
                PropertyObject stepPropObject = stepObject as PropertyObject;
                // Values that are not members of the enum are ignored and the step keeps its old
                // value.
                if (Enum.IsDefined(mEnumType, (int)(double)newValue))
                {
                    stepPropObject.SetValNumber(mLookup, 0, (double)newValue);
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                // The undo state is the stored number, so a value outside the enum is restored as
                // it was.
                return (stepObject as PropertyObject).GetValNumber(mLookup, 0);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                (stepObject as PropertyObject).SetValNumber(mLookup, 0, (double)stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                return mDefaultVal;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }
        }

        /// <summary>
        /// This enum defines options for Operation
        /// </summary>
        public enum QueueOptions
        {
            Create = 0,
            Enqueue = 1,
            Dequeue = 2,
            Flush = 3,
            GetStatus = 4,
            Null = -1
        }

        /// <summary>
        /// This enum defines Front/Back combo values
        /// </summary>
        public enum FrontBackComboValues
        {
            Front = 0,
            Back = 1
        }

        #endregion

        #region IHelpSupport Members and related methods

        public string HelpFilePath
        {
            get
            {
                // Return the empty string so that the path is found using the standard lookup mechanism.
                return string.Empty;
            }
        }


        public int HelpID
        {
            // Fixed help topic ID for this panel. The empty HelpFilePath above lets the standard
            // lookup find the help file.
            get { return 9808; }
        }

        #endregion

        /// <summary>
        /// This is event handle when create is selected.
        /// This event refreshes the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mCreateRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            // The visible panel is switched before the newly shown panel is refreshed from the
            // edit context.
            UpdateVisibleOperationPanel();
            PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
            mCreatePanel.RefreshContents(stepObject);
        }


        /// <summary>
        /// This is event handle when enqueue is selected.
        /// This event refreshes the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mEnqueueRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
            mEnqueuePanel.RefreshContents(stepObject);
        }


        /// <summary>
        /// This is event handle when dequeue is selected.
        /// This event refreshes the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mDequeueRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
            mDequeuePanel.RefreshContents(stepObject);
        }


        /// <summary>
        /// This is event handle when flush is selected.
        /// This event refreshes the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mFlushRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
            mFlushPanel.RefreshContents(stepObject);
        }


        /// <summary>
        /// This is event handle when get status is selected.
        /// This event refreshes the panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mGetstatusRadioButton_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateVisibleOperationPanel();
            PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
            mGetStatusPanel.RefreshContents(stepObject);
        }


        /// <summary>
        /// This event adds the recently-used queue names.
        /// </summary>
        /// <param name="sender"> The TSExprEdit control.</param>
        /// <param name="e"> EventArgs</param>
        private void mQueueNameExprEdit_Leave(object sender, System.EventArgs e)
        {
            // The recently used list is updated only after the field actually committed a value,
            // so tabbing through a name field without editing it leaves the list and its order
            // alone. The flag is shared by all five name fields and is cleared below once it has
            // been consumed.
            if (mCommittedQueueName)
            {
                TSExprTextBox queueNameExprEdit = (TSExprTextBox)sender;

                // This is to remove duplicate QueueName and to put the latest queue name at the top.
                if (mQueueNameList.Contains(queueNameExprEdit.Text))
                {
                    mQueueNameList.Remove(queueNameExprEdit.Text);
                }

                // Keeps the list at most MRUListSize entries: when it is full, the oldest name at
                // the end is dropped before the newest one goes in at index 0. Because a duplicate
                // was removed just above, re-entering a name already in a full list frees its own
                // slot and evicts nothing else.
                if (mQueueNameList.Count == MRUListSize)
                {
                    mQueueNameList.RemoveAt(mQueueNameList.Count - 1);
                }

                // Check for empty queue name because queue name is purged if a string
                // other than a string containing only whitespace is typed in queuename field 
                // and field is empty when clicked on another step.
                if (queueNameExprEdit.Text != "")
                {
                    mQueueNameList.Insert(0, queueNameExprEdit.Text);
                    // Only marks the drop-down items stale; they are rebuilt lazily on the next
                    // DropDown of any name field, so committing an empty name leaves the current
                    // items in place.
                    mIsComboBoxItemsValid = false;
                }

                mCommittedQueueName = false;
            }
        }


        /// <summary>
        /// This event populates the recently-used queue names.
        /// </summary>
        /// <param name="sender"> The TSExprEdit control.</param>
        /// <param name="e"> EventArgs</param>
        private void mQueueNameExprEdit_DropDown(object sender, System.EventArgs e)
        {
            // All five name fields are rebuilt together and share one validity flag, so whichever
            // field opens its list first refreshes every field. Rebuilding all of them at once
            // keeps any field from showing a stale list after another field's list was opened.
            if (!mIsComboBoxItemsValid)
            {
                mCreatePanel.QueueNameExprEdit.ComboBoxItems.Clear();
                mEnqueuePanel.QueueNameExprEdit.ComboBoxItems.Clear();
                mDequeuePanel.QueueNameExprEdit.ComboBoxItems.Clear();
                mFlushPanel.QueueNameExprEdit.ComboBoxItems.Clear();
                mGetStatusPanel.QueueNameExprEdit.ComboBoxItems.Clear();

                // Items are inserted in list order, so the most recently used name is always the
                // first entry of every drop-down.
                for (int index = 0; index < mQueueNameList.Count; index++)
                {
                    mCreatePanel.QueueNameExprEdit.ComboBoxItems.Insert(index, mQueueNameList[index]);
                    mEnqueuePanel.QueueNameExprEdit.ComboBoxItems.Insert(index, mQueueNameList[index]);
                    mDequeuePanel.QueueNameExprEdit.ComboBoxItems.Insert(index, mQueueNameList[index]);
                    mFlushPanel.QueueNameExprEdit.ComboBoxItems.Insert(index, mQueueNameList[index]);
                    mGetStatusPanel.QueueNameExprEdit.ComboBoxItems.Insert(index, mQueueNameList[index]);
                }

                mIsComboBoxItemsValid = true;
            }
        }


        /// <summary>
        /// This event tell us when a value of queuename expr edit is successfully accepted.
        /// </summary>
        /// <param name="sender"> The expr edit control sending this event.</param>
        /// <param name="e"> EventArgs</param>
        private void QueueNameExprEdit_CommittedValue(object sender, System.EventArgs e)
        {
            mCommittedQueueName = true;
        }
    }
}

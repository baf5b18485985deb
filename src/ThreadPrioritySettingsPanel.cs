/*
 * Settings panel for the thread-priority step type. Two radio buttons choose the step's numeric
 * Operation property, and only the child control matching that value is shown for editing its
 * expression. Initialize passes this panel to both children and gives each radio button its own
 * TPOperationPropertySpecifier. RefreshContents pushes the edit context into both children,
 * reloads both radio buttons and then sets visibility. When a radio button commits a value, its
 * handler recomputes visibility and refreshes the child that belongs to that button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.UI.Support;
using NationalInstruments.TestStand.TSUtils;

using NationalInstruments.TestStand.Interop.UI;
using SeqEditSupport = NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class ThreadPrioritySettingsPanel : SeqEditSupport.StepTypeSettingsPanel, IHelpSupport
    {
        private System.ComponentModel.IContainer components;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mSetRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mGetRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOperationLabel;
        private ThreadPrioritySetUserControl mSetPanel;
        private ThreadPriorityGetUserControl mGetPanel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;

        /// <summary>
        /// Operation is stored on the step as a double holding 0 or 1. Null is the result
        /// GetOperation gives for a missing or undefined value, and in that case both child panels
        /// stay hidden.
        /// </summary>
        public enum ThreadPriorityOptions { SetThreadPriority = 0, GetThreadPriority = 1, Null = -1 };

        /// <summary>
        /// Turns the shared numeric Operation into one boolean per radio button. Each instance
        /// holds a single option: it reports whether the step's Operation equals that option and
        /// writes the option back when it is selected.
        /// </summary>
        private class TPOperationPropertySpecifier : SeqEditSupport.StepPropertySpecifier, SeqEditSupport.IPropertySpecifier
        {
            public TPOperationPropertySpecifier( ThreadPriorityOptions operation )
                : base("Operation")
            {
                this.mOperation = operation;
            }

            public object GetValue( object stepObject )
            {
                NationalInstruments.TestStand.Interop.API.PropertyObject stepPropObject = stepObject as NationalInstruments.TestStand.Interop.API.PropertyObject;
                // If stepObject is not a PropertyObject, the as-cast yields null and this call
                // throws. With Operation 1.0, the instance for SetThreadPriority returns false and
                // the instance for GetThreadPriority returns true.
                ThreadPriorityOptions operation = (ThreadPriorityOptions)stepPropObject.GetValNumber("Operation", 0);
                return operation == mOperation;
            }

            public void SetValue( object stepObject, object newValue )
            {
                bool newValueBool = (bool)newValue;
                // There is no single value that means "not this option", so only a true selection
                // changes Operation. The other button's instance writes its own value when that
                // button is chosen.
                if ( newValueBool == true )    // always treat newValue==false case as NOP
                {
                    NationalInstruments.TestStand.Interop.API.PropertyObject stepPropObject = stepObject as NationalInstruments.TestStand.Interop.API.PropertyObject;
                    // Goes through int to match the numeric property type, so SetThreadPriority is
                    // stored as 0.0 and GetThreadPriority as 1.0.
                    stepPropObject.SetValNumber("Operation", 0, (double)(int)this.mOperation );
                }
            }

            public object GetStateForUndo( object stepObject )
            {
                return base.GetPropertyObjectValues( stepObject );
            }

            public void RestoreStateForUndo( object stepObject, object stateObject )
            {
                base.SetPropertyObjectValues( stepObject, stateObject );
            }

            public object GetDefaultValue( object stepObject )
            {
                return null;
            }

            public bool IsEditable( object stepObject )
            {
                return this.IsPropertyEditable(stepObject);
            }
            private ThreadPriorityOptions mOperation;
        }

        public ThreadPrioritySettingsPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mSetRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mGetRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mGetPanel = new ThreadPriorityGetUserControl();
            this.mSetPanel = new ThreadPrioritySetUserControl();
            this.SuspendLayout();
            // 
            // mSetRadioButton
            // 
            this.mSetRadioButton.AutoSize = true;
            this.mSetRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mSetRadioButton.HighlightNonDefaultValues = false;
            this.mSetRadioButton.Location = new System.Drawing.Point(14, 48);
            this.mSetRadioButton.Name = "mSetRadioButton";
            this.mSetRadioButton.Size = new System.Drawing.Size(103, 17);
            this.mSetRadioButton.TabIndex = 1;
            this.mSetRadioButton.Text = "SET_PRIORITY";
            this.mSetRadioButton.UseVisualStyleBackColor = true;
            this.mSetRadioButton.CommittedValue += new System.EventHandler(this.mSetRadioButton_CommittedValue);
            // 
            // mGetRadioButton
            // 
            this.mGetRadioButton.AutoSize = true;
            this.mGetRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetRadioButton.HighlightNonDefaultValues = false;
            this.mGetRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mGetRadioButton.Name = "mGetRadioButton";
            this.mGetRadioButton.Size = new System.Drawing.Size(104, 17);
            this.mGetRadioButton.TabIndex = 2;
            this.mGetRadioButton.Text = "GET_PRIORITY";
            this.mGetRadioButton.UseVisualStyleBackColor = true;
            this.mGetRadioButton.CommittedValue += new System.EventHandler(this.mGetRadioButton_CommittedValue);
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
            this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.tsGroupBox1.TabIndex = 12;
            this.tsGroupBox1.TabStop = false;
            // 
            // mGetPanel
            // 
            this.mGetPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGetPanel.AutoScroll = true;
            this.mGetPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mGetPanel.Location = new System.Drawing.Point(145, 0);
            this.mGetPanel.Name = "mGetPanel";
            this.mGetPanel.Size = new System.Drawing.Size(607, 230);
            this.mGetPanel.TabIndex = 14;
            // 
            // mSetPanel
            // 
            this.mSetPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSetPanel.AutoScroll = true;
            this.mSetPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mSetPanel.Location = new System.Drawing.Point(145, 0);
            this.mSetPanel.Name = "mSetPanel";
            this.mSetPanel.Size = new System.Drawing.Size(607, 230);
            this.mSetPanel.TabIndex = 13;
            // 
            // ThreadPrioritySettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.mSetRadioButton);
            this.Controls.Add(this.mGetRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mSetPanel);
            this.Controls.Add(this.mGetPanel);
            this.Name = "ThreadPrioritySettingsPanel";
            this.ResourceStringCategory = "THREAD_PRIORITY_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.mSetPanel.Initialize(this);
            this.mGetPanel.Initialize(this);
            // Each button's specifier is bound to a different option, so the two buttons read and
            // write the same Operation property with opposite meanings.
            this.mSetRadioButton.PropertySpecifier = new TPOperationPropertySpecifier( ThreadPriorityOptions.SetThreadPriority );
            this.mGetRadioButton.PropertySpecifier = new TPOperationPropertySpecifier( ThreadPriorityOptions.GetThreadPriority );
        }

        protected override void RefreshContents( RefreshReasons refreshReason )
        {
            // The as-cast can yield null, and both children receive the context unchanged.
            NationalInstruments.TestStand.Interop.API.PropertyObject context = this.SelectedSteps.EditManager.EditContext as NationalInstruments.TestStand.Interop.API.PropertyObject;
            this.mSetPanel.RefreshContents(context);
            this.mGetPanel.RefreshContents(context);

            this.mSetRadioButton.RefreshControlValue();
            this.mGetRadioButton.RefreshControlValue();

            // Visibility comes from SelectedSteps' Operation value, not from the radio buttons'
            // state, so it holds even if a button's refresh differs.
            this.UpdateVisibleOperationPanel();
        }

        protected override void RegisterForGotoLocation() 
        {
            // The set radio button is registered without a predicate. Each child then registers
            // its own expression box with an Operation check.
            this.RegisterControlForGotoLocation(this.mSetRadioButton);
            this.mSetPanel.RegisterControlForGotoLocation();
            this.mGetPanel.RegisterControlForGotoLocation();
        }

        #region Operation selection

        private void UpdateVisibleOperationPanel()
        {
            ThreadPriorityOptions operation = GetOperation();

            // Both panels are hidden first so that at most one is visible; Null or any unlisted
            // value leaves both hidden.
            mSetPanel.Visible = false;
            mGetPanel.Visible = false;

            switch (operation)
            {
                case ThreadPriorityOptions.SetThreadPriority:
                    mSetPanel.Visible = true;
                    break;
                case ThreadPriorityOptions.GetThreadPriority:
                    mGetPanel.Visible = true;
                    break;
            }
        }

        private ThreadPriorityOptions GetOperation()
        {
            SeqEditSupport.IPropertyValueAccessor accessor = this.SelectedSteps.GetPropertyAccessor("Operation");
            object operationValue = accessor.Value;
            ThreadPriorityOptions operation = ThreadPriorityOptions.Null;
            if (operationValue != null)
            {
                // The accessor's value is unboxed as a double and then truncated. For example, 1.0
                // becomes 1, which is defined, so the result is GetThreadPriority; 2.0 becomes 2,
                // which is not defined, so the result stays Null.
                int operationInt = (int)(double)operationValue;
                if (Enum.IsDefined(operation.GetType(), operationInt))
                    operation = (ThreadPriorityOptions)operationInt;
            }
            return operation;
        }

        #endregion
        public string HelpFilePath
        {
            get { return String.Empty; }
        }

        public int HelpID
        {
            get { return 9811; }
        }

        private void mSetRadioButton_CommittedValue(object sender, EventArgs e)
        {
            // Visibility is updated before the refresh, and the edit context is read again so that
            // the shown child binds to the current step.
            this.UpdateVisibleOperationPanel();
            NationalInstruments.TestStand.Interop.API.PropertyObject context = this.SelectedSteps.EditManager.EditContext as NationalInstruments.TestStand.Interop.API.PropertyObject;
            this.mSetPanel.RefreshContents(context);
        }

        private void mGetRadioButton_CommittedValue(object sender, EventArgs e)
        {
            this.UpdateVisibleOperationPanel();
            NationalInstruments.TestStand.Interop.API.PropertyObject context = this.SelectedSteps.EditManager.EditContext as NationalInstruments.TestStand.Interop.API.PropertyObject;
            this.mGetPanel.RefreshContents(context);
        }
    }
}

/*
 * Lets the user edit a step's numeric Operation property and its Expr expression through five
 * radio buttons and one expression box. Each radio button gets its own nested specifier tied to
 * one enum value. The specifier reports true when the step's Operation equals that value, and
 * writes the value only when its button becomes checked. RefreshContents points the expression box
 * at the edit context, reloads every control, and then updates the description label and
 * expression text to match the loaded operation. Committing any radio button runs the same update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class ProcessorAffinitySettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary>
        /// These values are stored as numbers in the step's Operation property. The panel uses None
        /// (-1) when Operation cannot be read or matches no other member.
        /// </summary>
        public enum ProcessorAffinityOperation
        {
            GetSystemAffinity = 0,
            GetProcessAffinity = 1,
            SetProcessAffinity = 2,
            GetThreadAffinity = 3,
            SetThreadAffinity = 4,
            None = -1
        }

        /// <summary>
        /// The button's checked state is computed from the step each time it is asked for rather
        /// than stored. The base class is given the property name Operation for editability and
        /// undo.
        /// </summary>
        private class ProcessorAffinityOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private ProcessorAffinityOperation mOperation;

            public ProcessorAffinityOperationPropertySpecifier(ProcessorAffinityOperation operation)
                : base("Operation")
            {
                mOperation = operation;
            }

            public object GetValue(object stepObject)
            {
                PropertyObject step = stepObject as PropertyObject;
                // Operation is held as a double and cast to int, so a stored 2.0 compares equal to
                // SetProcessAffinity.
                ProcessorAffinityOperation operation = (ProcessorAffinityOperation)((int)step.GetValNumber("Operation", 0));

                return operation == mOperation;
            }

            public void SetValue(object stepObject, object newValue)
            {
                bool isSet = (bool)newValue;
                // Only a button that becomes checked writes. When the user switches from Get
                // System to Set Thread, 4 is stored once by the newly checked button, and the
                // button being cleared writes nothing.
                if (isSet)
                {
                    PropertyObject step = stepObject as PropertyObject;
                    step.SetValNumber("Operation", 0, (int)mOperation);
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                // Undo state is taken from the whole step through the base helpers, not just the
                // Operation number.
                return GetPropertyObjectValues(stepObject as PropertyObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                SetPropertyObjectValues(stepObject as PropertyObject, stateObject);
            }

            public object GetDefaultValue(object stepObject)
            {
                // There is no default to compare against, and the buttons turn off non-default
                // highlighting.
                return null;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }
        }

        private System.ComponentModel.IContainer components;
        private TSRadioButton mGetSystemRadioButton;
        private TSRadioButton mGetProcessRadioButton;
        private TSRadioButton mSetProcessRadioButton;
        private TSRadioButton mGetThreadRadioButton;
        private TSRadioButton mSetThreadRadioButton;
        private TSLabel mOperationLabel;
        private TSExprTextBox mExprEditBox;
        private TSLabel mAffinityDescriptionLabel;
        private TSLabel mProcessorAffinityInfoLabel;
        private TSGroupBox tsGroupBox1;

        /// <summary>
        /// Specifiers and evaluation types are attached in Initialize, not here, so the
        /// designer-built controls hold no step binding until then.
        /// </summary>
        public ProcessorAffinitySettingsPanel()
        {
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

        #region Designer Generated code
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessorAffinitySettingsPanel));
            this.mSetProcessRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mGetProcessRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mSetThreadRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mGetThreadRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mGetSystemRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mExprEditBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mAffinityDescriptionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mProcessorAffinityInfoLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mExprEditBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mSetProcessRadioButton
            // 
            this.mSetProcessRadioButton.AutoSize = true;
            this.mSetProcessRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mSetProcessRadioButton.HighlightNonDefaultValues = false;
            this.mSetProcessRadioButton.Location = new System.Drawing.Point(14, 112);
            this.mSetProcessRadioButton.Name = "mSetProcessRadioButton";
            this.mSetProcessRadioButton.Size = new System.Drawing.Size(156, 17);
            this.mSetProcessRadioButton.TabIndex = 3;
            this.mSetProcessRadioButton.Text = "SET_PROCESS_AFFINITY";
            this.mSetProcessRadioButton.UseVisualStyleBackColor = true;
            this.mSetProcessRadioButton.CommittedValue += new System.EventHandler(this.mRadioButton_CommittedValue);
            // 
            // mGetProcessRadioButton
            // 
            this.mGetProcessRadioButton.AutoSize = true;
            this.mGetProcessRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetProcessRadioButton.HighlightNonDefaultValues = false;
            this.mGetProcessRadioButton.Location = new System.Drawing.Point(14, 80);
            this.mGetProcessRadioButton.Name = "mGetProcessRadioButton";
            this.mGetProcessRadioButton.Size = new System.Drawing.Size(157, 17);
            this.mGetProcessRadioButton.TabIndex = 2;
            this.mGetProcessRadioButton.Text = "GET_PROCESS_AFFINITY";
            this.mGetProcessRadioButton.UseVisualStyleBackColor = true;
            this.mGetProcessRadioButton.CommittedValue += new System.EventHandler(this.mRadioButton_CommittedValue);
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
            this.tsGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tsGroupBox1.Location = new System.Drawing.Point(200, 3);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.tsGroupBox1.TabIndex = 10;
            this.tsGroupBox1.TabStop = false;
            // 
            // mSetThreadRadioButton
            // 
            this.mSetThreadRadioButton.AutoSize = true;
            this.mSetThreadRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mSetThreadRadioButton.HighlightNonDefaultValues = false;
            this.mSetThreadRadioButton.Location = new System.Drawing.Point(14, 176);
            this.mSetThreadRadioButton.Name = "mSetThreadRadioButton";
            this.mSetThreadRadioButton.Size = new System.Drawing.Size(150, 17);
            this.mSetThreadRadioButton.TabIndex = 5;
            this.mSetThreadRadioButton.Text = "SET_THREAD_AFFINITY";
            this.mSetThreadRadioButton.UseVisualStyleBackColor = true;
            this.mSetThreadRadioButton.CommittedValue += new System.EventHandler(this.mRadioButton_CommittedValue);
            // 
            // mGetThreadRadioButton
            // 
            this.mGetThreadRadioButton.AutoSize = true;
            this.mGetThreadRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetThreadRadioButton.HighlightNonDefaultValues = false;
            this.mGetThreadRadioButton.Location = new System.Drawing.Point(14, 144);
            this.mGetThreadRadioButton.Name = "mGetThreadRadioButton";
            this.mGetThreadRadioButton.Size = new System.Drawing.Size(151, 17);
            this.mGetThreadRadioButton.TabIndex = 4;
            this.mGetThreadRadioButton.Text = "GET_THREAD_AFFINITY";
            this.mGetThreadRadioButton.UseVisualStyleBackColor = true;
            this.mGetThreadRadioButton.CommittedValue += new System.EventHandler(this.mRadioButton_CommittedValue);
            // 
            // mGetSystemRadioButton
            // 
            this.mGetSystemRadioButton.AutoSize = true;
            this.mGetSystemRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetSystemRadioButton.HighlightNonDefaultValues = false;
            this.mGetSystemRadioButton.Location = new System.Drawing.Point(14, 48);
            this.mGetSystemRadioButton.Name = "mGetSystemRadioButton";
            this.mGetSystemRadioButton.Size = new System.Drawing.Size(150, 17);
            this.mGetSystemRadioButton.TabIndex = 1;
            this.mGetSystemRadioButton.Text = "GET_SYSTEM_AFFINITY";
            this.mGetSystemRadioButton.UseVisualStyleBackColor = true;
            this.mGetSystemRadioButton.CommittedValue += new System.EventHandler(this.mRadioButton_CommittedValue);
            // 
            // mExprEditBox
            // 
            this.mExprEditBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mExprEditBox.CommandDescription = "GET_SYSTEM_STORE_LOCATION";
            this.mExprEditBox.DisplayString = "";
            this.mExprEditBox.Label = this.mAffinityDescriptionLabel;
            this.mExprEditBox.Location = new System.Drawing.Point(230, 55);
            this.mExprEditBox.Name = "mExprEditBox";
            this.mExprEditBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExprEditBox.OcxState")));
            this.mExprEditBox.Size = new System.Drawing.Size(519, 19);
            this.mExprEditBox.TabIndex = 7;
            // 
            // mAffinityDescriptionLabel
            // 
            this.mAffinityDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mAffinityDescriptionLabel.AutoSize = false;
            this.mAffinityDescriptionLabel.Location = new System.Drawing.Point(227, 21);
            this.mAffinityDescriptionLabel.Name = "mAffinityDescriptionLbl";
            this.mAffinityDescriptionLabel.Size = new System.Drawing.Size(525, 30);
            this.mAffinityDescriptionLabel.TabIndex = 6;
            this.mAffinityDescriptionLabel.Text = "GET_SYSTEM_AFFINITY_LBL";
            // 
            // mProcessorAffinityInfoLabel
            // 
            this.mProcessorAffinityInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mProcessorAffinityInfoLabel.AutoSize = false;
            this.mProcessorAffinityInfoLabel.Location = new System.Drawing.Point(227, 88);
            this.mProcessorAffinityInfoLabel.Name = "mProcessorAffinityInfoLbl";
            this.mProcessorAffinityInfoLabel.Size = new System.Drawing.Size(522, 105);
            this.mProcessorAffinityInfoLabel.TabIndex = 8;
            this.mProcessorAffinityInfoLabel.Text = "PROCESSOR_AFFINITY_INFO";
            // 
            // ProcessorAffinitySettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(400, 230);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mProcessorAffinityInfoLabel);
            this.Controls.Add(this.mAffinityDescriptionLabel);
            this.Controls.Add(this.mExprEditBox);
            this.Controls.Add(this.mGetSystemRadioButton);
            this.Controls.Add(this.mSetThreadRadioButton);
            this.Controls.Add(this.mGetThreadRadioButton);
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.mSetProcessRadioButton);
            this.Controls.Add(this.mGetProcessRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Name = "ProcessorAffinitySettingsPanel";
            this.ResourceStringCategory = "PROCESSOR_AFFINITY_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mExprEditBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
        /// <summary>
        /// Each button gets a separate specifier instance, and that instance's fixed operation is
        /// what it compares against and writes.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            mGetSystemRadioButton.PropertySpecifier = new ProcessorAffinityOperationPropertySpecifier(ProcessorAffinityOperation.GetSystemAffinity);
            mGetProcessRadioButton.PropertySpecifier = new ProcessorAffinityOperationPropertySpecifier(ProcessorAffinityOperation.GetProcessAffinity);
            mSetProcessRadioButton.PropertySpecifier = new ProcessorAffinityOperationPropertySpecifier(ProcessorAffinityOperation.SetProcessAffinity);
            mGetThreadRadioButton.PropertySpecifier = new ProcessorAffinityOperationPropertySpecifier(ProcessorAffinityOperation.GetThreadAffinity);
            mSetThreadRadioButton.PropertySpecifier = new ProcessorAffinityOperationPropertySpecifier(ProcessorAffinityOperation.SetThreadAffinity);

            mExprEditBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Expr");

            // The expression must evaluate to a single integer representation. It is I8 when the
            // running process is 64-bit and I4 otherwise, so the accepted width follows the
            // process that hosts the editor.
            EvaluationTypes processorAffinityType = Engine.NewEvaluationTypes(2);
            PropertyRepresentations rep = Environment.Is64BitProcess ? PropertyRepresentations.I8 : PropertyRepresentations.I4;
            processorAffinityType.AllowedRepresentations = new PropertyRepresentations[] { rep };
            mExprEditBox.SetValidEvaluationTypes(processorAffinityType);
            mExprEditBox.ErrorCheck = ErrorCheck.RequireObject;
        }

        protected override void RefreshContents(RefreshReasons refreshReason)
        {
            // The context is set before RefreshControlValue so the expression box reads and checks
            // Expr against the current edit context.
            PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mExprEditBox.Context = context;
            mExprEditBox.RefreshControlValue();
            mGetSystemRadioButton.RefreshControlValue();
            mGetProcessRadioButton.RefreshControlValue();
            mSetProcessRadioButton.RefreshControlValue();
            mGetThreadRadioButton.RefreshControlValue();
            mSetThreadRadioButton.RefreshControlValue();
            // This runs after the buttons reload, so visibility and label text reflect the
            // Operation value just read rather than the previous one.
            UpdateVisibleOperationControls();
        }

        protected override void RegisterForGotoLocation()
        {
            RegisterControlForGotoLocation(mGetSystemRadioButton);
            // Going to the expression is allowed only when an operation is known, because the
            // expression box is hidden while the operation is None.
            RegisterControlForGotoLocation(mExprEditBox, CanGotoExpression);
        }

        private bool CanGotoExpression(StepCollection selectedSteps)
        {
            return GetOperation() != ProcessorAffinityOperation.None;
        }

        private void UpdateVisibleOperationControls()
        {
            ProcessorAffinityOperation operation = GetOperation();
            mAffinityDescriptionLabel.Visible = operation != ProcessorAffinityOperation.None;
            mExprEditBox.Visible = operation != ProcessorAffinityOperation.None;
            mProcessorAffinityInfoLabel.Visible = operation != ProcessorAffinityOperation.None;

            // None has no case, so the label and command text keep their previous values, but the
            // visibility settings above have already hidden those controls.
            switch (operation)
            {
                case ProcessorAffinityOperation.GetSystemAffinity:
                    mAffinityDescriptionLabel.Text = Translator.Translate("GET_SYSTEM_AFFINITY_LBL");
                    mExprEditBox.CommandDescription = Translator.Translate("GET_SYSTEM_STORE_LOCATION");
                    break;
                case ProcessorAffinityOperation.GetProcessAffinity:
                    mAffinityDescriptionLabel.Text = Translator.Translate("GET_PROCESS_AFFINITY_LBL");
                    mExprEditBox.CommandDescription = Translator.Translate("GET_PROCESS_STORE_LOCATION");
                    break;
                case ProcessorAffinityOperation.SetProcessAffinity:
                    mAffinityDescriptionLabel.Text = Translator.Translate("SET_PROCESS_AFFINITY_LBL");
                    mExprEditBox.CommandDescription = Translator.Translate("EDIT_PROCESS_STORE_LOCATION");
                    break;
                case ProcessorAffinityOperation.GetThreadAffinity:
                    mAffinityDescriptionLabel.Text = Translator.Translate("GET_THREAD_AFFINITY_LBL");
                    mExprEditBox.CommandDescription = Translator.Translate("GET_THREAD_STORE_LOCATION");
                    break;
                case ProcessorAffinityOperation.SetThreadAffinity:
                    mAffinityDescriptionLabel.Text = Translator.Translate("SET_THREAD_AFFINITY_LBL");
                    mExprEditBox.CommandDescription = Translator.Translate("EDIT_THREAD_STORE_LOCATION");
                    break;
            }
        }

        private ProcessorAffinityOperation GetOperation()
        {
            ProcessorAffinityOperation operation = ProcessorAffinityOperation.None;
            double operationValue;
            // If the value cannot be read, the method returns None, which hides the expression
            // controls.
            if (SelectedSteps.GetPropertyAccessor("Operation").TryGetValue(out operationValue))
            {
                int intOperation = (int)operationValue;
                // IsDefined rejects a stored value such as 7, which leaves None. A stored -1 is
                // defined and also maps to None.
                if (Enum.IsDefined(typeof(ProcessorAffinityOperation), intOperation))
                {
                    operation = (ProcessorAffinityOperation)intOperation;
                }
            }

            return operation;
        }

        #region Help support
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
                return 9812;
            }
        }
        #endregion
        
        #region Event handlers
        /// <summary>
        /// All five radio buttons share this handler, so any committed choice refreshes the label
        /// and expression text at once.
        /// </summary>
        private void mRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleOperationControls();
        }
        #endregion
    }
}

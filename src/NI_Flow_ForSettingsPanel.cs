/*
 * Edits the settings of a For-loop step, offering either a fixed form (a loop count and a loop
 * variable) or a custom form (initialization, condition and increment expressions). Both radio
 * buttons are bound to the same "CustomLoop" property, and NegateValue is set on the fixed one.
 * The fixed-form boxes do not map to stored properties. Two property specifiers derive their
 * values from the stored initialization and condition expressions through ForUtils. When either
 * box is set, its specifier rebuilds all three expressions from that value plus the other box's
 * current text. RefreshContents binds every control to the edit context, reloads values, then
 * recomputes the enabled and read-only state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Besides the settings UI, the panel implements IHelpSupport by returning a help file path and
    /// a help ID.
    /// </summary>
    internal class NI_Flow_ForSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary>
        /// Holds the fixed-form controls: the loop-count box, the loop-variable box and their
        /// labels.
        /// </summary>
        protected NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;
        /// <summary>
        /// Holds mTableLayoutPanel, which stacks the three custom-expression boxes under their
        /// labels.
        /// </summary>
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox2;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel1;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mNumLoopsExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel2;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLoopVarExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mCondExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel3;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mInitExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel4;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mIncExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel5;
        /// <summary>
        /// Shares the "CustomLoop" property with mIsFixedRadioButton; its Checked state is what
        /// IsCustom reports.
        /// </summary>
        protected NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mIsCustomRadioButton;
        protected NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mIsFixedRadioButton;
        /// <summary>
        /// Six rows alternate between fixed 18-pixel label rows and expression rows that split the
        /// remaining height about evenly.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        /// <summary>
        /// Designer container, released in Dispose only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public NI_Flow_ForSettingsPanel()
        {
            // Required by the Windows Form Designer
            InitializeComponent();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit Dispose call, not during
            // finalization.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // The base class is disposed in both cases so it can release its own resources.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout. CommittedValue handlers are wired only for the two radio
        /// buttons and the two fixed-form boxes. The three custom-expression boxes get none, so
        /// editing them triggers no refresh of the other controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_Flow_ForSettingsPanel));
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mLoopVarExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabel2 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mNumLoopsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mIsFixedRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.tsGroupBox2 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tsLabel4 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mIncExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabel5 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mInitExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mCondExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabel3 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mIsCustomRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.tsGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoopVarExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLoopsExprEdit)).BeginInit();
            this.tsGroupBox2.SuspendLayout();
            this.mTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIncExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInitExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCondExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // tsGroupBox1
            // 
            this.tsGroupBox1.Controls.Add(this.mLoopVarExprEdit);
            this.tsGroupBox1.Controls.Add(this.tsLabel2);
            this.tsGroupBox1.Controls.Add(this.mNumLoopsExprEdit);
            this.tsGroupBox1.Controls.Add(this.tsLabel1);
            this.tsGroupBox1.Location = new System.Drawing.Point(8, 8);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(306, 141);
            this.tsGroupBox1.TabIndex = 1;
            this.tsGroupBox1.TabStop = false;
            // 
            // mLoopVarExprEdit
            // 
            this.mLoopVarExprEdit.CommandDescription = "EDIT_LOOP_VARIABLE";
            this.mLoopVarExprEdit.Label = this.tsLabel2;
            this.mLoopVarExprEdit.Location = new System.Drawing.Point(8, 105);
            this.mLoopVarExprEdit.Name = "mLoopVarExprEdit";
            this.mLoopVarExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLoopVarExprEdit.OcxState")));
            this.mLoopVarExprEdit.Size = new System.Drawing.Size(291, 19);
            this.mLoopVarExprEdit.TabIndex = 3;
            this.mLoopVarExprEdit.CommittedValue += new System.EventHandler(this.mLoopVarExprEdit_CommittedValue);
            // 
            // tsLabel2
            // 
            this.tsLabel2.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel2.Location = new System.Drawing.Point(8, 85);
            this.tsLabel2.Name = "tsLabel2";
            this.tsLabel2.Size = new System.Drawing.Size(88, 13);
            this.tsLabel2.TabIndex = 2;
            this.tsLabel2.Text = "LOOPVARIABLE";
            // 
            // mNumLoopsExprEdit
            // 
            this.mNumLoopsExprEdit.CommandDescription = "EDIT_NUMBER_OF_LOOP";
            this.mNumLoopsExprEdit.Label = this.tsLabel1;
            this.mNumLoopsExprEdit.Location = new System.Drawing.Point(8, 47);
            this.mNumLoopsExprEdit.Name = "mNumLoopsExprEdit";
            this.mNumLoopsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mNumLoopsExprEdit.OcxState")));
            this.mNumLoopsExprEdit.Size = new System.Drawing.Size(291, 19);
            this.mNumLoopsExprEdit.TabIndex = 1;
            this.mNumLoopsExprEdit.CommittedValue += new System.EventHandler(this.mNumLoopsExprEdit_CommittedValue);
            // 
            // tsLabel1
            // 
            this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel1.Location = new System.Drawing.Point(8, 30);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(104, 13);
            this.tsLabel1.TabIndex = 0;
            this.tsLabel1.Text = "NUMBEROFLOOPS";
            // 
            // mIsFixedRadioButton
            // 
            this.mIsFixedRadioButton.AutoSize = true;
            this.mIsFixedRadioButton.CommandDescription = "CHANGE_FOR_LOOP_KIND";
            this.mIsFixedRadioButton.DefaultValue = true;
            this.mIsFixedRadioButton.Location = new System.Drawing.Point(16, 8);
            this.mIsFixedRadioButton.Name = "mIsFixedRadioButton";
            this.mIsFixedRadioButton.NegateValue = true;
            this.mIsFixedRadioButton.Size = new System.Drawing.Size(153, 17);
            this.mIsFixedRadioButton.TabIndex = 0;
            this.mIsFixedRadioButton.Text = "FIXEDNUMBEROFLOOPS";
            this.mIsFixedRadioButton.CommittedValue += new System.EventHandler(this.mIsFixedRadioButton_CommittedValue);
            // 
            // tsGroupBox2
            // 
            this.tsGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tsGroupBox2.Controls.Add(this.mTableLayoutPanel);
            this.tsGroupBox2.Location = new System.Drawing.Point(320, 8);
            this.tsGroupBox2.Name = "tsGroupBox2";
            this.tsGroupBox2.Size = new System.Drawing.Size(424, 219);
            this.tsGroupBox2.TabIndex = 3;
            this.tsGroupBox2.TabStop = false;
            // 
            // mTableLayoutPanel
            // 
            this.mTableLayoutPanel.ColumnCount = 1;
            this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mTableLayoutPanel.Controls.Add(this.tsLabel4, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mIncExprEdit, 0, 5);
            this.mTableLayoutPanel.Controls.Add(this.mInitExprEdit, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mCondExprEdit, 0, 3);
            this.mTableLayoutPanel.Controls.Add(this.tsLabel5, 0, 4);
            this.mTableLayoutPanel.Controls.Add(this.tsLabel3, 0, 2);
            this.mTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            this.mTableLayoutPanel.RowCount = 6;
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.mTableLayoutPanel.Size = new System.Drawing.Size(418, 200);
            this.mTableLayoutPanel.TabIndex = 6;
            // 
            // tsLabel4
            // 
            this.tsLabel4.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel4.Location = new System.Drawing.Point(3, 3);
            this.tsLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.tsLabel4.Name = "tsLabel4";
            this.tsLabel4.Size = new System.Drawing.Size(126, 12);
            this.tsLabel4.TabIndex = 0;
            this.tsLabel4.Text = "INITIALIZATION_LABEL";
            // 
            // mIncExprEdit
            // 
            this.mIncExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mIncExprEdit.CommandDescription = "EDIT_INCREMENT";
            this.mIncExprEdit.Label = this.tsLabel5;
            this.mIncExprEdit.Location = new System.Drawing.Point(3, 153);
            this.mIncExprEdit.Name = "mIncExprEdit";
            this.mIncExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mIncExprEdit.OcxState")));
            this.mIncExprEdit.Size = new System.Drawing.Size(412, 44);
            this.mIncExprEdit.TabIndex = 5;
            // 
            // tsLabel5
            // 
            this.tsLabel5.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel5.Location = new System.Drawing.Point(3, 135);
            this.tsLabel5.Margin = new System.Windows.Forms.Padding(3);
            this.tsLabel5.Name = "tsLabel5";
            this.tsLabel5.Size = new System.Drawing.Size(110, 12);
            this.tsLabel5.TabIndex = 4;
            this.tsLabel5.Text = "INCREMENT_LABEL";
            // 
            // mInitExprEdit
            // 
            this.mInitExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mInitExprEdit.CommandDescription = "EDIT_INITIALIZATION";
            this.mInitExprEdit.Label = this.tsLabel4;
            this.mInitExprEdit.Location = new System.Drawing.Point(3, 21);
            this.mInitExprEdit.Name = "mInitExprEdit";
            this.mInitExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInitExprEdit.OcxState")));
            this.mInitExprEdit.Size = new System.Drawing.Size(412, 42);
            this.mInitExprEdit.TabIndex = 1;
            // 
            // mCondExprEdit
            // 
            this.mCondExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCondExprEdit.CommandDescription = "EDIT_CONDITION";
            this.mCondExprEdit.Label = this.tsLabel3;
            this.mCondExprEdit.Location = new System.Drawing.Point(3, 87);
            this.mCondExprEdit.Name = "mCondExprEdit";
            this.mCondExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mCondExprEdit.OcxState")));
            this.mCondExprEdit.Size = new System.Drawing.Size(412, 42);
            this.mCondExprEdit.TabIndex = 3;
            // 
            // tsLabel3
            // 
            this.tsLabel3.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel3.Location = new System.Drawing.Point(3, 69);
            this.tsLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.tsLabel3.Name = "tsLabel3";
            this.tsLabel3.Size = new System.Drawing.Size(106, 12);
            this.tsLabel3.TabIndex = 2;
            this.tsLabel3.Text = "CONDITION_LABEL";
            // 
            // mIsCustomRadioButton
            // 
            this.mIsCustomRadioButton.AutoSize = true;
            this.mIsCustomRadioButton.CommandDescription = "CHANGE_FOR_LOOP_KIND";
            this.mIsCustomRadioButton.Location = new System.Drawing.Point(328, 8);
            this.mIsCustomRadioButton.Name = "mIsCustomRadioButton";
            this.mIsCustomRadioButton.Size = new System.Drawing.Size(100, 17);
            this.mIsCustomRadioButton.TabIndex = 2;
            this.mIsCustomRadioButton.Text = "CUSTOMLOOP";
            this.mIsCustomRadioButton.CommittedValue += new System.EventHandler(this.mIsCustomRadioButton_CommittedValue);
            // 
            // NI_Flow_ForSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mIsCustomRadioButton);
            this.Controls.Add(this.mIsFixedRadioButton);
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.tsGroupBox2);
            this.Name = "NI_Flow_ForSettingsPanel";
            this.ResourceStringCategory = "NI_FLOW_FOR_STEP_TYPE";
            this.tsGroupBox1.ResumeLayout(false);
            this.tsGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoopVarExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumLoopsExprEdit)).EndInit();
            this.tsGroupBox2.ResumeLayout(false);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIncExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInitExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCondExprEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize()
        {
            // The base setup runs first, before any control receives its property specifier.
            base.Initialize();

            // Both buttons edit the same step property. The fixed button carries NegateValue and
            // DefaultValue = true, so the two are not independent settings.
            mIsCustomRadioButton.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CustomLoop");
            mIsFixedRadioButton.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CustomLoop");
            // Each fixed-form specifier holds the other box because a set needs both values. For
            // example, committing "10" in the count box while the variable box shows "Locals.i"
            // makes NumLoopsPropertySpecifier.SetValue pass ("Locals.i", "10") to
            // BuildCustomLoopData.
            mNumLoopsExprEdit.PropertySpecifier = new NumLoopsPropertySpecifier(mLoopVarExprEdit);
            mLoopVarExprEdit.PropertySpecifier = new LoopVarPropertySpecifier(mNumLoopsExprEdit);
            // The custom-expression boxes are bound directly to the stored properties, unlike the
            // two fixed-form boxes.
            mInitExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("InitializationExpr");
            mCondExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ConditionExpr");
            mIncExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("IncrementExpr");
        }

        /// <summary>
        /// RefreshContents
        /// </summary>
        /// <param name="refreshReason"></param>
        protected override void RefreshContents(RefreshReasons refreshReason) {
            // The "as" cast yields null when the edit context is not a PropertyObject, and that
            // null then becomes every box's context.
            PropertyObject editContext = (((PropertySource)SelectedSteps).EditManager.EditContext as PropertyObject);
            mNumLoopsExprEdit.Context = editContext;
            mLoopVarExprEdit.Context = editContext;
            mInitExprEdit.Context = editContext;
            mCondExprEdit.Context = editContext;
            mIncExprEdit.Context  = editContext;

            // The radio buttons are refreshed before UpdateEnable runs, because UpdateEnable reads
            // their Checked state rather than the step.
            mIsCustomRadioButton.RefreshControlValue();
            mIsFixedRadioButton.RefreshControlValue();
            mNumLoopsExprEdit.RefreshControlValue();
            mLoopVarExprEdit.RefreshControlValue();
            mInitExprEdit.RefreshControlValue();
            mCondExprEdit.RefreshControlValue();
            mIncExprEdit.RefreshControlValue();

            // Enabling runs last so it reflects the values just loaded.
            UpdateEnable();
        }
 
        /// <summary>
        /// RegisterForGotoLocation
        /// </summary>
        protected override void RegisterForGotoLocation() {
            // Only the fixed radio button and the three custom-expression boxes are registered;
            // the loop-count and loop-variable boxes are not.
            base.RegisterControlForGotoLocation(mIsFixedRadioButton);
            base.RegisterControlForGotoLocation(mInitExprEdit);
            base.RegisterControlForGotoLocation(mIncExprEdit);
            base.RegisterControlForGotoLocation(mCondExprEdit);
        }
 
        #region Private Implementation

        /// <summary>
        /// Fixed-form boxes are disabled outright, while custom-expression boxes stay enabled but
        /// read-only. The two checks are independent: if neither button is checked, the fixed boxes
        /// are disabled and the custom boxes are read-only.
        /// </summary>
        private void UpdateEnable() {
            bool fixedLoop = IsFixed;
            bool readOnly = !IsCustom;
            mNumLoopsExprEdit.Enabled = fixedLoop;
            mLoopVarExprEdit.Enabled  = fixedLoop;

            mInitExprEdit.ReadOnly = readOnly;
            mCondExprEdit.ReadOnly = readOnly;
            mIncExprEdit.ReadOnly  = readOnly;
        }

        /// <summary>
        /// Committing a fixed-form value rewrites the stored initialization, condition and
        /// increment expressions through the specifiers, so these three boxes must re-read the step
        /// to show the new text.
        /// </summary>
        private void UpdateExpressionsForFixedLoop() {
            mInitExprEdit.RefreshControlValue();
            mIncExprEdit.RefreshControlValue();
            mCondExprEdit.RefreshControlValue();
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Reads the control's state, not the step, so the value is current only after
        /// RefreshControlValue has run.
        /// </summary>
        private bool IsCustom {
            get {
                return mIsCustomRadioButton.Checked;
            }
        }

        private bool IsFixed {
            get {
                return mIsFixedRadioButton.Checked;
            }
        }
        #endregion

        #region IHelpSupport Members

        ///<summary>
        /// The path and name of the file containing documentation for this control.
        ///</summary>
        public string HelpFilePath
        {	
            // No help file path is supplied; only HelpID identifies the help topic.
            get
            {	
                return String.Empty; 
            }
        }

        /// <summary>
        /// HelpID
        /// </summary>
        public int HelpID
        {	
            get
            {
                return 9199; // don't use 0
            }
        }
        #endregion

        /// <summary>
        /// Switching to custom leaves the stored expressions unchanged, so only the enabled and
        /// read-only state needs updating.
        /// </summary>
        private void mIsCustomRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateEnable();
        }

        /// <summary>
        /// Switching to fixed may change the stored expressions, so the custom boxes are re-read
        /// before the enabled state is recomputed.
        /// </summary>
        private void mIsFixedRadioButton_CommittedValue(object sender, EventArgs e)
        {
            UpdateExpressionsForFixedLoop();
            UpdateEnable();
        }

        /// <summary>
        /// The count commit has already rewritten all three stored expressions, and the custom
        /// boxes re-read them here.
        /// </summary>
        private void mNumLoopsExprEdit_CommittedValue(object sender, EventArgs e)
        {
            UpdateExpressionsForFixedLoop();
        }

        private void mLoopVarExprEdit_CommittedValue(object sender, EventArgs e)
        {
            // Same as the count box: a committed loop variable rebuilds the stored expressions,
            // and the custom boxes show the result.
            UpdateExpressionsForFixedLoop();
        }
    }

    /// <summary>
    /// This class intercepts gets and sets of the "LoopVariable" property to present the user interface.
    /// </summary>
    internal class LoopVarPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        /// <summary>
        /// The count box whose live Text supplies the count half of each rebuilt loop.
        /// </summary>
        private TSExprTextBox mNumLoopsExprEdit;
        
        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="numLoopsExprEdit">The control that shows and edits the "NumLoops" expression</param>
        public LoopVarPropertySpecifier(TSExprTextBox numLoopsExprEdit)
            : base("", new string[0])
        {
            mNumLoopsExprEdit = numLoopsExprEdit;
        }
        
        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.Get method.  This method returns the value of the "LoopVariable"
        /// property to use for the user interface specified by this class.
        /// </summary>
        public object GetValue(object stepObject)
        {
            // Only the first two outputs feed the conversion; incExpr is read but not used here.
            string initExpr, condExpr;
            string incExpr;

            // Get the value of the underlying step type properties
            ForUtils.GetForLoopData(stepObject as PropertyObject, out initExpr, out condExpr, out incExpr);

            // convert the underlying data to the data use by this user interface.
            string loopVar;
            string numLoops;
            // Both fixed-form values are derived from the initialization and condition
            // expressions, but only the loop variable is returned.
            ForUtils.GetNonCustomLoopData(initExpr, condExpr, out loopVar, out numLoops);

            // return the temporary property value
            return loopVar;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.Set method.  This method sets the value of the "LoopVariable"
        /// property to the selected step.
        /// </summary>
        public void SetValue(object stepObject, object newValue)
        {
            string newInitExpr;
            string newCondExpr;
            string newIncExpr;

            // A null newValue passes through as null; a non-string value throws
            // InvalidCastException.
            string newLoopVar = (string)newValue;
            // The count comes from what the box currently shows, not from the step, so uncommitted
            // text in that box is used.
            string newNumLoops = mNumLoopsExprEdit.Text;

            // convert the data to the underlying "real" step type's properties
            ForUtils.BuildCustomLoopData(newLoopVar, newNumLoops, out newInitExpr, out newCondExpr, out newIncExpr);

            // set the "real" step type properties
            ForUtils.SetForLoopData(stepObject as PropertyObject, newInitExpr, newCondExpr, newIncExpr);
        }


        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.GetStateForUndo method.  This method Gets the value of the "LoopVariable"
        /// property to be placed on the undo stack.
        /// </summary>
        public object GetStateForUndo(object stepObject)
        {
            // The undo state is just the derived loop-variable string, not the three stored
            // expressions.
            return this.GetValue(stepObject);
        }
        
        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.RestoreStateForUndo method.  This method sets the value of the 
        /// "LoopVariable" property to perform an undo operation.
        /// </summary>
        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            // Undo replays through SetValue, so the expressions are rebuilt with whatever count
            // the count box shows at undo time.
            this.SetValue(stepObject, stateObject);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary> 
        /// Implements the IPropertySpecifier.IsEditable method.  This method determines if the "LoopVariable"
        /// property may be edited and therefore shown in the UI.
        /// </summary>
        public bool IsEditable(object stepObject)
        {
            // Editability is decided entirely by ForUtils from the step object.
            return ForUtils.IsEditable(stepObject as PropertyObject);
        }

        /// <summary>
        /// Returns null because HasDefaultValue reports false.
        /// </summary>
        public object GetDefaultValue(object rootPropertyObject)
        {
            return null;    //This specifier does not specify a default value.
        }

        /// <summary>
        /// Overrides the base to state that this specifier supplies no default value.
        /// </summary>
        public override bool HasDefaultValue
        {
            get
            {
                return false;   //This specifier does not specify a default value.
            }
        }
    }

    /// <summary>
    /// This class intercepts gets and sets of the "NumLoops" property to present the user interface.
    /// </summary>
    internal class NumLoopsPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        /// <summary>
        /// The loop-variable box whose live Text supplies the variable half of each rebuilt loop.
        /// </summary>
        private TSExprTextBox mLoopVarExprEdit;
        
        public NumLoopsPropertySpecifier(TSExprTextBox loopVarExprEdit)
            : base("", new string[0])
        {
            mLoopVarExprEdit = loopVarExprEdit;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.Get method.  This method returns the value of the "NumLoops"
        /// property to use for the user interface specified by this class.
        /// </summary>
        public object GetValue(object stepObject)
        {
            string initExpr, condExpr;
            string incExpr;

            // Get the value of the underlying step type properties.
            ForUtils.GetForLoopData(stepObject as PropertyObject, out initExpr, out condExpr, out incExpr);

            // Convert the underlying data to the data use by this user interface.
            string loopVar;
            string numLoops;
            // Uses the same derivation as LoopVarPropertySpecifier.GetValue but returns only the
            // count.
            ForUtils.GetNonCustomLoopData(initExpr, condExpr, out loopVar, out numLoops);

            // return the temporary property value
            return numLoops;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.Set method.  This method sets the value of the "NumLoops"
        /// property to the selected steps.
        /// </summary>
        public void SetValue(object stepObject, object newValue)
        {
            string newInitExpr;
            string newCondExpr;
            string newIncExpr;

            // The loop variable comes from the box's current text rather than from the stored step
            // expressions.
            string newLoopVar = mLoopVarExprEdit.Text;
            string newNumLoops = (string)newValue;

            // Convert the data to the underlying "real" step type's properties
            ForUtils.BuildCustomLoopData(newLoopVar, newNumLoops, out newInitExpr, out newCondExpr, out newIncExpr);

            // set the "real" step type properties
            ForUtils.SetForLoopData(stepObject as PropertyObject, newInitExpr, newCondExpr, newIncExpr);
        }


        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.GetStateForUndo method.  This method Gets the value of the "NumLoops"
        /// property to be placed on the undo stack.
        /// </summary>
        public object GetStateForUndo(object stepObject)
        {
            // The undo state is the derived count string only.
            return this.GetValue(stepObject);
        }
        
        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.RestoreStateForUndo method.  This method sets the value of the 
        /// "NumLoops" property to perform an undo operation.
        /// </summary>
        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            // Restoring rebuilds all three expressions using the loop-variable box's text at undo
            // time.
            this.SetValue(stepObject, stateObject);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Implements the IPropertySpecifier.IsEditable method.  This method determines if the "NumLoops"
        /// property may be edited and therefore shown in the UI.
        /// </summary>
        public bool IsEditable(object stepObject)
        {
            // Shares the same ForUtils editability rule as the loop-variable specifier.
            return ForUtils.IsEditable(stepObject as PropertyObject);
        }
    
        public object GetDefaultValue(object rootPropertyObject)
        {
            return null;    //this specifier does not specify a default value
        }

        /// <summary>
        /// Reports no default, matching the null from GetDefaultValue.
        /// </summary>
        public override bool HasDefaultValue
        {
            get
            {
                return false;   //this specifier does not specify a default value
            }
        }
    }
}

/*
 * Provides the settings control for the Get Status operation of a lock step. It pairs a lock
 * name-or-reference editor with a two-row property panel that holds the optional already-exists
 * and threads-waiting expressions. Initialize stores the parent panel, builds the rows through a
 * PropertyListPropertyPanelManager and sizes the panel. RefreshContents loads values for a step
 * context. Resizing the panel recomputes column widths so the label column fits the longer
 * translated label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class LockGetStatusUserControl : System.Windows.Forms.UserControl
    {
        private StepSettingsPanel mParentPanel = null;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLockNameExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLockNameLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl mPropertyPanelControl;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOptionalLabel;
        /// <summary>
        /// Created in Initialize; it owns the two rows shown in mPropertyPanelControl and is
        /// refreshed and registered as a unit.
        /// </summary>
        private NationalInstruments.TestStand.SeqEdit.Support.PropertyListPropertyPanelManager mPropertyPanelManager;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both read through mParentPanel, so they are usable only after Initialize.
        /// </summary>
        private NationalInstruments.TestStand.Interop.API.Engine Engine { get { return mParentPanel.Engine; } }
        private ITranslator Translator
        { get { return mParentPanel.Translator; } }

        public NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox LockNameExprEdit
        {
            get { return mLockNameExprEdit; }

        }

        public LockGetStatusUserControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockGetStatusUserControl));
            this.mLockNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mLockNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
            this.mOptionalLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mLockNameExprEdit
            // 
            this.mLockNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.mLockNameExprEdit.CommandDescription = "EDIT_LOCK_NAME";
            this.mLockNameExprEdit.DisplayString = "";
            this.mLockNameExprEdit.Label = this.mLockNameLabel;
            this.mLockNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mLockNameExprEdit.Name = "mLockNameExprEdit";
            this.mLockNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLockNameExprEdit.OcxState")));
            this.mLockNameExprEdit.Size = new System.Drawing.Size(310, 19);
            this.mLockNameExprEdit.TabIndex = 1;
            // 
            // mLockNameLabel
            // 
            this.mLockNameLabel.AutoSize = false;
            this.mLockNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mLockNameLabel.Name = "mLockNameLabel";
            this.mLockNameLabel.Size = new System.Drawing.Size(257, 44);
            this.mLockNameLabel.TabIndex = 0;
            this.mLockNameLabel.Text = "LOCK_NAME_REF_EXPRESSION";
            // 
            // mPropertyPanelControl
            // 
            this.mPropertyPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.mPropertyPanelControl.AutoSize = true;
            this.mPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
            this.mPropertyPanelControl.HierarchicalView = false;
            this.mPropertyPanelControl.Location = new System.Drawing.Point(15, 82);
            this.mPropertyPanelControl.Name = "mPropertyPanelControl";
            this.mPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
            this.mPropertyPanelControl.Size = new System.Drawing.Size(573, 46);
            this.mPropertyPanelControl.TabIndex = 2;
            this.mPropertyPanelControl.Resize += new System.EventHandler(this.mPropertyPanelControl_Resize);
            // 
            // mOptionalLabel
            // 
            this.mOptionalLabel.Location = new System.Drawing.Point(12, 66);
            this.mOptionalLabel.Name = "mOptionalLabel";
            this.mOptionalLabel.Size = new System.Drawing.Size(61, 13);
            this.mOptionalLabel.TabIndex = 2;
            this.mOptionalLabel.Text = "OPTIONAL";
            // 
            // LockGetStatusUserControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.mOptionalLabel);
            this.Controls.Add(this.mPropertyPanelControl);
            this.Controls.Add(this.mLockNameExprEdit);
            this.Controls.Add(this.mLockNameLabel);
            this.Name = "LockGetStatusUserControl";
            this.Size = new System.Drawing.Size(600, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Must run before RefreshContents and RegisterControlForGotoLocation, because it stores
        /// the parent panel and creates the row manager. mParentPanel is assigned before the first
        /// use of Translator or Engine, both of which depend on it.
        /// </summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            {
                mPropertyPanelControl.GridLines = true;
                mParentPanel = parentPanel;
                mLockNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
                // Unlike the Create control's editor, this name editor accepts either a string or
                // a reference.
                mLockNameExprEdit.RequiredTypes = (int)(PropertyValueTypeFlags.PropValTypeFlag_String | PropertyValueTypeFlags.PropValTypeFlag_Reference);
                mLockNameExprEdit.ErrorCheck = ErrorCheck.SynchronousOnValid;

                mPropertyPanelManager = new PropertyListPropertyPanelManager(mPropertyPanelControl);

                // Create the "Already Exists" row
                IPropertySpecifier alreadyExistsSpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
                // Each row binds a step property to an expression editor. Its valid evaluation
                // type comes from an engine-created type set: Boolean here, Number for the threads
                // row below.
                ExprTextBoxPropertyPanelCellBinder existingExprBinder = new ExprTextBoxPropertyPanelCellBinder(alreadyExistsSpecifier, Translator.Translate("EDIT_ALREADY_EXISTS"));
                EvaluationTypes boolType = Engine.NewEvaluationTypes((int)PropertyValueTypeFlags.PropValTypeFlag_Boolean);
                existingExprBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = boolType;
                existingExprBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.SynchronousOnValid;

                // Create the "Number of Threads" row
                IPropertySpecifier numThreadsSpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsWaitingExpr");
                ExprTextBoxPropertyPanelCellBinder numThreadsExprBinder = new ExprTextBoxPropertyPanelCellBinder(numThreadsSpecifier, Translator.Translate("EDIT_NUM_THR_EXPR"));
                EvaluationTypes numericType = Engine.NewEvaluationTypes((int)PropertyValueTypeFlags.PropValTypeFlag_Number);
                numThreadsExprBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = numericType;
                numThreadsExprBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.SynchronousOnValid;

                // Rows appear in the order they are added, which matches the two labels measured
                // in SetColumnSizes.
                mPropertyPanelManager.AddRow(Translator.Translate("LOCK_EXISTS"), existingExprBinder);
                mPropertyPanelManager.AddRow(Translator.Translate("NUM_THREADS"), numThreadsExprBinder);

                SetColumnSizes();

                // Resize the property panel to the correct height to show all properties.
                int numRows = 2;
                // With two rows this gives 2 * 23 + 4 = 50 pixels. numRows must change if rows are
                // added or removed.
                mPropertyPanelControl.Height = numRows * 23 + 4;
            }
        }


        /// <summary>
        /// Sizes the first column to the wider translated row label, measured in the parent panel's
        /// font, plus 5 pixels. The second column gets the rest of the client width less 4. For
        /// example, a 573-pixel client width and a 100-pixel widest label give 105 and 464.
        /// </summary>
        private void SetColumnSizes()
        {
            Size s = TextRenderer.MeasureText(Translator.Translate("LOCK_EXISTS"), mParentPanel.Font);
            int maxWidth = s.Width;
            s = TextRenderer.MeasureText(Translator.Translate("NUM_THREADS"), mParentPanel.Font);
            if (s.Width > maxWidth)
                maxWidth = s.Width;

            int clientWidth = mPropertyPanelControl.ClientRectangle.Width - 4;
            mPropertyPanelControl.Columns[0].Width = maxWidth + 5;
            mPropertyPanelControl.Columns[1].Width = clientWidth - maxWidth - 5;
        }

        /// <summary>
        /// Sets the context on both the panel and the name editor, then reloads the editor and lets
        /// the manager refresh its rows.
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            mPropertyPanelControl.Context = context;
            mLockNameExprEdit.Context = context;
            mLockNameExprEdit.RefreshControlValue();
            mPropertyPanelManager.Refresh();
        }

        /// <summary>
        /// SetColumnSizes indexes columns 0 and 1, so it is skipped while the panel has no columns.
        /// Otherwise it keeps the second column filling the anchored panel as its width changes.
        /// </summary>
        private void mPropertyPanelControl_Resize(object sender, EventArgs e)
        {
            if (mPropertyPanelControl.Columns.Count > 0)
            {
                SetColumnSizes();
            }
        }

        /// <summary>
        /// Registers the name editor and the whole row manager with the parent panel under one
        /// shared condition.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            PropertyLocationTable.BoolDelegate condition = new PropertyLocationTable.BoolDelegate(this.CanGotoGetStatus);
            mParentPanel.RegisterControlForGotoLocation(this.LockNameExprEdit, condition);
            mParentPanel.RegisterControlForGotoLocation(this.mPropertyPanelManager, condition);
        }

        /// <summary>
        /// Returns false if Operation cannot be read for the selection. Otherwise it is true only
        /// when the value cast to int equals LockOptions.GetStatus.
        /// </summary>
        private bool CanGotoGetStatus(StepCollection selectedSteps)
        {
            IPropertyValueAccessor accessor = selectedSteps.GetPropertyAccessor("Operation");
            double operation;
            return (accessor.TryGetValue(out operation) && (int)operation == (int)LockSettingsPanel.LockOptions.GetStatus);
        }
    }
}

/*
 * Provides the settings editor for a rendezvous step whose Operation is get-status: a text box for
 * the rendezvous name or reference expression, plus a three-row property grid for the expressions
 * that receive the status results. The parent step panel must call Initialize first, because the
 * Engine, Translator and font all come through it. After that, RefreshContents pushes each new
 * context into the name box and the grid. RegisterControlForGotoLocation lets the parent select
 * these controls from a variable link, but only when the selected steps use the get-status
 * operation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>Summary description for RendezvousGetStatusUserControl.</summary>
    public class RendezvousGetStatusUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Engine and Translator both read through mParentPanel, which stays null until Initialize
        /// runs, so neither may be used before that call.
        /// </summary>
        private Engine Engine
        {
            get { return mParentPanel.Engine; }
        }
        private ITranslator Translator
        {
            get { return mParentPanel.Translator; }
        }

        #region Public Members

        /// <summary>Get the <see cref="T:NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox"/> for specifying the Rendezvous Name property.</summary>
        public TSExprTextBox RenNameExprEdit
        {
            get { return mRenNameExprEdit; }
        }


        #region Constructor

        /// <summary>Default constructor</summary>
        public RendezvousGetStatusUserControl()
        {
            InitializeComponent();
        }

        #endregion


        #endregion
        #region Protected Members

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Private Members

        /// <summary>
        /// Creates the name box, its label, the optional caption and the property grid, then hooks
        /// the grid's Resize event. Grid rows and column widths are not set here; Initialize adds
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RendezvousGetStatusUserControl));
            this.mRenNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mRenNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
            this.mOptionalLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();

            ((System.ComponentModel.ISupportInitialize)(this.mRenNameExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mRenNameExprEdit
            // 
            this.mRenNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mRenNameExprEdit.CommandDescription = "EDIT_REN_NAME";
            this.mRenNameExprEdit.DisplayString = "";
            this.mRenNameExprEdit.Label = this.mRenNameLabel;
            this.mRenNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mRenNameExprEdit.Name = "mRenNameExprEdit";
            this.mRenNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mRenNameExprEdit.OcxState")));
            this.mRenNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mRenNameExprEdit.TabIndex = 1;
            // 
            // mRenNameLabel
            // 
            this.mRenNameLabel.AutoSize = false;
            this.mRenNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mRenNameLabel.Name = "mRenNameLabel";
            this.mRenNameLabel.Size = new System.Drawing.Size(257, 44);
            this.mRenNameLabel.TabIndex = 0;
            this.mRenNameLabel.Text = "REN_NAME_REF_EXPRESSION";

            // 
            // mPropertyPanelControl
            // 
            this.mPropertyPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mPropertyPanelControl.AutoSize = true;
            this.mPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
            this.mPropertyPanelControl.HierarchicalView = false;
            this.mPropertyPanelControl.Location = new System.Drawing.Point(15, 82);

            this.mPropertyPanelControl.Name = "mPropertyPanelControl";
            this.mPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
            this.mPropertyPanelControl.Size = new System.Drawing.Size(580, 128);
            this.mPropertyPanelControl.TabIndex = 3;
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
            // RendezvousGetStatusUserControl
            // 
            this.Controls.Add(this.mOptionalLabel);
            this.Controls.Add(this.mPropertyPanelControl);
            this.Controls.Add(this.mRenNameExprEdit);
            this.Controls.Add(this.mRenNameLabel);
            this.Name = "RendezvousGetStatusUserControl";
            this.Size = new System.Drawing.Size(607, 230);

            ((System.ComponentModel.ISupportInitialize)(this.mRenNameExprEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region Members
        /// <summary>
        /// Evaluation-type flags, each on its own bit so they can be OR-combined; for example,
        /// EvalTypeArray | EvalTypeString gives 12.
        /// </summary>
        private const int EvalTypeBoolean = 1;
        private const int EvalTypeNumber = 2;
        private const int EvalTypeString = 4;
        private const int EvalTypeArray = 8;

        /// <summary>
        /// Source of the engine, translator, font and goto-location registration for this control;
        /// null until Initialize sets it.
        /// </summary>
        private StepSettingsPanel mParentPanel = null;
        private TSExprTextBox mRenNameExprEdit;
        private TSLabel mRenNameLabel;
        private PropertyPanelControl mPropertyPanelControl;
        private TSLabel mOptionalLabel;
        /// <summary>
        /// Created in Initialize; the grid's rows are added and refreshed through this manager.
        /// </summary>
        private PropertyListPropertyPanelManager mPropertyPanelManager;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion
        #region Methods

        /// <summary>This method should be called from the parent panel's constructor.</summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Binds the name box to the NameOrRefExpr property of whatever context RefreshContents
            // later supplies.
            mRenNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");

            // The name expression may evaluate to a string or an array, and it is checked when the
            // box loses focus.
            mRenNameExprEdit.RequiredTypes = EvalTypeArray | EvalTypeString;
            mRenNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.OnKillFocus;

            // Init the PropertyPanelControl.
            this.mPropertyPanelControl.GridLines = true;

            this.mPropertyPanelManager = new PropertyListPropertyPanelManager(mPropertyPanelControl);


            // Create a cell binder for each row in the property panel.

            // Ren Exists text box cell - Expression
            IPropertySpecifier alreadyExistsSpec = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
            // Each binder ties one grid cell to one expression property and restricts its result
            // type: boolean for already-exists, number for the two thread counts below.
            ExprTextBoxPropertyPanelCellBinder alreadyExistsBinder = new ExprTextBoxPropertyPanelCellBinder(alreadyExistsSpec,
                                                                    Translator.Translate("EDIT_ALREADY_EXISTS"));
            alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(EvalTypeBoolean);
            alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.OnKillFocus;

            // Num Threads Waiting text box cell - Expression
            IPropertySpecifier numThreadsWaitingSpec = PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsWaitingExpr");
            ExprTextBoxPropertyPanelCellBinder numThreadsWaitingBinder = new ExprTextBoxPropertyPanelCellBinder(numThreadsWaitingSpec,
                                                                        Translator.Translate("EDIT_NUM_THREADS_WAITING"));
            numThreadsWaitingBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(EvalTypeNumber);
            numThreadsWaitingBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.OnKillFocus;

            // Rendezvous Count Out text box cell - Expression
            IPropertySpecifier countOutSpec = PropertyObjectCollectionBase.GetPropertySpecifier("RendezvousCountOutExpr");
            ExprTextBoxPropertyPanelCellBinder countOutBinder = new ExprTextBoxPropertyPanelCellBinder(countOutSpec,
                                                                  Translator.Translate("EDIT_NUM_THREADS_PER"));
            countOutBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(EvalTypeNumber);
            countOutBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.OnKillFocus;


            // Add property panel rows and cells to the property panel.
            this.mPropertyPanelManager.AddRow(Translator.Translate("REN_EXISTS"), alreadyExistsBinder);
            this.mPropertyPanelManager.AddRow(Translator.Translate("NUM_THR_WAIT"), numThreadsWaitingBinder);
            this.mPropertyPanelManager.AddRow(Translator.Translate("NUM_THR_PER"), countOutBinder);
            // Column widths are set only after the rows exist, and they are measured from the same
            // three translated captions used as row labels.
            SetColumnSizes();

            // Size the PropertyPanelControl to fit the current list of rows.
            int rows = 3;
            // Each row takes 23 pixels plus 4 overall, so 3 rows give 73. The 3 is fixed by hand
            // to match the three AddRow calls above.
            this.mPropertyPanelControl.Height = ((rows * 23) + 4);

        }
        /// <summary>
        /// Makes column 0 wide enough for the widest row caption and gives column 1 the rest. For
        /// example, caption widths of 90, 120 and 100 with a client width of 580 give maxSize 120,
        /// extraWidth 576, column 0 = 125 and column 1 = 451.
        /// </summary>
        private void SetColumnSizes()
        {
            // Size the first column of the Property Panel to fit the longest string from the list.
            int maxSize = TextRenderer.MeasureText(Translator.Translate("REN_EXISTS"), mParentPanel.Font).Width;
            int tempWidth = TextRenderer.MeasureText(Translator.Translate("NUM_THR_WAIT"), mParentPanel.Font).Width;
            if (tempWidth > maxSize)
                maxSize = tempWidth;

            tempWidth = TextRenderer.MeasureText(Translator.Translate("NUM_THR_PER"), mParentPanel.Font).Width;
            if (tempWidth > maxSize)
                maxSize = tempWidth;

            // Leaves 4 pixels of the client width unassigned, so the two columns together total
            // ClientRectangle.Width minus 4.
            int extraWidth = mPropertyPanelControl.ClientRectangle.Width - 4;

            mPropertyPanelControl.Columns[0].Width = maxSize + 5;
            mPropertyPanelControl.Columns[1].Width = extraWidth - maxSize - 5;
        }

        /// <summary>This method should be called whenever the parent panel's Context property changes.</summary>
        public void RefreshContents(PropertyObject context)
        {
            // The grid and name box get the new context before refreshing, so the refresh reads
            // values from that context.
            mPropertyPanelControl.Context = context;

            mRenNameExprEdit.Context = context;
            mRenNameExprEdit.RefreshControlValue();

            this.mPropertyPanelManager.Refresh();
        }
        /// <summary>
        /// Re-fits the columns whenever the grid resizes, for example from anchoring, but only once
        /// the grid reports columns to index.
        /// </summary>
        private void mPropertyPanelControl_Resize(object sender, EventArgs e)
        {
            if (this.mPropertyPanelControl.Columns.Count > 0)
                SetColumnSizes();
        }

        #endregion
        #region Registration
        /// <summary>This must be called by the RendezvousGetStatus panel so the control gets selected when clicking a variable link in the Parameters page.</summary>
        public void RegisterControlForGotoLocation()
        {
            // One delegate is shared by both registrations, so the name box and the grid are
            // either both reachable or both not.
            PropertyLocationTable.BoolDelegate inGetStatus = new PropertyLocationTable.BoolDelegate(CanGotoGetStatus);

            mParentPanel.RegisterControlForGotoLocation(mRenNameExprEdit, inGetStatus);
            mParentPanel.RegisterControlForGotoLocation(this.mPropertyPanelManager, inGetStatus);
        }
        /// <summary>
        /// Lets a goto-location jump land here only when the steps' Operation value reads as the
        /// get-status operation.
        /// </summary>
        private bool CanGotoGetStatus(StepCollection selectedSteps)
        {
            double optionsVal;

            IPropertyValueAccessor optionsAccessor = selectedSteps.GetPropertyAccessor("Operation");


            // If the value cannot be read, TryGetValue fails and the method returns false.
            // Otherwise the double is cast to the enum and compared.
            return optionsAccessor.TryGetValue(out optionsVal) && (DlgRendezvousOperation)optionsVal == DlgRendezvousOperation.eRendezvousOperationGetStatus;
        }

        #endregion
    }
}

/*
 * Provides the settings editor for a rendezvous step whose Operation is rendezvous: a text box for
 * the rendezvous name or reference expression, plus a timeout control bound to three step
 * properties. The parent panel must call Initialize before anything else, since Engine and
 * Translator read through it. Afterward, RefreshContents hands each new context to the name box
 * and the timeout control. RegisterControlForGotoLocation registers all four editable controls
 * with the parent, gated on the rendezvous operation.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>Summary description for RendezvousRendezvousUserControl.</summary>
    public class RendezvousRendezvousUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Both properties go through mParentPanel and therefore need Initialize to have run.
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
        public RendezvousRendezvousUserControl()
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
        /// Builds the name box, its label and the timeout control. The timeout control is anchored
        /// to the bottom and sides, so it stays at the bottom edge as the control resizes;
        /// everything that needs the parent panel waits for Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RendezvousRendezvousUserControl));
            this.mRenNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mRenNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTimeoutControl = new NationalInstruments.TestStand.StepTypeControls.TimeoutControl();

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
            this.mRenNameLabel.Size = new System.Drawing.Size(257, 68);
            this.mRenNameLabel.TabIndex = 0;
            this.mRenNameLabel.Text = "REN_NAME_REF_EXPRESSION";
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutControl.AutoScroll = true;
            this.mTimeoutControl.Location = new System.Drawing.Point(12, 143);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(585, 72);
            this.mTimeoutControl.TabIndex = 6;
            // 
            // RendezvousRendezvousUserControl
            // 
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mRenNameExprEdit);
            this.Controls.Add(this.mRenNameLabel);
            this.DoubleBuffered = true;
            this.Name = "RendezvousRendezvousUserControl";

            this.Size = new System.Drawing.Size(607, 230);

            ((System.ComponentModel.ISupportInitialize)(this.mRenNameExprEdit)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Members
        /// <summary>
        /// Bit flags OR-combined into the name box's required types; together they give 12.
        /// </summary>
        private const int EvalTypeString = 4;
        private const int EvalTypeArray = 8;

        private StepSettingsPanel mParentPanel = null;
        private TSExprTextBox mRenNameExprEdit;
        private TSLabel mRenNameLabel;
        private TimeoutControl mTimeoutControl;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion
        #region Methods

        /// <summary>This method should be called from the parent panel's constructor.</summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            // Must be set first, since every later member that uses Engine or Translator reads
            // through it.
            mParentPanel = parentPanel;                                                     

            mRenNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");

            // The timeout control manages three properties as one group: whether a timeout is
            // enabled, its expression, and whether a timeout raises an error.
            mTimeoutControl.Initialize(
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"), 
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"), 
                PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

            // The name expression may evaluate to a string or an array, and it is validated when
            // the box loses focus.
            this.mRenNameExprEdit.RequiredTypes = EvalTypeArray | EvalTypeString;

            this.mRenNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.OnKillFocus;
        }

        /// <summary>This must be called by the RendezvousRendezvous panel so the control gets selected when clicking a variable link in the Parameters page.</summary>
        public void RegisterControlForGotoLocation()
        {
            // All four controls share CanGotoRendezvous, so a variable link selects one of them
            // only when the chosen steps use the rendezvous operation; the three timeout
            // sub-controls are registered individually rather than as one control.
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox,
                                                     new PropertyLocationTable.BoolDelegate(CanGotoRendezvous));
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox,
                                                     new PropertyLocationTable.BoolDelegate(CanGotoRendezvous));
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit,
                                                     new PropertyLocationTable.BoolDelegate(CanGotoRendezvous));
            mParentPanel.RegisterControlForGotoLocation(mRenNameExprEdit,
                                                     new PropertyLocationTable.BoolDelegate(CanGotoRendezvous));
        }
        /// <summary>
        /// Returns false when the Operation value cannot be read. Otherwise it compares the value,
        /// cast to the enum, with the rendezvous operation.
        /// </summary>
        private bool CanGotoRendezvous(StepCollection selectedSteps)
        {
            double optionsVal;

            IPropertyValueAccessor optionsAccessor = selectedSteps.GetPropertyAccessor("Operation");


            return optionsAccessor.TryGetValue(out optionsVal) && (DlgRendezvousOperation)optionsVal == DlgRendezvousOperation.eRendezvousOperationRendezvous;
        }

        /// <summary>This method should be called whenever the parent panel's Context property changes.</summary>
        public void RefreshContents(PropertyObject context)
        {
            // The name box receives the context before RefreshControlValue, so it shows the new
            // step's value; the timeout control then refreshes against the same context.
            mRenNameExprEdit.Context = context;
            mRenNameExprEdit.RefreshControlValue();

            mTimeoutControl.RefreshContents(context);
        }
        #endregion
    }
}

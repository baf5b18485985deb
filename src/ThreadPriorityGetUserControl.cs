/*
 * Edits one expression stored in the step property "GetPriorityExpr" through a labelled expression
 * box. The owning settings panel calls Initialize first, which saves the parent panel and binds
 * the box to that property. RefreshContents then points the box at the step's edit context and
 * reloads the shown value. RegisterControlForGotoLocation hands the box to the parent panel
 * together with CanGotoGet, which accepts it only for steps whose Operation equals
 * GetThreadPriority.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.UI.Support;
using SeqEditSupport = NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class ThreadPriorityGetUserControl : System.Windows.Forms.UserControl
    {
        public ThreadPriorityGetUserControl()
        {
            InitializeComponent();
        }

        #region Private
        /// <summary>
        /// Reads through mParentPanel, so reading it before Initialize assigns the panel throws
        /// NullReferenceException.
        /// </summary>
        NationalInstruments.TestStand.Interop.API.Engine Engine
        {
            get
            {
                return mParentPanel.Engine;
            }
        }

        NationalInstruments.TestStand.SeqEdit.Support.ITranslator Translator
        {
            get
            {
                return mParentPanel.Translator;
            }
        }
        #endregion;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreadPriorityGetUserControl));
            this.mLocationExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mLocationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLocationExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mLocationExprEdit
            // 
            this.mLocationExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLocationExprEdit.CommandDescription = "EDIT_STORE_LOCATION";
            this.mLocationExprEdit.DisplayString = "";
            this.mLocationExprEdit.Label = this.mLocationLabel;
            this.mLocationExprEdit.Location = new System.Drawing.Point(15, 45);
            this.mLocationExprEdit.Name = "mLocationExprEdit";
            this.mLocationExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLocationExprEdit.OcxState")));
            this.mLocationExprEdit.Size = new System.Drawing.Size(575, 19);
            this.mLocationExprEdit.TabIndex = 1;
            // 
            // mLocationLabel
            // 
            this.mLocationLabel.AutoSize = false;
            this.mLocationLabel.Location = new System.Drawing.Point(12, 22);
            this.mLocationLabel.Name = "mLocationLabel";
            this.mLocationLabel.Size = new System.Drawing.Size(260, 32);
            this.mLocationLabel.TabIndex = 0;
            this.mLocationLabel.Text = "STORE_LOCATION";
            this.mLocationLabel.UseMnemonic = false;
            // 
            // ThreadPriorityGetUserControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.mLocationExprEdit);
            this.Controls.Add(this.mLocationLabel);
            this.DoubleBuffered = true;
            this.Name = "ThreadPriorityGetUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLocationExprEdit)).EndInit();
            this.ResumeLayout(false);

        }

        public void Initialize(SeqEditSupport.StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            this.mLocationExprEdit.PropertySpecifier = SeqEditSupport.PropertyObjectCollectionBase.GetPropertySpecifier("GetPriorityExpr");

            mLocationExprEdit.RequiredTypes = 2;
            mLocationExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.TypeCheck;            
        }

        public void RefreshContents(NationalInstruments.TestStand.Interop.API.PropertyObject context)
        {
            // Context is set before RefreshControlValue so that the reload reads from the current
            // edit context rather than a previous one.
            mLocationExprEdit.Context = context;
            this.mLocationExprEdit.RefreshControlValue();
        }

        public void RegisterControlForGotoLocation()
        {
            this.mParentPanel.RegisterControlForGotoLocation(this.mLocationExprEdit, this.CanGotoGet);
        }

        private bool CanGotoGet( SeqEditSupport.StepCollection selectedSteps )
        {
            double getOperationValue;
            SeqEditSupport.IPropertyValueAccessor operationPropertyAccessor = selectedSteps.GetPropertyAccessor("Operation");
            // Returns false when TryGetValue fails. Otherwise the double is truncated to int and
            // compared with GetThreadPriority (1), so 1.0 gives true and 0.0 gives false.
            return ( operationPropertyAccessor.TryGetValue(out getOperationValue) && (int)getOperationValue == (int)ThreadPrioritySettingsPanel.ThreadPriorityOptions.GetThreadPriority);
        }

        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLocationExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLocationLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel mParentPanel;
        private System.ComponentModel.Container components = null;
    }
}

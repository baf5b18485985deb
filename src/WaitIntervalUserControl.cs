/*
 * Edits the time expression of a wait step that waits for an interval. Initialize stores the
 * parent panel and binds the expression box to the TimeExpr property. RefreshContents points the
 * box at a context and reloads its value. RegisterControlForGotoLocation needs Initialize first;
 * it links the box to a predicate on the step's WaitForTarget.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class WaitIntervalUserControl : System.Windows.Forms.UserControl
	{
        private StepSettingsPanel mParentPanel;
        private TSExprTextBox mTimeExprEdit;
        private TSLabel mTimeLabel;
        private System.ComponentModel.Container components;

        public WaitIntervalUserControl()
		{
			InitializeComponent();
		}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitIntervalUserControl));
            this.mTimeExprEdit = new TSExprTextBox();
            this.mTimeLabel = new TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mTimeExprEdit
            // 
            this.mTimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeExprEdit.CommandDescription = "EDIT_TIME";
            this.mTimeExprEdit.DisplayString = "";
            this.mTimeExprEdit.Label = this.mTimeLabel;
            this.mTimeExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mTimeExprEdit.Name = "mTimeExprEdit";
            this.mTimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTimeExprEdit.OcxState")));
            this.mTimeExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mTimeExprEdit.TabIndex = 1;
            // 
            // mTimeLabel
            // 
            this.mTimeLabel.AutoSize = false;
            this.mTimeLabel.Location = new System.Drawing.Point(12, 22);
            this.mTimeLabel.Name = "mTimeLabel";
            this.mTimeLabel.Size = new System.Drawing.Size(260, 42);
            this.mTimeLabel.TabIndex = 0;
            this.mTimeLabel.Text = "AMOUNT_OF_TIME";
            // 
            // WaitIntervalUserControl
            // 
            this.Controls.Add(this.mTimeExprEdit);
            this.Controls.Add(this.mTimeLabel);
            this.DoubleBuffered = true;
            this.Name = "WaitIntervalUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mTimeExprEdit)).EndInit();
            this.ResumeLayout(false);
        }

        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;
            mTimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TimeExpr");

            mTimeExprEdit.RequiredTypes = 2;
            mTimeExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_Abort;
        }
        /// <summary>
        /// Refresh the control with data from the Context
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            // The context is assigned first, and then the value is refreshed against it.
            mTimeExprEdit.Context = context;
            mTimeExprEdit.RefreshControlValue();
        }

        public void RegisterControlForGotoLocation()
        {
            // The expression box is the only control registered here.
            mParentPanel.RegisterControlForGotoLocation(mTimeExprEdit, CanGotoIntervalPanel);
        }

        /// <summary>
        /// Returns true only when WaitForTarget can be read and its value, cast to int, equals
        /// WaitOptions.Interval. Any fraction is dropped before the comparison.
        /// </summary>
        private bool CanGotoIntervalPanel(StepCollection selectedSteps)
        {
            double waitFor;
            IPropertyValueAccessor waitForAccessor = selectedSteps.GetPropertyAccessor("WaitForTarget");
            return waitForAccessor.TryGetValue(out waitFor) && (int)waitFor == (int)WaitSettingsPanel.WaitOptions.Interval;
        }
	}
}

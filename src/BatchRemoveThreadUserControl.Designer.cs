#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;

#endregion

namespace NationalInstruments.TestStand.StepTypeControls
{
        public class BatchRemoveThreadUserControl : UserControl
        {
                private StepSettingsPanel mParentPanel;
                #region Construction

                public BatchRemoveThreadUserControl()
                {
                        InitializeComponent();
                }

                private ITranslator Translator
                {
                        get { return mParentPanel.Translator; }
                }

                /// <summary> 
                /// Clean up any resources being used.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                        if (disposing && components != null)
                        {
                                components.Dispose();
                        }
                        base.Dispose(disposing);
                }

                #endregion Construction

                #region Windows Form Designer generated code

                private void InitializeComponent()
                {
                        var resources = new ComponentResourceManager(typeof(BatchRemoveThreadUserControl));
                        mThreadRefExprEdit = new TSExprTextBox();
                        mObjRefLabel = new TSLabel();
                        mDescriptionLabel = new TSLabel();
                        ((System.ComponentModel.ISupportInitialize)(mThreadRefExprEdit)).BeginInit();
                        SuspendLayout();
                        // 
                        // mThreadRefExprEdit
                        // 
                        mThreadRefExprEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
                        mThreadRefExprEdit.CommandDescription = "EDIT_THREAD_REF";
                        mThreadRefExprEdit.DisplayString = "";
                        mThreadRefExprEdit.Label = mThreadRefExprEdit;
                        mThreadRefExprEdit.Location = new Point(278, 22);
                        mThreadRefExprEdit.Name = "mThreadRefExprEdit";
                        mThreadRefExprEdit.OcxState = (AxHost.State)resources.GetObject("mThreadRefExprEdit.OcxState");
                        mThreadRefExprEdit.Size = new Size(310, 19);
                        mThreadRefExprEdit.TabIndex = 1;
                        // 
                        // mObjRefLabel
                        // 
                        mObjRefLabel.AutoSize = false;
                        mObjRefLabel.Location = new Point(12, 22);
                        mObjRefLabel.Name = "mObjRefLabel";
                        mObjRefLabel.Size = new Size(260, 30);
                        mObjRefLabel.TabIndex = 4;
                        mObjRefLabel.Text = "THREAD_REF";
                        // 
                        // mDescriptionLabel
                        // 
                        mDescriptionLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
                        mDescriptionLabel.AutoSize = false;
                        mDescriptionLabel.Location = new Point(12, 170);
                        mDescriptionLabel.Name = "mDescriptionLabel";
                        mDescriptionLabel.Size = new Size(573, 60);
                        mDescriptionLabel.TabIndex = 9;
                        mDescriptionLabel.Text = "DESCRIPTION";
                        // 
                        // BatchRemoveThreadUserControl
                        // 
                        Controls.Add(mDescriptionLabel);
                        Controls.Add(mThreadRefExprEdit);
                        Controls.Add(mObjRefLabel);
                        DoubleBuffered = true;
                        Name = "BatchRemoveThreadUserControl";
                        Size = new Size(600, 230);
                        ((System.ComponentModel.ISupportInitialize)(mThreadRefExprEdit)).EndInit();
                        ResumeLayout(false);
                }
                #endregion Windows Form Designer generated code
                private TSExprTextBox mThreadRefExprEdit;
                private TSLabel mObjRefLabel;
                private TSLabel mDescriptionLabel;
                private System.ComponentModel.Container components;

                #region Methods

                public void Initialize(StepSettingsPanel parentPanel)
                {
                        mParentPanel = parentPanel;

                        mThreadRefExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ThreadRefExpr");
                        mThreadRefExprEdit.RequiredTypes = (short)NationalInstruments.TestStand.Interop.UI.ExpressionType.ObjectReference;
                        mThreadRefExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ecOnLostFocus;
                }

                public void RefreshContents(NationalInstruments.TestStand.Interop.API.PropertyObject context)
                {
                        mThreadRefExprEdit.Context = context;

                        mThreadRefExprEdit.RefreshControlValue();
                }

                public void RegisterControlForGotoLocation()
                {
                        mParentPanel.RegisterControlForGotoLocation(mThreadRefExprEdit, CanGotoRemove);
                }

                private bool CanGotoRemove(StepCollection selectedSteps)
                {
                        double value;
                        var propertyAccessor = selectedSteps.GetPropertyAccessor("Operation");
                        return propertyAccessor.TryGetValue(out value) && (int)value == (int)BatchSettingsPanel.BatchOptions.Remove;
                }
                #endregion Methods
        }
}

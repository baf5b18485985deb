#region

using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;

#endregion

namespace NationalInstruments.TestStand.StepTypeControls
{
        public class BatchGetStatusUserControl : UserControl
        {
                private StepSettingsPanel mParentPanel;

                #region Construction

                public BatchGetStatusUserControl()
                {
                        InitializeComponent();
                }

                private NationalInstruments.TestStand.Interop.API.Engine Engine
                {
                        get { return mParentPanel.Engine; }
                }

                private ITranslator Translator
                {
                        get { return mParentPanel.Translator; }
                }

                #region Fields

                public TSExprTextBox BatchNameExprEdit
                {
                        get { return mBatchNameExprEdit; }
                }

                #endregion Fields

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

                /// <summary> 
                /// Required method for Designer support - do not modify 
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        var resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchGetStatusUserControl));
                        mBatchNameExprEdit = new TSExprTextBox();
                        mBatchNameLabel = new TSLabel();
                        mPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
                        mOptionalLabel = new TSLabel();
                        ((System.ComponentModel.ISupportInitialize)(mBatchNameExprEdit)).BeginInit();
                        SuspendLayout();
                        // 
                        // mBatchNameExprEdit
                        // 
                        mBatchNameExprEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
                        mBatchNameExprEdit.CommandDescription = "EDIT_BATCH_NAME";
                        mBatchNameExprEdit.DisplayString = "";
                        mBatchNameExprEdit.Label = mBatchNameLabel;
                        mBatchNameExprEdit.Location = new Point(278, 22);
                        mBatchNameExprEdit.Name = "mBatchNameExprEdit";
                        mBatchNameExprEdit.OcxState = (AxHost.State)resources.GetObject("mBatchNameExprEdit.OcxState");
                        mBatchNameExprEdit.Size = new Size(310, 19);
                        mBatchNameExprEdit.TabIndex = 1;
                        // 
                        // mBatchNameLabel
                        // 
                        mBatchNameLabel.AutoSize = false;
                        mBatchNameLabel.Location = new Point(12, 22);
                        mBatchNameLabel.Name = "mBatchNameLabel";
                        mBatchNameLabel.Size = new Size(260, 44);
                        mBatchNameLabel.TabIndex = 0;
                        mBatchNameLabel.Text = "BATCH_NAME_REF_EXPRESSION";
                        // 
                        // mPropertyPanelControl
                        // 
                        mPropertyPanelControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
                        mPropertyPanelControl.AutoSize = true;
                        mPropertyPanelControl.BackColor = SystemColors.Window;
                        mPropertyPanelControl.HierarchicalView = false;
                        mPropertyPanelControl.Location = new Point(15, 82);
                        mPropertyPanelControl.Name = "mPropertyPanelControl";
                        mPropertyPanelControl.ScrollPosition = new Point(0, 0);
                        mPropertyPanelControl.Size = new Size(573, 134);
                        mPropertyPanelControl.TabIndex = 2;
                        mPropertyPanelControl.Resize += new EventHandler(mPropertyPanelControl_Resize);
                        // 
                        // mOptionalLabel
                        // 
                        mOptionalLabel.Location = new Point(12, 66);
                        mOptionalLabel.Name = "mOptionalLabel";
                        mOptionalLabel.Size = new Size(61, 13);
                        mOptionalLabel.TabIndex = 2;
                        mOptionalLabel.Text = "OPTIONAL";
                        // 
                        // BatchGetStatusUserControl
                        // 
                        Controls.Add(mOptionalLabel);
                        Controls.Add(mPropertyPanelControl);
                        Controls.Add(mBatchNameExprEdit);
                        Controls.Add(mBatchNameLabel);
                        Name = "BatchGetStatusUserControl";
                        Size = new Size(600, 230);
                        ((System.ComponentModel.ISupportInitialize)(mBatchNameExprEdit)).EndInit();
                        ResumeLayout(false);
                        PerformLayout();
                }
                private TSExprTextBox mBatchNameExprEdit;
                private TSLabel mBatchNameLabel;
                private PropertyPanelControl mPropertyPanelControl;
                private TSLabel mOptionalLabel;
                private PropertyListPropertyPanelManager mPropertyPanelManager;
                private System.ComponentModel.Container components;
                #endregion Windows Form Designer generated code

                #region Methods

                public void Initialize(StepSettingsPanel parentPanel)
                {
                        mParentPanel = parentPanel;

                        //Make sure that we include grid lines in our control properties combo control.
                        mPropertyPanelControl.GridLines = true;

                        mBatchNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
                        mBatchNameExprEdit.RequiredTypes = 12;
                        mBatchNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ecOnLostFocus;

                        mPropertyPanelManager = new PropertyListPropertyPanelManager(mPropertyPanelControl);
                        var batchExistsCellBinder =
                                new ExprTextBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr"), Translator.Translate("EDIT_ALREADY_EXISTS"));
                        batchExistsCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(1);
                        batchExistsCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ecOnLostFocus;

                        var numThreadsWaitingCellBinder =
                                new ExprTextBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsWaitingExpr"), Translator.Translate("EDIT_NUM_THR_WAIT"));
                        numThreadsWaitingCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(2);
                        numThreadsWaitingCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ecOnLostFocus;

                        var numThreadsInBatchCellBinder =
                                new ExprTextBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsInBatchExpr"), Translator.Translate("EDIT_NUM_THR_BATCH"));
                        numThreadsInBatchCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(2);
                        numThreadsInBatchCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ecOnLostFocus;

                        var batchSyncCellBinder =
                                new ExprTextBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("DefaultBatchSyncOutExpr"), Translator.Translate("EDIT_BATCH_SYNC"));
                        batchSyncCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(2);
                        batchSyncCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ecOnLostFocus;

                        mPropertyPanelManager.AddRow(Translator.Translate("BATCH_EXISTS"), batchExistsCellBinder);
                        mPropertyPanelManager.AddRow(Translator.Translate("NUM_THR_WAIT"), numThreadsWaitingCellBinder);
                        mPropertyPanelManager.AddRow(Translator.Translate("NUM_THR_BATCH"), numThreadsInBatchCellBinder);
                        mPropertyPanelManager.AddRow(Translator.Translate("BATCH_SYNC"), batchSyncCellBinder);

                        SetColumnSizes();

                        const int numRows = 4;
                        mPropertyPanelControl.Height = numRows * 23 + 4;
                }

                // Sets the size of the columns of the property panel
                private void SetColumnSizes()
                {
                        var maxLabelWidth = TextRenderer.MeasureText(Translator.Translate("BATCH_EXISTS"), mParentPanel.Font).Width;

                        var numThreadsWaitingLabelSize = TextRenderer.MeasureText(Translator.Translate("NUM_THR_WAIT"), mParentPanel.Font);
                        if (numThreadsWaitingLabelSize.Width > maxLabelWidth)
                        {
                                maxLabelWidth = numThreadsWaitingLabelSize.Width;
                        }

                        var numThreadsInBatchLabelSize = TextRenderer.MeasureText(Translator.Translate("NUM_THR_BATCH"), mParentPanel.Font);
                        if (numThreadsInBatchLabelSize.Width > maxLabelWidth)
                        {
                                maxLabelWidth = numThreadsInBatchLabelSize.Width;
                        }

                        var batchSyncLabelSize = TextRenderer.MeasureText(Translator.Translate("BATCH_SYNC"), mParentPanel.Font);
                        if (batchSyncLabelSize.Width > maxLabelWidth)
                        {
                                maxLabelWidth = batchSyncLabelSize.Width;
                        }

                        // The -4 because of the border on the panel.
                        var panelWidth = mPropertyPanelControl.ClientRectangle.Width - 4;

                        // Padding of 5 after the label column
                        mPropertyPanelControl.Columns[0].Width = maxLabelWidth + 5;
                        mPropertyPanelControl.Columns[1].Width = panelWidth - maxLabelWidth - 5;
                }

                public void RefreshContents(NationalInstruments.TestStand.Interop.API.PropertyObject context)
                {
                        mPropertyPanelControl.Context = context;
                        mBatchNameExprEdit.Context = context;

                        mBatchNameExprEdit.RefreshControlValue();

                        mPropertyPanelManager.Refresh();
                }

                private void mPropertyPanelControl_Resize(object sender, EventArgs e)
                {
                        if (mPropertyPanelControl.Columns.Count > 0)
                        {
                                SetColumnSizes();
                        }
                }

                public void RegisterControlForGotoLocation()
                {
                        mParentPanel.RegisterControlForGotoLocation(mBatchNameExprEdit, CanGotoGetStatus);
                        mParentPanel.RegisterControlForGotoLocation(mPropertyPanelManager, CanGotoGetStatus);
                }

                private bool CanGotoGetStatus(StepCollection selectedSteps)
                {
                        double value;
                        var propertyAccessor = selectedSteps.GetPropertyAccessor("Operation");
                        return propertyAccessor.TryGetValue(out value) && (int)value == (int)BatchSettingsPanel.BatchOptions.GetStatus;
                }
                #endregion Methods
        }
}

/*
 * Edits the expression stored in the step property "SetPriorityExpr" through an expression box and
 * a static description label. The box's drop-down offers seven preset values. Initialize must run
 * before the other methods: it saves the parent panel, fills and localizes the drop-down, and
 * binds the box to the property. RefreshContents points the box at the step's edit context and
 * reloads it. RegisterControlForGotoLocation hands the box to the parent with CanGotoSet, which
 * accepts it only for steps whose Operation equals SetThreadPriority.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.UI.Support;
using SeqEditSupport = NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class ThreadPrioritySetUserControl : System.Windows.Forms.UserControl
    {
        public ThreadPrioritySetUserControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Private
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreadPrioritySetUserControl));
            this.mNewPriorityExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mNewPriorityLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mDescriptionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mNewPriorityExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mNewPriorityExprEdit
            // 
            this.mNewPriorityExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mNewPriorityExprEdit.CommandDescription = "EDIT_NEW_PRIORITY";
            this.mNewPriorityExprEdit.DisplayString = "";
            this.mNewPriorityExprEdit.Label = this.mNewPriorityLabel;
            this.mNewPriorityExprEdit.Location = new System.Drawing.Point(15, 45);
            this.mNewPriorityExprEdit.Name = "mNewPriorityExprEdit";
            this.mNewPriorityExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mNewPriorityExprEdit.OcxState")));
            this.mNewPriorityExprEdit.Size = new System.Drawing.Size(580, 19);
            this.mNewPriorityExprEdit.TabIndex = 1;
            // 
            // mNewPriorityLabel
            // 
            this.mNewPriorityLabel.AutoSize = false;
            this.mNewPriorityLabel.Location = new System.Drawing.Point(12, 22);
            this.mNewPriorityLabel.Name = "mNewPriorityLabel";
            this.mNewPriorityLabel.Size = new System.Drawing.Size(260, 32);
            this.mNewPriorityLabel.TabIndex = 0;
            this.mNewPriorityLabel.Text = "NEW_PRIORITY_EXPRESSION";
            this.mNewPriorityLabel.UseMnemonic = false;
            // 
            // mDescriptionLabel
            // 
            this.mDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDescriptionLabel.AutoSize = false;
            this.mDescriptionLabel.Location = new System.Drawing.Point(12, 77);
            this.mDescriptionLabel.Name = "mDescriptionLabel";
            this.mDescriptionLabel.Size = new System.Drawing.Size(583, 60);
            this.mDescriptionLabel.TabIndex = 2;
            this.mDescriptionLabel.Text = "DESCRIPTION";
            // 
            // ThreadPrioritySetUserControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.mNewPriorityExprEdit);
            this.Controls.Add(this.mNewPriorityLabel);
            this.Controls.Add(this.mDescriptionLabel);
            this.DoubleBuffered = true;
            this.Name = "ThreadPrioritySetUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mNewPriorityExprEdit)).EndInit();
            this.ResumeLayout(false);

        }

        public void Initialize(SeqEditSupport.StepSettingsPanel parentPanel)
        {
            // Assigned before the drop-down is filled, because Localize below reads
            // ResourceStringCategory from this panel.
            mParentPanel = parentPanel;

            // nItem is incremented after each Insert, so the entries land at indexes 0 through 6
            // in the order written. Each entry pairs an expression string such as "-15" with a
            // display key such as "IDLE".
            int nItem = 0;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "-15", "IDLE");
            ++nItem;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "-2", "LOW");
            ++nItem;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "-1", "BELOW_NORMAL");
            ++nItem;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "0", "NORMAL");
            ++nItem;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "1", "ABOVE_NORMAL");
            ++nItem;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "2", "HIGH");
            ++nItem;
            this.mNewPriorityExprEdit.ComboBoxItems.Insert(nItem, "15", "TIME_CRITICAL");
            ++nItem;
            // Runs after all seven inserts, so every entry already exists when localization uses
            // the parent panel's resource category.
            this.mNewPriorityExprEdit.Localize(this.mParentPanel.ResourceStringCategory);

            this.mNewPriorityExprEdit.PropertySpecifier = SeqEditSupport.PropertyObjectCollectionBase.GetPropertySpecifier("SetPriorityExpr");

            mNewPriorityExprEdit.RequiredTypes = 2;
            mNewPriorityExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.TypeCheck;            
        }

        public void RefreshContents(NationalInstruments.TestStand.Interop.API.PropertyObject context)
        {
            // Context is set first so that RefreshControlValue reloads from the current step's
            // edit context.
            mNewPriorityExprEdit.Context = context;
            this.mNewPriorityExprEdit.RefreshControlValue();
        }

        public void RegisterControlForGotoLocation()
        {
            this.mParentPanel.RegisterControlForGotoLocation(this.mNewPriorityExprEdit, this.CanGotoSet);
        }

        private bool CanGotoSet(SeqEditSupport.StepCollection selectedSteps)
        {
            double operationValue;
            SeqEditSupport.IPropertyValueAccessor operationPropertyAccessor = selectedSteps.GetPropertyAccessor("Operation");
            // Returns false when TryGetValue fails. Otherwise the truncated value must equal
            // SetThreadPriority (0), so 0.0 gives true and 1.0 gives false.
            return (operationPropertyAccessor.TryGetValue(out operationValue) && (int)operationValue == (int)ThreadPrioritySettingsPanel.ThreadPriorityOptions.SetThreadPriority);
        }

        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mNewPriorityExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mNewPriorityLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mDescriptionLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel mParentPanel;
        private System.ComponentModel.Container components = null;
    }
}

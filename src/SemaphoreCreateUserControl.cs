/*
 * Provides the editor panel for a semaphore step's Create operation, with fields for the name
 * expression, the already-exists expression, the lifetime choice with its reference expression,
 * and the initial count. Initialize must run first, because it stores the parent panel that
 * Engine, Translator and the goto registration read. RefreshContents then binds the expression
 * boxes to a property object and reloads every editor. The lifetime selection decides whether the
 * reference expression box and its label are shown. RegisterControlForGotoLocation lists the five
 * editors with the parent panel, gated on the selected steps' Operation being Create.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.SeqEdit.Support.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// All of the settings that are displayed when the Semaphore step mode Create is selected.
    /// </summary>
    public class SemaphoreCreateUserControl : UserControl
    {
        /// <summary>
        /// Forwards to the parent panel, so reading it before Initialize throws a
        /// NullReferenceException.
        /// </summary>
        private Interop.API.Engine Engine => mParentPanel.Engine;

        private ITranslator Translator { get { return mParentPanel.Translator; } }

        private StepSettingsPanel mParentPanel;

        /// <summary>
        /// Semaphore name property.
        /// </summary>
        public TSExprTextBox SemaphoreNameExprEdit => mSemaphoreNameExprEdit;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SemaphoreCreateUserControl()
        {
            InitializeComponent();
        }

        private TSExprTextBox mLifetimeExprEdit;
        private TSComboBox mLifetimeComboBox;
        private TSLabel mLifetimeLabel;
        private TSExprTextBox mAlreadyExistsExprEdit;
        private TSExprTextBox mSemaphoreNameExprEdit;
        private TSLabel mSemaphoreNameLabel;
        private TSLabel mAlreadyExistsLabel;
        private TSExprTextBox mInitialCountExprEdit;
        private TSLabel mInitialCountLabel;
        private TSLabel mObjRefLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SemaphoreCreateUserControl));
            mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mAlreadyExistsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            mAlreadyExistsLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mSemaphoreNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            mSemaphoreNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mInitialCountExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            mInitialCountLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();

            ((System.ComponentModel.ISupportInitialize)(mLifetimeExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mAlreadyExistsExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mSemaphoreNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mInitialCountExprEdit)).BeginInit();
            SuspendLayout();

            // mLifetimeExprEdit
            mLifetimeExprEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
            mLifetimeExprEdit.DisplayString = "";
            mLifetimeExprEdit.Label = mObjRefLabel;
            mLifetimeExprEdit.Location = new Point(278, 111);
            mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            mLifetimeExprEdit.Size = new Size(317, 19);
            mLifetimeExprEdit.TabIndex = 6;
            mLifetimeExprEdit.Visible = false;
            // 
            // mObjRefLabel
            // 
            mObjRefLabel.AutoSize = false;
            mObjRefLabel.Location = new Point(12, 111);
            mObjRefLabel.Name = "mObjRefLabel";
            mObjRefLabel.Size = new Size(260, 19);
            mObjRefLabel.TabIndex = 4;
            mObjRefLabel.Text = "OBJ_REF";
            mObjRefLabel.Visible = false;
            // 
            // mLifetimeComboBox
            // 
            mLifetimeComboBox.CommandDescription = "SELECT_LIFETIME";
            mLifetimeComboBox.Label = mLifetimeLabel;
            mLifetimeComboBox.Location = new Point(278, 86);
            mLifetimeComboBox.Name = "mLifetimeComboBox";
            mLifetimeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeComboBox.OcxState")));
            mLifetimeComboBox.Size = new Size(200, 19);
            mLifetimeComboBox.TabIndex = 5;
            mLifetimeComboBox.CommittedValue += new EventHandler(this.mLifetimeComboBox_CommittedValue);
            // 
            // mLifetimeLabel
            // 
            mLifetimeLabel.AutoSize = false;
            mLifetimeLabel.Location = new Point(12, 86);
            mLifetimeLabel.Name = "mLifetimeLabel";
            mLifetimeLabel.Size = new Size(260, 19);
            mLifetimeLabel.TabIndex = 4;
            mLifetimeLabel.Text = "LIFETIME";

            // mAlreadyExistsExprEdit
            mAlreadyExistsExprEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mAlreadyExistsExprEdit.CommandDescription = "EDIT_ALREADY_EXISTS";
            mAlreadyExistsExprEdit.DisplayString = "";
            mAlreadyExistsExprEdit.Label = mAlreadyExistsLabel;
            mAlreadyExistsExprEdit.Location = new Point(278, 54);
            mAlreadyExistsExprEdit.Name = "mAlreadyExistsExprEdit";
            mAlreadyExistsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mAlreadyExistsExprEdit.OcxState")));
            mAlreadyExistsExprEdit.Size = new Size(317, 19);
            mAlreadyExistsExprEdit.TabIndex = 3;
            // 
            // mAlreadyExistsLabel
            // 
            mAlreadyExistsLabel.AutoSize = false;
            mAlreadyExistsLabel.Location = new Point(12, 54);
            mAlreadyExistsLabel.Name = "mAlreadyExistsLabel";
            mAlreadyExistsLabel.Size = new Size(260, 26);
            mAlreadyExistsLabel.TabIndex = 2;
            mAlreadyExistsLabel.Text = "ALREADY_EXISTS";

            // mSemaphoreNameExprEdit
            mSemaphoreNameExprEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mSemaphoreNameExprEdit.CommandDescription = "EDIT_SEMAPHORE_NAME";
            mSemaphoreNameExprEdit.DisplayString = "";
            mSemaphoreNameExprEdit.Label = mSemaphoreNameLabel;
            mSemaphoreNameExprEdit.Location = new Point(278, 22);
            mSemaphoreNameExprEdit.Name = "mSemaphoreNameExprEdit";
            mSemaphoreNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSemaphoreNameExprEdit.OcxState")));
            mSemaphoreNameExprEdit.Size = new Size(317, 19);
            mSemaphoreNameExprEdit.TabIndex = 1;
            // 
            // mSemaphoreNameLabel
            // 
            mSemaphoreNameLabel.AutoSize = false;
            mSemaphoreNameLabel.Location = new Point(12, 22);
            mSemaphoreNameLabel.Name = "mSemaphoreNameLabel";
            mSemaphoreNameLabel.Size = new Size(260, 32);
            mSemaphoreNameLabel.TabIndex = 0;
            mSemaphoreNameLabel.Text = "SEMAPHORE_NAME_EXPRESSION";
            mSemaphoreNameLabel.UseMnemonic = false;

            // mInitialCountExprEdit
            mInitialCountExprEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mInitialCountExprEdit.CommandDescription = "EDIT_INITIAL_COUNT";
            mInitialCountExprEdit.DisplayString = "";
            mInitialCountExprEdit.Label = mInitialCountLabel;
            mInitialCountExprEdit.Location = new Point(278, 145);
            mInitialCountExprEdit.Name = "mInitialCountExprEdit";
            mInitialCountExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInitialCountExprEdit.OcxState")));
            mInitialCountExprEdit.Size = new Size(317, 19);
            mInitialCountExprEdit.TabIndex = 8;
            // 
            // mInitialCountLabel
            // 
            mInitialCountLabel.AutoSize = false;
            mInitialCountLabel.Location = new Point(12, 145);
            mInitialCountLabel.Name = "mInitialCountLabel";
            mInitialCountLabel.Size = new Size(260, 54);
            mInitialCountLabel.TabIndex = 9;
            mInitialCountLabel.Text = "INITIAL_COUNT";

            // 
            // SemaphoreCreateUserControl
            // 
            AutoScroll = true;
            Controls.Add(mInitialCountLabel);
            Controls.Add(mInitialCountExprEdit);
            Controls.Add(mLifetimeExprEdit);
            Controls.Add(mLifetimeComboBox);
            Controls.Add(mObjRefLabel);
            Controls.Add(mLifetimeLabel);
            Controls.Add(mAlreadyExistsExprEdit);
            Controls.Add(mSemaphoreNameExprEdit);
            Controls.Add(mSemaphoreNameLabel);
            Controls.Add(mAlreadyExistsLabel);
            DoubleBuffered = true;
            Name = "SemaphoreCreateUserControl";
            Size = new Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(mLifetimeExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mAlreadyExistsExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mSemaphoreNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mInitialCountExprEdit)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Initializes the user control and setups up controls with appropriate bindings.
        /// </summary>
        /// <param name="parentPanel">The parent panel.</param>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Combo box values
            mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsSequence);
            // Items are appended (index -1), and each carries its enum value as a double, which is
            // why UpdateLifetimeVisibility later casts SelectedItemValue through double.
            mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsThread);
            mLifetimeComboBox.Items.Insert(-1, "SAME_EXEC", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsExecution);
            mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.UseObjectReference);
            // The item texts are passed through Localize with the parent panel's resource string
            // category.
            mLifetimeComboBox.Localize(mParentPanel.ResourceStringCategory);

            mSemaphoreNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mAlreadyExistsExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
            // Unlike the expression boxes, the lifetime combo uses a specifier built from the
            // Lifetime property, the Translator, the LifetimeOptions enum type and the
            // SameAsExecution value.
            mLifetimeComboBox.PropertySpecifier = new SemaphoreSettingsPanel.ComboBoxPropertySpecifier("Lifetime", Translator, typeof(SemaphoreSettingsPanel.LifetimeOptions), (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsExecution);
            mLifetimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");
            mInitialCountExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("InitialCountExpr");

            // Each expression box gets its own RequiredTypes value, and every box uses
            // ErrorCheck.Warn. The lifetime box takes the library's Reference flag.
            mSemaphoreNameExprEdit.RequiredTypes = 4;
            mSemaphoreNameExprEdit.ErrorCheck = ErrorCheck.Warn;

            mLifetimeExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mLifetimeExprEdit.ErrorCheck = ErrorCheck.Warn;
            
            mAlreadyExistsExprEdit.RequiredTypes = 1;
            mAlreadyExistsExprEdit.ErrorCheck = ErrorCheck.Warn;
            
            mInitialCountExprEdit.RequiredTypes = 2;
            mInitialCountExprEdit.ErrorCheck = ErrorCheck.Warn;

        }

        /// <summary>
        /// Applies state based on the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void RefreshContents(PropertyObject context)
        {
            // The combo box is not given a context here, but it is refreshed along with the four
            // expression boxes below.
            mSemaphoreNameExprEdit.Context = context;
            mAlreadyExistsExprEdit.Context = context;
            mLifetimeExprEdit.Context = context;
            mInitialCountExprEdit.Context = context;

            // Values are reloaded only after all contexts are set, so each editor reads from the
            // new property object.
            mSemaphoreNameExprEdit.RefreshControlValue();
            mAlreadyExistsExprEdit.RefreshControlValue();
            mLifetimeComboBox.RefreshControlValue();
            mLifetimeExprEdit.RefreshControlValue();
            mInitialCountExprEdit.RefreshControlValue();

            // Runs last because it depends on the combo value just refreshed.
            UpdateLifetimeVisibility();
        }

        private void mLifetimeComboBox_CommittedValue(object sender, System.EventArgs e)
        {
            // Re-evaluated on every committed selection, so the reference box appears or
            // disappears immediately.
            UpdateLifetimeVisibility();
        }

        /// <summary>
        /// Shows the reference expression box and its label only for UseObjectReference. For
        /// example, a selected value of that option's double casts to the same int, so both are
        /// shown, while SameAsThread hides both.
        /// </summary>
        private void UpdateLifetimeVisibility()
        {
            // With no selection, both controls are hidden in the else branch.
            if (mLifetimeComboBox.SelectedItemValue != null)
            {
                // Check if the lifetime is UnknownValue. If so, hide bottom controls.
                if (mLifetimeComboBox.SelectedItemValue.ToString() == Translator.Translate("UNKNOWN_VALUE"))
                {
                    mLifetimeExprEdit.Visible = false;
                }
                else
                {
                    // The double cast would fail on a non-numeric value, so the translated
                    // unknown-value text is screened out first.
                    mLifetimeExprEdit.Visible = (int)(double)mLifetimeComboBox.SelectedItemValue == (int)SemaphoreSettingsPanel.LifetimeOptions.UseObjectReference;
                }

                // Only show the object reference label when the Lifetime Expression Edit box is also Visible.
                mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
            }
            else
            {
                mLifetimeExprEdit.Visible = false;
                mObjRefLabel.Visible = false;
            }
        }

        /// <summary>
        /// Registers the control with the parent panel for use as a linked "goto" location.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            // All five editors share the same predicate, so a goto location lands here only for
            // Create steps.
            mParentPanel.RegisterControlForGotoLocation(mLifetimeComboBox, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mLifetimeExprEdit, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mSemaphoreNameExprEdit, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mAlreadyExistsExprEdit, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mInitialCountExprEdit, CanGotoCreate);
        }

        /// <summary>
        /// Reads Operation across the selected steps and returns true only when a value is obtained
        /// and it truncates to the Create option.
        /// </summary>
        private bool CanGotoCreate(StepCollection selectedSteps)
        {
            double operationValue;
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
            // If TryGetValue yields no value, the method falls through and returns false.
            if (operationAccessor.TryGetValue(out operationValue))
            {
                if ((int)operationValue == (int)SemaphoreSettingsPanel.SemaphoreOptions.Create)
                    return true;
            }
            return false;
        }
    }
}

/*
 * Initialize must run first: it stores the parent panel, which every later call reads, fills the
 * lifetime list and binds each control to its step property. After that, the host calls
 * RefreshContents whenever the step changes. RefreshContents gives the expression editors their
 * context, reloads all five controls and then reapplies the reference editor's visibility. The
 * same visibility update runs when the user commits a lifetime choice.
 * RegisterControlForGotoLocation ties every editable control to CanGotoCreate, which reads the
 * selected steps' Operation property.
 */
using System;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Settings panel for a queue step that creates the queue. It binds the queue name, the
    /// already-exists output, the maximum number of elements and the lifetime to step properties,
    /// and shows the object reference expression only when the lifetime uses it.
    /// </summary>
    public class QueueCreateUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Null until Initialize, so Engine, Translator and both public refresh and registration
        /// methods throw NullReferenceException if called earlier.
        /// </summary>
        private StepSettingsPanel mParentPanel;

        /// <summary>
        /// The numeric values are what the Lifetime property stores. They do not follow display
        /// order: SameAsExecution is 3 and UseObjectReference is 2.
        /// </summary>
        public enum LifetimeOptions
        {
            SameAsSequence = 0,
            SameAsThread = 1,
            SameAsExecution = 3,
            UseObjectReference = 2
        }

        #region Properties for getting objects

        /// <summary>
        /// Both accessors read through mParentPanel, so they are usable only after Initialize has
        /// stored it.
        /// </summary>
        private Engine Engine
        {
            get { return mParentPanel.Engine; }
        }

        private ITranslator Translator
        {
            get { return mParentPanel.Translator; }
        }

        #endregion

        #region Properties for external access

        public TSExprTextBox QueueNameExprEdit
        {
            get { return mQueueNameExprEdit; }
        }

        #endregion

        #region Windows Form Designer generated code

        public QueueCreateUserControl()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        //UserControl overrides dispose to clean up the component list.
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

        private System.ComponentModel.Container components = null;

        private TSExprTextBox mQueueNameExprEdit;
        private TSLabel mQueueNameLabel;
        private TSExprTextBox mAlreadyExistsExprEdit;
        private TSLabel mAlreadyExistsLabel;
        private TSExprTextBox mMaxNumElementsExprEdit;
        private TSLabel mMaxNumElementsLabel;
        private TSComboBox mLifetimeComboBox;
        private TSLabel mLifetimeLabel;
        private TSExprTextBox mLifetimeExprEdit;
        private TSLabel mObjRefLabel;

        /// <summary>
        /// Labels sit in a left column at x 12 and editors at x 278, on rows at y 22, 54, 86, 118
        /// and 143. The three top editors and the reference editor are anchored left and right, so
        /// they stretch with the panel. The combo box is not anchored right and keeps its 204
        /// width. The reference editor and its label start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueCreateUserControl));
            this.mQueueNameExprEdit = new TSExprTextBox();
            this.mQueueNameLabel = new TSLabel();
            this.mAlreadyExistsExprEdit = new TSExprTextBox();
            this.mAlreadyExistsLabel = new TSLabel();
            this.mMaxNumElementsExprEdit = new TSExprTextBox();
            this.mMaxNumElementsLabel = new TSLabel();
            this.mLifetimeComboBox = new TSComboBox();
            this.mLifetimeLabel = new TSLabel();
            this.mLifetimeExprEdit = new TSExprTextBox();
            this.mObjRefLabel = new TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMaxNumElementsExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mQueueNameExprEdit
            // 
            this.mQueueNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mQueueNameExprEdit.CommandDescription = "EDIT_QUEUE_NAME";
            this.mQueueNameExprEdit.DisplayString = "";
            this.mQueueNameExprEdit.Label = this.mQueueNameLabel;
            this.mQueueNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mQueueNameExprEdit.Name = "mQueueNameExprEdit";
            this.mQueueNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mQueueNameExprEdit.OcxState")));
            this.mQueueNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mQueueNameExprEdit.TabIndex = 1;
            // 
            // mQueueNameLabel
            // 
            this.mQueueNameLabel.AutoSize = false;
            this.mQueueNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mQueueNameLabel.Name = "mQueueNameLabel";
            this.mQueueNameLabel.Size = new System.Drawing.Size(260, 32);
            this.mQueueNameLabel.TabIndex = 0;
            this.mQueueNameLabel.Text = "QUEUE_NAME_EXPRESSION";
            // 
            // mAlreadyExistsExprEdit
            // 
            this.mAlreadyExistsExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mAlreadyExistsExprEdit.CommandDescription = "EDIT_ALREADY_EXISTS";
            this.mAlreadyExistsExprEdit.DisplayString = "";
            this.mAlreadyExistsExprEdit.Label = this.mAlreadyExistsLabel;
            this.mAlreadyExistsExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mAlreadyExistsExprEdit.Name = "mAlreadyExistsExprEdit";
            this.mAlreadyExistsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mAlreadyExistsExprEdit.OcxState")));
            this.mAlreadyExistsExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mAlreadyExistsExprEdit.TabIndex = 3;
            // 
            // mAlreadyExistsLabel
            // 
            this.mAlreadyExistsLabel.AutoSize = false;
            this.mAlreadyExistsLabel.Location = new System.Drawing.Point(12, 54);
            this.mAlreadyExistsLabel.Name = "mAlreadyExistsLabel";
            this.mAlreadyExistsLabel.Size = new System.Drawing.Size(260, 32);
            this.mAlreadyExistsLabel.TabIndex = 2;
            this.mAlreadyExistsLabel.Text = "ALREADY_EXISTS";
            // 
            // mMaxNumElementsExprEdit
            // 
            this.mMaxNumElementsExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMaxNumElementsExprEdit.CommandDescription = "EDIT_MAX_ELTS";
            this.mMaxNumElementsExprEdit.DisplayString = "";
            this.mMaxNumElementsExprEdit.Label = this.mMaxNumElementsLabel;
            this.mMaxNumElementsExprEdit.Location = new System.Drawing.Point(278, 86);
            this.mMaxNumElementsExprEdit.Name = "mMaxNumElementsExprEdit";
            this.mMaxNumElementsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mMaxNumElementsExprEdit.OcxState")));
            this.mMaxNumElementsExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mMaxNumElementsExprEdit.TabIndex = 5;
            // 
            // mMaxNumElementsLabel
            // 
            this.mMaxNumElementsLabel.AutoSize = false;
            this.mMaxNumElementsLabel.Location = new System.Drawing.Point(12, 86);
            this.mMaxNumElementsLabel.Name = "mMaxNumElementsLabel";
            this.mMaxNumElementsLabel.Size = new System.Drawing.Size(260, 19);
            this.mMaxNumElementsLabel.TabIndex = 4;
            this.mMaxNumElementsLabel.Text = "MAX_NUM_ELEMENTS";
            // 
            // mLifetimeComboBox
            // 
            this.mLifetimeComboBox.CommandDescription = "SELECT_LIFETIME";
            this.mLifetimeComboBox.Label = this.mLifetimeLabel;
            this.mLifetimeComboBox.Location = new System.Drawing.Point(278, 118);
            this.mLifetimeComboBox.Name = "mLifetimeComboBox";
            this.mLifetimeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeComboBox.OcxState")));
            this.mLifetimeComboBox.Size = new System.Drawing.Size(204, 19);
            this.mLifetimeComboBox.TabIndex = 7;
            this.mLifetimeComboBox.CommittedValue += new System.EventHandler(this.mLifetimeComboBox_CommittedValue);
            // 
            // mLifetimeLabel
            // 
            this.mLifetimeLabel.AutoSize = false;
            this.mLifetimeLabel.Location = new System.Drawing.Point(12, 118);
            this.mLifetimeLabel.Name = "mLifetimeLabel";
            this.mLifetimeLabel.Size = new System.Drawing.Size(260, 19);
            this.mLifetimeLabel.TabIndex = 6;
            this.mLifetimeLabel.Text = "LIFETIME";
            // 
            // mLifetimeExprEdit
            // 
            this.mLifetimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
            this.mLifetimeExprEdit.DisplayString = "";
            this.mLifetimeExprEdit.Label = this.mObjRefLabel;
            this.mLifetimeExprEdit.Location = new System.Drawing.Point(278, 143);
            this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            this.mLifetimeExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mLifetimeExprEdit.TabIndex = 9;
            this.mLifetimeExprEdit.Visible = false;
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(12, 143);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(260, 19);
            this.mObjRefLabel.TabIndex = 8;
            this.mObjRefLabel.Text = "OBJ_REF";
            this.mObjRefLabel.Visible = false;
            // 
            // QueueCreateUserControl
            // 
            this.Controls.Add(this.mObjRefLabel);
            this.Controls.Add(this.mLifetimeExprEdit);
            this.Controls.Add(this.mLifetimeComboBox);
            this.Controls.Add(this.mMaxNumElementsExprEdit);
            this.Controls.Add(this.mAlreadyExistsExprEdit);
            this.Controls.Add(this.mQueueNameExprEdit);
            this.Controls.Add(this.mLifetimeLabel);
            this.Controls.Add(this.mMaxNumElementsLabel);
            this.Controls.Add(this.mAlreadyExistsLabel);
            this.Controls.Add(this.mQueueNameLabel);
            this.DoubleBuffered = true;
            this.Name = "QueueCreateUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMaxNumElementsExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Call once per control: each call inserts four more items into the lifetime list.
        /// </summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Items are appended in display order, and each carries its enum value as a double,
            // which is the form the Lifetime property stores.
            mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)LifetimeOptions.SameAsSequence);
            mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)LifetimeOptions.SameAsThread);
            mLifetimeComboBox.Items.Insert(-1, "SAME_EXEC", -1, (double)LifetimeOptions.SameAsExecution);
            mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)LifetimeOptions.UseObjectReference);
            // Localize runs after all four inserts, so it sees every item.
            mLifetimeComboBox.Localize(mParentPanel.ResourceStringCategory);

            mQueueNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mAlreadyExistsExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
            mMaxNumElementsExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("MaxNumElementsExpr");
            // Only the combo box uses a QueueSettingsPanel specifier, given the enum type and
            // SameAsExecution (3.0); the editors bind to a property by name.
            mLifetimeComboBox.PropertySpecifier = new QueueSettingsPanel.ComboBoxPropertySpecifier("Lifetime", Translator, typeof(LifetimeOptions), (double)LifetimeOptions.SameAsExecution);
            mLifetimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");

            // Each editor accepts only its property's type: string for the name, boolean for
            // already-exists, number for the maximum, reference for the lifetime expression.
            mQueueNameExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_String;
            mQueueNameExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;

            mAlreadyExistsExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Boolean;
            mAlreadyExistsExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;

            mMaxNumElementsExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Number;
            mMaxNumElementsExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;

            mLifetimeExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mLifetimeExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;
        }

        /// <summary>
        /// Contexts are set before the values are refreshed, so expressions are checked against the
        /// current step.
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            // The combo box gets no context; its value comes from its specifier alone.
            mQueueNameExprEdit.Context = context;
            mAlreadyExistsExprEdit.Context = context;
            mMaxNumElementsExprEdit.Context = context;
            mLifetimeExprEdit.Context = context;

            mQueueNameExprEdit.RefreshControlValue();
            mAlreadyExistsExprEdit.RefreshControlValue();
            mMaxNumElementsExprEdit.RefreshControlValue();
            mLifetimeComboBox.RefreshControlValue();
            mLifetimeExprEdit.RefreshControlValue();

            // This runs after the combo box refresh, so the visibility follows the stored lifetime.
            UpdateLifetimeVisibility();
        }

        /// <summary>
        /// Runs when the user commits a lifetime, so the reference editor appears or hides at once
        /// rather than on the next refresh.
        /// </summary>
        private void mLifetimeComboBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateLifetimeVisibility();
        }

        /// <summary>
        /// The reference expression and its label are shown only when the lifetime is
        /// UseObjectReference; they stay hidden when nothing is selected or the selection is the
        /// translated unknown-value text.
        /// </summary>
        private void UpdateLifetimeVisibility()
        {
            if (mLifetimeComboBox.SelectedItemValue != null)
            {
                // The unknown-value check must come before the cast: unboxing a string as double
                // throws InvalidCastException. For example, a stored 2.0 casts to 2, which is
                // UseObjectReference, so the editor shows; 3.0 gives SameAsExecution, so it hides.
                if (mLifetimeComboBox.SelectedItemValue.ToString() == Translator.Translate("UNKNOWN_VALUE"))
                    mLifetimeExprEdit.Visible = false;
                else
                    mLifetimeExprEdit.Visible = ((LifetimeOptions)(int)(double)mLifetimeComboBox.SelectedItemValue == LifetimeOptions.UseObjectReference);
            }
            else
                mLifetimeExprEdit.Visible = false;

            // The label mirrors its editor, including when the editor is hidden because nothing is
            // selected.
            mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
        }

        /// <summary>
        /// Every control gets the same predicate, so going to a location only lands here for steps
        /// that CanGotoCreate accepts.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            // The predicate is passed as a method group, so each control's check reads Operation
            // freshly when a go-to is attempted.
            mParentPanel.RegisterControlForGotoLocation(mQueueNameExprEdit, this.CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mAlreadyExistsExprEdit, this.CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mMaxNumElementsExprEdit, this.CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mLifetimeComboBox, this.CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(mLifetimeExprEdit, this.CanGotoCreate);
        }

        /// <summary>
        /// Returns false when Operation can't be read for the selection. Otherwise it is true only
        /// when the value truncated to int is 0.
        /// </summary>
        private bool CanGotoCreate(StepCollection selectedSteps)
        {
            // Operation is read from the whole selection, so TryGetValue can fail, for instance
            // when the steps hold different values; the method then returns false.
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");

            double operationValue;
            // Casting truncates toward zero, so a stored 1.9 compares as 1 and -0.5 as 0.
            return operationAccessor.TryGetValue(out operationValue) && ((int)operationValue) == (int)QueueSettingsPanel.QueueOptions.Create;
        }
    }
}

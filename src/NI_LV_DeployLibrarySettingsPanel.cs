/*
 * Provides the settings panel that edits whether a step deploys or undeploys, and the path of the
 * library or project it targets. Initialize binds each control to a step property through a
 * property specifier: Operation, Libraries[0].LibraryPath or Libraries[0].LibraryPathByExpr.
 * RefreshContents then loads every control from the selected steps and shows either the path
 * browser or the expression box, depending on the checkbox. Both path editors work on the same
 * LibraryPath property. The browser shows a string literal as its plain value, while the
 * expression box shows the raw expression text.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using NationalInstruments;
    using NationalInstruments.TestStand.Interop.API;
    using NationalInstruments.TestStand.SeqEdit.Support;
    using NationalInstruments.TestStand.TSUtils;

    public class NI_LV_DeployLibrarySettingsPanel :  StepTypeSettingsPanel, IHelpSupport
    {
        private System.ComponentModel.IContainer components;
        private TSRadioButton mDeployRadioButton;
        private TSRadioButton mUndeployRadioButton;
        private TSLabel mOperationLabel;
        private TSGroupBox tsGroupBox1;
        private PathControl mPathControl;
        private TSCheckBox mByExprCheckBox;
        private TSExprTextBox mPathExpr;
        private TSLabel mPathLabel;

        public NI_LV_DeployLibrarySettingsPanel()
        {
           InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Values match the number stored in the step's Operation property. Null is what
        /// GetOperation returns when that property is null or holds a number not listed here.
        /// </summary>
        public enum DeployLibraryOptions
        {
            Deploy = 0,
            Undeploy = 1,
            Null = -1
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_LV_DeployLibrarySettingsPanel));
            this.mDeployRadioButton = new TSRadioButton();
            this.mUndeployRadioButton = new TSRadioButton();
            this.mOperationLabel = new TSLabel();
            this.tsGroupBox1 = new TSGroupBox();
            this.mPathControl = new PathControl();
            this.mPathLabel = new TSLabel();
            this.mByExprCheckBox = new TSCheckBox();
            this.mPathExpr = new TSExprTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mPathExpr)).BeginInit();
            this.SuspendLayout();
            // 
            // mDeployRadioButton
            // 
            this.mDeployRadioButton.AutoSize = true;
            this.mDeployRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mDeployRadioButton.HighlightNonDefaultValues = false;
            this.mDeployRadioButton.Location = new System.Drawing.Point(15, 48);
            this.mDeployRadioButton.Name = "mDeployRadioButton";
            this.mDeployRadioButton.Size = new System.Drawing.Size(68, 17);
            this.mDeployRadioButton.TabIndex = 1;
            this.mDeployRadioButton.Text = "DEPLOY";
            this.mDeployRadioButton.UseVisualStyleBackColor = true;
            // 
            // mUndeployRadioButton
            // 
            this.mUndeployRadioButton.AutoSize = true;
            this.mUndeployRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mUndeployRadioButton.HighlightNonDefaultValues = false;
            this.mUndeployRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mUndeployRadioButton.Name = "mUndeployRadioButton";
            this.mUndeployRadioButton.Size = new System.Drawing.Size(84, 17);
            this.mUndeployRadioButton.TabIndex = 2;
            this.mUndeployRadioButton.Text = "UNDEPLOY";
            this.mUndeployRadioButton.UseVisualStyleBackColor = true;
            // 
            // mOperationLabel
            // 
            this.mOperationLabel.Location = new System.Drawing.Point(12, 19);
            this.mOperationLabel.Name = "mOperationLabel";
            this.mOperationLabel.Size = new System.Drawing.Size(70, 13);
            this.mOperationLabel.TabIndex = 0;
            this.mOperationLabel.Text = "OPERATION";
            // 
            // tsGroupBox1
            // 
            this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.tsGroupBox1.TabIndex = 12;
            this.tsGroupBox1.TabStop = false;
            // 
            // mPathControl
            // 
            this.mPathControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPathControl.BackColor = System.Drawing.Color.Transparent;
            this.mPathControl.ComboBoxReadOnly = false;
            this.mPathControl.CommandDescription = "EDIT_LIBRARY_PATH";
            this.mPathControl.HighlightNonDefaultValues = false;
            this.mPathControl.Location = new System.Drawing.Point(157, 41);
            this.mPathControl.MRULookupString = "";
            this.mPathControl.Name = "mPathControl";
            this.mPathControl.ReadOnly = false;
            this.mPathControl.RelativePath = "";
            this.mPathControl.Size = new System.Drawing.Size(580, 44);
            this.mPathControl.TabIndex = 13;
            this.mPathControl.UseProcessModelMRUList = false;
            // 
            // mPathLabel
            // 
            this.mPathLabel.Location = new System.Drawing.Point(154, 22);
            this.mPathLabel.Name = "mPathLabel";
            this.mPathLabel.Size = new System.Drawing.Size(88, 13);
            this.mPathLabel.TabIndex = 14;
            this.mPathLabel.Text = "LIBRARY_PATH";
            // 
            // mByExprCheckBox
            // 
            this.mByExprCheckBox.CommandDescription = "EDIT_PATH_BY_EXPRESSION";
            this.mByExprCheckBox.HighlightNonDefaultValues = false;
            this.mByExprCheckBox.Location = new System.Drawing.Point(157, 100);
            this.mByExprCheckBox.Name = "mByExprCheckBox";
            this.mByExprCheckBox.Size = new System.Drawing.Size(150, 17);
            this.mByExprCheckBox.TabIndex = 18;
            this.mByExprCheckBox.Text = "PATH_BY_EXPRESSION";
            this.mByExprCheckBox.UseVisualStyleBackColor = true;
            this.mByExprCheckBox.CommittedValue += new System.EventHandler(this.mByExprCheckBox_CommittedValue);
            // 
            // mPathExpr
            // 
            this.mPathExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPathExpr.CommandDescription = "EDIT_PATH_EXPR";
            this.mPathExpr.DisplayString = "";
            this.mPathExpr.Location = new System.Drawing.Point(157, 41);
            this.mPathExpr.Name = "mPathExpr";
            this.mPathExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mPathExpr.OcxState")));
            this.mPathExpr.Size = new System.Drawing.Size(580, 19);
            this.mPathExpr.TabIndex = 16;
            // 
            // NI_LV_DeployLibrarySettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.AutoScrollMinSize = new System.Drawing.Size(695, 0);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mPathExpr);
            this.Controls.Add(this.mByExprCheckBox);
            this.Controls.Add(this.mPathLabel);
            this.Controls.Add(this.mPathControl);
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.mDeployRadioButton);
            this.Controls.Add(this.mUndeployRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Name = "NI_LV_DeployLibrarySettingsPanel";
            this.ResourceStringCategory = "NI_LV_DEPLOYLIBRARY_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mPathExpr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Initialization

        /// <summary>
        /// The specifiers attached here are read by every RefreshControlValue call in
        /// RefreshContents and by the goto-location predicates, so they must be set before either
        /// runs.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            
            // Each radio button gets its own specifier fixed to one option, so a button reads as
            // checked only when Operation equals that option.
            mDeployRadioButton.PropertySpecifier = new NI_LV_DeployLibraryOperationPropertySpecifier(NI_LV_DeployLibrarySettingsPanel.DeployLibraryOptions.Deploy);
            mUndeployRadioButton.PropertySpecifier = new NI_LV_DeployLibraryOperationPropertySpecifier(NI_LV_DeployLibrarySettingsPanel.DeployLibraryOptions.Undeploy);
            mPathControl.PropertySpecifier = new LibraryPathPropertySpecifier( Engine, this );
            mPathExpr.PropertySpecifier = new LibraryPathExpressionPropertySpecifier( this );
            mByExprCheckBox.PropertySpecifier = new UseExpressionPropertySpecifier();

            mPathExpr.RequiredTypes = 4;
            mPathExpr.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.TestStandSyntax;
            
            // Builds a three-entry dialog filter: libraries and projects together, libraries only,
            // and projects only. Placeholders {0} to {2} receive the translated descriptions in
            // that order.
            string formatString = "{0} (*.lvlib;*.lvlibp;*.lvproj)|*.lvlib;*.lvlibp;*.lvproj|{1} (*.lvlib;*.lvlibp)|*.lvlib;*.lvlibp|{2} (*.lvproj)|*.lvproj||";
            string filter = String.Format(formatString, Translator.Translate("LV_LIBRARIES_AND_PROJECTS", "NI_LV_DEPLOYLIBRARY_STEP_TYPE"),
                                                  Translator.Translate("LV_LIBRARIES", "NI_LV_DEPLOYLIBRARY_STEP_TYPE"),
                                                  Translator.Translate("LV_PROJECTS", "NI_LV_DEPLOYLIBRARY_STEP_TYPE"));
            mPathControl.FileDialogOptions.Filter = filter;
        }

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The path control receives the sequence file of the edit context. The expression box
            // receives the same context cast to PropertyObject, which yields null if the cast
            // fails.
            mPathControl.CurrentSequenceFile = SelectedSteps.EditManager.EditContext.SequenceFile;
            mPathExpr.Context = SelectedSteps.EditManager.EditContext as PropertyObject;
           
            mPathControl.RefreshControlValue();
            mPathExpr.RefreshControlValue();

            mDeployRadioButton.RefreshControlValue();
            mUndeployRadioButton.RefreshControlValue();

            mByExprCheckBox.RefreshControlValue();

            // Visibility is set last, so it follows the checkbox value that was just refreshed.
            UpdateVisibleControls();
        }

        protected override void RegisterForGotoLocation()
        {
            base.RegisterControlForGotoLocation(mDeployRadioButton);
            // The two path editors become goto targets through predicates that mirror
            // UpdateVisibleControls, so navigation only lands on the editor currently shown.
            base.RegisterControlForGotoLocation(mPathControl, CanGotoPathControl);
            base.RegisterControlForGotoLocation(mPathExpr, CanGotoPathExpressionEdit);
            base.RegisterControlForGotoLocation(mByExprCheckBox);
        }

        /// <summary>
        /// True only when the by-expression flag can be read and is false. If TryGetValue fails,
        /// for example because the selected steps differ, the expression box is the target instead.
        /// </summary>
        bool CanGotoPathControl(StepCollection selectedSteps)
        {
            bool byExpr;
            IPropertyValueAccessor valueAccessor = selectedSteps.GetPropertyAccessor(mByExprCheckBox.PropertySpecifier);
            return valueAccessor.TryGetValue(out byExpr) && !byExpr;
        }

        bool CanGotoPathExpressionEdit(StepCollection selectedSteps)
        {
            bool byExpr;
            IPropertyValueAccessor valueAccessor = selectedSteps.GetPropertyAccessor(mByExprCheckBox.PropertySpecifier);
            // Exact complement of CanGotoPathControl, so every selection maps to exactly one of
            // the two path editors.
            return !valueAccessor.TryGetValue(out byExpr) || byExpr;
        }

        #endregion

        #region Utility Methods
        
        /// <summary>
        /// Operation is read as a double and truncated to int. For example, 1.0 gives Undeploy,
        /// while 2.0 or a null value leaves the result as Null.
        /// </summary>
        DeployLibraryOptions GetOperation()
        {
            object dValue = SelectedSteps.GetPropertyAccessor("Operation").Value;
            DeployLibraryOptions operation = DeployLibraryOptions.Null;
            
            if (dValue != null)
            {
                int val = (int) ((double) dValue);
                if (Enum.IsDefined(operation.GetType(), val))
                {
                    operation = (DeployLibraryOptions) val;
                }
            }

            return operation;
        }

        #endregion

        #region Event Handling
        
        void UpdateVisibleControls()
        {
            // Any state other than Unchecked, including Indeterminate for steps with differing
            // flags, shows the expression box. Exactly one of the two editors is visible at a
            // time.
            mPathExpr.Visible = mByExprCheckBox.CheckState != CheckState.Unchecked;
            mPathControl.Visible = mByExprCheckBox.CheckState == CheckState.Unchecked;
		}

        /// <summary>
        /// Both editors are refreshed after the flag changes because they present the same
        /// LibraryPath property in two forms.
        /// </summary>
        private void mByExprCheckBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateVisibleControls();
            mPathControl.RefreshControlValue();
            mPathExpr.RefreshControlValue();
        }
        #endregion

        #region PropertySpecifiers
        
        /// <summary>
        /// Binds the checkbox to Libraries[0].LibraryPathByExpr. On a step without that property,
        /// GetValue returns null and IsEditable returns false.
        /// </summary>
        class UseExpressionPropertySpecifier : GenericLookupStringPropertySpecifier
        {
            public UseExpressionPropertySpecifier()
                : base( new PropertyObjectPartDescriptor("Libraries[0].LibraryPathByExpr",
                 NationalInstruments.TestStand.Interop.API.PropertyObjectElements.Element), null )
            { }

            protected bool GetPropertyExists(object stepObject)
            {
                PropertyObject pObj = stepObject as PropertyObject;
                // Checks the property by its lookup string on the step object, passing 0 as the
                // options argument.
                return pObj.Exists(PrimaryPropertyObjectPartDescriptor.PropertyLookupString, 0);
            }

            public override object GetValue( object stepObject )
            {
                if (!GetPropertyExists(stepObject))
                {
                    return null;
                }

                return base.GetValue( stepObject );
            }

            public override bool IsEditable( object stepObject )
            {
                return GetPropertyExists(stepObject) && base.IsEditable(stepObject);
            }
        }

        /// <summary>
        /// Edits Libraries[0].LibraryPath as raw expression text. The panel reference is kept only
        /// to translate the placeholder text shown for a step that lacks the property.
        /// </summary>
        class LibraryPathExpressionPropertySpecifier : GenericLookupStringPropertySpecifier
        {
            NI_LV_DeployLibrarySettingsPanel mPanel;
            public LibraryPathExpressionPropertySpecifier( NI_LV_DeployLibrarySettingsPanel panel )
                : base( new PropertyObjectPartDescriptor("Libraries[0].LibraryPath",
                 NationalInstruments.TestStand.Interop.API.PropertyObjectElements.Element), null )
            {
                mPanel = panel;
            }

            protected bool GetPropertyExists(object stepObject)
            {
                PropertyObject pObj = stepObject as PropertyObject;
                return pObj.Exists(PrimaryPropertyObjectPartDescriptor.PropertyLookupString, 0);
            }

            public override object GetValue( object stepObject )
            {
                if (!GetPropertyExists(stepObject))
                    return mPanel.Translator.Translate("MISSING_PROPERTY");

                return base.GetValue( stepObject );
            }

            public override bool IsEditable( object stepObject )
            {
                return GetPropertyExists(stepObject) && base.IsEditable(stepObject);
            }
        }

        /// <summary>
        /// Reuses the same LibraryPath property and its missing-property handling, but shows and
        /// accepts a plain path instead of expression text.
        /// </summary>
        class LibraryPathPropertySpecifier : LibraryPathExpressionPropertySpecifier
        {
            Engine mEngine;

            public LibraryPathPropertySpecifier( Engine engine, NI_LV_DeployLibrarySettingsPanel panel )
                : base(panel)
            {
                mEngine = engine;
            }

            public override object GetValue( object stepObject )
            {
                // Base GetValue already handles the missing-property case, so pathStr is either
                // the stored expression or the translated placeholder.
                string pathStr = (string)base.GetValue( stepObject );

                // Placeholder text is passed through unchanged and is never parsed as an
                // expression.
                if (!GetPropertyExists(stepObject))
                    return pathStr;

                string strForControl = pathStr;
                ExpressionWrapper expEvaluator = new ExpressionWrapper(mEngine, 1);
                expEvaluator.Text = pathStr;
                // Only a string-literal expression is evaluated for display. For example, a stored
                // quoted path appears without its quotes, while an expression that builds a path
                // from variables is shown as its raw text.
                if (expEvaluator.IsStringLiteral())
                {
                    strForControl = expEvaluator.Expression.Evaluate( null, 0 ).GetValString( "", 0 );
                }

                return strForControl;
            }

            public override void SetValue( object stepObject, object newValue )
            {
                string pathStr = (string)newValue;
                // Typed text is converted with ConvertStringToExpression before storing, because
                // the property holds an expression. GetValue evaluates that expression back for
                // display when it is a literal.
                base.SetValue( stepObject, MiscUtil.ConvertStringToExpression(pathStr) );
            }

            /// <summary>
            /// The undo snapshot uses the property object values rather than the displayed string,
            /// so undo restores the stored expression and not its evaluated form.
            /// </summary>
            public override object GetStateForUndo( object stepObject )
            {
                return GetPropertyObjectValues( stepObject );
            }

            public override void RestoreStateForUndo( object stepObject, object stateObject )
            {
                SetPropertyObjectValues( stepObject, stateObject );
            }

        }

        /// <summary>
        /// Presents Operation as a bool meaning "Operation equals this specifier's option". One
        /// instance is attached to each radio button.
        /// </summary>
        class NI_LV_DeployLibraryOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            private DeployLibraryOptions mOperation;

            public NI_LV_DeployLibraryOperationPropertySpecifier(DeployLibraryOptions operation) 
                : base("Operation", new string[] { } )
            {
                mOperation = operation;
            }

            #region IPropertySpecifier Members

            public object GetValue(object stepObject)
            {
                PropertyObject pObj = stepObject as PropertyObject;
                // The stored number is truncated to int and cast without a range check, so an
                // unknown number simply compares unequal to both options.
                DeployLibraryOptions op = (DeployLibraryOptions) ((int) pObj.GetValNumber("Operation", 0));
                return op == mOperation;
            }

            public void SetValue(object stepObject, object newValue)
            {
                bool setValue = (bool) newValue;
                // A false write does nothing. Operation only changes when the option that is being
                // selected is written as true.
                if (setValue)
                {
                    PropertyObject pObj = stepObject as PropertyObject;
                    pObj.SetValNumber( "Operation", 0, (double) ((int) mOperation) );
                }
            }

            public object GetStateForUndo(object stepObject)
            {
                return GetPropertyObjectValues( stepObject );
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                SetPropertyObjectValues( stepObject, stateObject );
            }

            public object GetDefaultValue(object stepObject)
            {
                // not supported
                return null;
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }            

            #endregion
        }
        #endregion

        #region IHelpSupport Members

        public string HelpFilePath
        {
            get
            {
                return String.Empty;
            }
        }

        public int HelpID
        {
            get
            {
                return 9217;
            }
        }

        #endregion
    }
}

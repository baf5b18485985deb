/*
 * Builds two settings sub-panels for a string value test step, plus the tab-info classes that
 * create them and supply their tab labels. On the Limits panel, two expression boxes edit the
 * comparison type and the expected string. Each box is bound to a property specifier that stores a
 * string literal as a plain value, and any other text as expression text plus a use-expression
 * flag; it turns that trio back into expression text for display. Initialize attaches the
 * specifiers, fills the comparison drop-down and hooks validation, and RefreshContents then points
 * each box at the current edit context and reloads it. A change handler relabels or disables the
 * expected-string box according to the chosen comparison type, and the Data Source panel binds a
 * single box to the step's DataSource value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// This class defines the sub-panel used on the Limits tab of the Settings panel of the
	/// String Value Test step.
	/// </summary>
	public class StringValueTestSettingsPanel : StepTypeSettingsPanel, IHelpSupport, ISupportsGotoChild
	{
		/// <summary>
		/// Edits the comparison type as an expression. Its drop-down holds the quoted constants
		/// defined further down, and its text drives both the validation handler and the change
		/// handler.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mComparisonTypeExprTextBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabelCompType;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabelExpectedString;
		/// <summary>
		/// Edits the expected string or pattern. mComparisonTypeExprTextBox_Change switches its
		/// label text and its enabled state.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mExpectedStringExprTextBox;
		private System.ComponentModel.Container components;

		/// <summary>
		/// This is the constructor for the sub-panel.
		/// </summary>
		public StringValueTestSettingsPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The null check lets Dispose run when no designer components exist, and base.Dispose
			// runs in both cases.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringValueTestSettingsPanel));
            this.mComparisonTypeExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabelCompType = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mExpectedStringExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabelExpectedString = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mComparisonTypeExprTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExpectedStringExprTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mComparisonTypeExprTextBox
            // 
            this.mComparisonTypeExprTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mComparisonTypeExprTextBox.CommandDescription = "EDIT_COMPARISON_TYPE";
            this.mComparisonTypeExprTextBox.DisplayString = "";
            this.mComparisonTypeExprTextBox.Label = this.tsLabelCompType;
            this.mComparisonTypeExprTextBox.Location = new System.Drawing.Point(8, 30);
            this.mComparisonTypeExprTextBox.Name = "mComparisonTypeExprTextBox";
            this.mComparisonTypeExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mComparisonTypeExprTextBox.OcxState")));
            this.mComparisonTypeExprTextBox.Size = new System.Drawing.Size(736, 19);
            this.mComparisonTypeExprTextBox.TabIndex = 1;
            this.mComparisonTypeExprTextBox.Change += new System.EventHandler(this.mComparisonTypeExprTextBox_Change);
            // 
            // tsLabelCompType
            // 
            this.tsLabelCompType.BackColor = System.Drawing.Color.Transparent;
            this.tsLabelCompType.Location = new System.Drawing.Point(8, 14);
            this.tsLabelCompType.Name = "tsLabelCompType";
            this.tsLabelCompType.Size = new System.Drawing.Size(152, 13);
            this.tsLabelCompType.TabIndex = 0;
            this.tsLabelCompType.Text = "COMPARISON_TYPE_LABEL";
            // 
            // mExpectedStringExprTextBox
            // 
            this.mExpectedStringExprTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mExpectedStringExprTextBox.CommandDescription = "EDIT_EXPECTED_STRING";
            this.mExpectedStringExprTextBox.DisplayString = "";
            this.mExpectedStringExprTextBox.Label = this.tsLabelExpectedString;
            this.mExpectedStringExprTextBox.Location = new System.Drawing.Point(8, 78);
            this.mExpectedStringExprTextBox.Name = "mExpectedStringExprTextBox";
            this.mExpectedStringExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExpectedStringExprTextBox.OcxState")));
            this.mExpectedStringExprTextBox.Size = new System.Drawing.Size(736, 138);
            this.mExpectedStringExprTextBox.TabIndex = 3;
            // 
            // tsLabelExpectedString
            // 
            this.tsLabelExpectedString.BackColor = System.Drawing.Color.Transparent;
            this.tsLabelExpectedString.Location = new System.Drawing.Point(8, 62);
            this.tsLabelExpectedString.Name = "tsLabelExpectedString";
            this.tsLabelExpectedString.Size = new System.Drawing.Size(150, 13);
            this.tsLabelExpectedString.TabIndex = 2;
            this.tsLabelExpectedString.Text = "EXPECTED_STRING_LABEL";
            // 
            // StringValueTestSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsLabelExpectedString);
            this.Controls.Add(this.tsLabelCompType);
            this.Controls.Add(this.mExpectedStringExprTextBox);
            this.Controls.Add(this.mComparisonTypeExprTextBox);
            this.Name = "StringValueTestSettingsPanel";
            this.ResourceStringCategory = "STRING_VALUE_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mComparisonTypeExprTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExpectedStringExprTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        #region StepTypeSettingsPanel Overrided Methods
        /// <summary>
        /// Use it to perform initialization just after the panel is constructed 
        /// and before the panel is added to the container.
        /// </summary>		
        protected override void Initialize()
        {
            // Base initialization runs first. Each display name is then fetched from the
            // NI_SUBSTEPS category, with the key also passed as the default text, so a missing
            // entry shows the key itself; the found flag is never read.
            base.Initialize ();
            string ignoreCaseText;
            string caseSensitiveText;
            string regexIgnoreCaseText;
            string regexCaseSensitiveText;
            string noComparisonText;

            object found;
            ignoreCaseText =  Engine.GetResourceString ("NI_SUBSTEPS", "STRMEAS_COMP_CASE_INSENSITIVE", "STRMEAS_COMP_CASE_INSENSITIVE", out found);
            caseSensitiveText = Engine.GetResourceString ("NI_SUBSTEPS", "STRMEAS_COMP_CASE_SENSITIVE", "STRMEAS_COMP_CASE_SENSITIVE", out found);
            regexIgnoreCaseText = Engine.GetResourceString ("NI_SUBSTEPS", "STRMEAS_COMP_REGEX_CASE_INSENSITIVE", "STRMEAS_COMP_REGEX_CASE_INSENSITIVE", out found);
            regexCaseSensitiveText = Engine.GetResourceString ("NI_SUBSTEPS", "STRMEAS_COMP_REGEX_CASE_SENSITIVE", "STRMEAS_COMP_REGEX_CASE_SENSITIVE", out found);
            noComparisonText = Engine.GetResourceString( "NI_SUBSTEPS", "STRMEAS_COMP_LOG","STRMEAS_COMP_LOG", out found);
            
            // Each box gets its own specifier instance holding the Engine. The specifier maps the
            // box text to and from the step's value, expression and flag properties.
            mComparisonTypeExprTextBox.PropertySpecifier = new ComparisonTypePropertySpecifier( Engine);
            mExpectedStringExprTextBox.PropertySpecifier = new ExpectedStrPropertySpecifier( Engine);
            
            // Add Comparison Type Combo Box items
            mComparisonTypeExprTextBox.ComboBoxItems.Insert(0, _ignoreCase, ignoreCaseText, null);
            // Every insert goes to index 0 and pushes earlier items down, so the list ends in the
            // reverse order of these calls: LOG first, then the two regular-expression entries,
            // then case sensitive, with ignore case last. Each item's value is the quoted constant
            // and its shown text is the resource string.
            mComparisonTypeExprTextBox.ComboBoxItems.Insert(0, _caseSensitive, caseSensitiveText, null);
            mComparisonTypeExprTextBox.ComboBoxItems.Insert(0, _regexIgnoreCase, regexIgnoreCaseText, null);
            mComparisonTypeExprTextBox.ComboBoxItems.Insert(0, _regexCaseSensitive, regexCaseSensitiveText, null);
            mComparisonTypeExprTextBox.ComboBoxItems.Insert(0, _noComparison, noComparisonText, null);

            // The handler is attached only after the items exist, because it validates literal
            // text against their values.
            mComparisonTypeExprTextBox.CheckExpressionEvent += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_CheckExpressionEventHandler(mComparisonTypeExprTextBox_CheckExpressionEvent);
        }

        /// <summary>
        /// The Comparison Type specified in the Comparison Type control as a string constant
        /// must be one of the strings in the drop-down list, case insensitive.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mComparisonTypeExprTextBox_CheckExpressionEvent(object sender, NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_CheckExpressionEvent e)
        {
            // The extra check runs only when parsing succeeded; an existing parse error is left as
            // it is.
            if (e.errorCode == TSError.TS_Err_NoError)
            {
                ExpressionWrapper compExpr = new ExpressionWrapper(Engine);
                compExpr.Text = mComparisonTypeExprTextBox.Text;
                // Expressions that are not literals pass without this list check.
                if (compExpr.IsStringLiteral() == true)
                {
                    bool bFoundMatchingComparisonTypeConstant = false;
                    // Item values keep their quotation marks, as does the text of a string
                    // literal, so the two compare directly and the comparison ignores case. An
                    // empty list leaves the flag false and reports the error.
                    for (int i = 0; i < mComparisonTypeExprTextBox.ComboBoxItems.Count; i++)
                    {
                        if (string.Equals(mComparisonTypeExprTextBox.ComboBoxItems[i].Value, mComparisonTypeExprTextBox.Text, StringComparison.OrdinalIgnoreCase))
                        {
                            bFoundMatchingComparisonTypeConstant = true;
                            break;
                        }
                    }
                    if (bFoundMatchingComparisonTypeConstant == false)
                    {
                        // Report an invalid Comparison Type string.
                        e.errorCode = TSError.TS_Err_UnexpectedType;
                        // The error range covers the whole text, from 0 to its length; the quoted
                        // literal "Foo" spans positions 0 to 5.
                        e.errorStartPosition = 0;
                        e.errorEndPosition = mComparisonTypeExprTextBox.Text.Length;
                        object found;
                        // The description comes from the ERR_DESCR category through the edit
                        // context's engine, with its key as the default text.
                        e.errorDescription = SelectedSteps.EditManager.EditContext.Engine.GetResourceString("ERR_DESCR", "NUM_LIMIT_INVALID_COMP_TYPE_CONSTANT", "NUM_LIMIT_INVALID_COMP_TYPE_CONSTANT",out found);
                    }
                }
            }
        }

        /// <summary>
		/// This method is called to place the step data from the current step selection into
		/// the editing controls on the panel.
		/// </summary>
		protected override void RefreshContents( StepSettingsPanel.RefreshReasons refreshReason )
		{
			// Both boxes share one context, which is the selection's edit context cast to
			// PropertyObject. Each box receives its Context before RefreshControlValue, so the
			// reload reads the current selection.
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;

			mComparisonTypeExprTextBox.Context = context;
			mComparisonTypeExprTextBox.RefreshControlValue();

			mExpectedStringExprTextBox.Context = context;
			mExpectedStringExprTextBox.RefreshControlValue();
		}

		/// <summary>
		/// This method is called to register the Elements or Subelements fields and other
		/// controls on this panel for Goto and Break location purposes.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			// Both boxes are registered as Goto targets, and GotoChildControl tells them apart by
			// the Name strings set in InitializeComponent.
			RegisterControlForGotoLocation( mExpectedStringExprTextBox );
			RegisterControlForGotoLocation( mComparisonTypeExprTextBox );
		}

        #endregion

        #region IHelpSupport Members

        /// <summary>
        /// This property specifies the path to the help file used by this panel.
        /// </summary>
        public string HelpFilePath
        {
            get 
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// This property specifies the ID of the context-sensitive help topic used by
        /// this panel.
        /// </summary>
        public int HelpID 
        {
            get 
            {
                // This ID differs from the Data Source panel's 9213.
                return 9212;
            }
        }

        #endregion

        #region ContainerPanel Overrided Methods

        /// <summary>
        /// Adjusts a Goto selection before handing it to the base class. The string form of the
        /// location picks which box's text to inspect. When that text is a string literal, the
        /// stored value is shown inside quotation marks, so a position in the bare value sits one
        /// character later in the box: offset 0 in the stored abc becomes offset 1 in "abc". Text
        /// that is not a literal keeps its offsets, and selectionLength passes through unchanged.
        /// </summary>
        public override Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
        {
            ExpressionWrapper compExpr = new ExpressionWrapper(Engine);
            if (string.Equals("mComparisonTypeExprTextBox", childLocation.ToString()))
            {
                compExpr.Text = mComparisonTypeExprTextBox.Text;
            }
            else if (string.Equals("mExpectedStringExprTextBox", childLocation.ToString()))
            {
                compExpr.Text = mExpectedStringExprTextBox.Text;
            }
            if (compExpr.IsStringLiteral() == true)
            {
                // Adjust selection start by one for the added leading quotation mark.
                selectionStart = selectionStart + 1;
            }
            return base.GotoChildControl (childLocation, ref selectionStart, ref selectionLength);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on each change of the comparison text. Both regular-expression constants switch the
        /// label to the pattern wording, while any other text, including non-literal expressions,
        /// gets the expected-string wording. Separately, only the LOG constant disables the label
        /// and the expected-string box, and every other value enables them. The constants include
        /// their quotation marks, so the quoted literal text is what gets matched.
        /// </summary>
        private void mComparisonTypeExprTextBox_Change(object sender, EventArgs e)
        {
            object found;
            if (MiscUtil.StringEqualsIgnoreCase(mComparisonTypeExprTextBox.Text, _regexCaseSensitive)
                || MiscUtil.StringEqualsIgnoreCase(mComparisonTypeExprTextBox.Text, _regexIgnoreCase))
            {
                tsLabelExpectedString.Text = Engine.GetResourceString("STRING_VALUE_STEP_TYPE", "EXPECTED_PATTERN_LABEL", "EXPECTED_PATTERN_LABEL", out found);
            }
            else
            {
                tsLabelExpectedString.Text = Engine.GetResourceString("STRING_VALUE_STEP_TYPE", "EXPECTED_STRING_LABEL", "EXPECTED_STRING_LABEL", out found);
            }

            if (MiscUtil.StringEqualsIgnoreCase(mComparisonTypeExprTextBox.Text, _noComparison))
            {
                tsLabelExpectedString.Enabled = false;
                mExpectedStringExprTextBox.Enabled = false;
            }
            else
            {
                tsLabelExpectedString.Enabled = true;
                mExpectedStringExprTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Each constant includes its quotation marks, so it equals the box text of a string
        /// literal and serves as a drop-down item value. SetValue stores the unquoted word in the
        /// step.
        /// </summary>
        private const string _ignoreCase = "\"IgnoreCase\"";
        private const string _caseSensitive = "\"CaseSensitive\"";
        private const string _regexIgnoreCase = "\"RegularExpressionIgnoreCase\"";
        private const string _regexCaseSensitive = "\"RegularExpressionCaseSensitive\"";
        private const string _noComparison = "\"LOG\"";

        // Lookup strings
        private const string _compTypeLookupString = "Comp";
        /// <summary>
        /// Together with Comp, these name the comparison type's expression text and the flag that
        /// chooses between the expression and the plain value.
        /// </summary>
        private const string _compTypeExprLookupString = "CompExpr";
        private const string _useCompTypeExprLookupString = "UseCompExpr";
        /// <summary>
        /// The same trio for the expected string, stored under Limits.
        /// </summary>
        private const string _stringLimitLookupString = "Limits.String";
        private const string _stringExprLimitLookupString = "Limits.StringExpr";
        private const string _useStringExprLimitLookupString = "Limits.UseStringExpr";
        #endregion

        #region Inner Classes

        /// <summary>
        /// Maps the comparison-type box text onto the step's Comp, CompExpr and UseCompExpr
        /// properties and undoes all three together. One ExpressionWrapper is reused on every
        /// SetValue call.
        /// </summary>
        private class ComparisonTypePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {

            private ExpressionWrapper mCompTypeExpr;
            private Engine mEngine;

            /// <summary>
            /// The base receives the value lookup string and an array holding the other two lookup
            /// strings.
            /// </summary>
            public ComparisonTypePropertySpecifier( Engine engine)
                :base(_compTypeLookupString, new string[] {_compTypeExprLookupString, _useCompTypeExprLookupString})
            {
                mCompTypeExpr = new ExpressionWrapper (engine);
                mEngine = engine;
            }

            #region IPropertySpecifier Implementation

            /// <summary>
            /// rootObject is cast with as. UseCompExpr then decides whether the stored expression
            /// text is returned unchanged or the plain Comp value is passed through
            /// Engine.Utility.Escape.
            /// </summary>
            public object GetValue(object rootObject)
            {
                PropertyObject context = rootObject as PropertyObject;

                bool useExpression = context.GetValBoolean (_useCompTypeExprLookupString, 0);
                string exprStr = "";
                if (useExpression)
                {
                    exprStr = context.GetValString(_compTypeExprLookupString, 0 );
                }
                else
                {
                    exprStr =  mEngine.Utility.Escape (context.GetValString (_compTypeLookupString,0), 1);
                }
                return exprStr;

            }

            /// <summary>
            /// Splits the new text across the three properties. A literal that can be unescaped is
            /// evaluated to its plain string and stored in Comp, with CompExpr cleared and the flag
            /// false. Any other text goes to CompExpr verbatim, with Comp cleared and the flag set.
            /// Typing "CaseSensitive" in quotes stores Comp = CaseSensitive, an empty CompExpr and
            /// false; typing Locals.Mode stores an empty Comp, CompExpr = Locals.Mode and true.
            /// </summary>
            public void SetValue(object rootObject, object newValue)
            {
                PropertyObject context = rootObject as PropertyObject;

                mCompTypeExpr.Text = newValue as string;

                string comp;
                string compExpr;
                bool useExpr = false;
                if (mCompTypeExpr.IsStringLiteralAndCanUnescape())
                {
                    // A literal refers to no variables, so it is evaluated with a null context,
                    // and the empty lookup string reads the result value itself.
                    comp = mCompTypeExpr.Expression.Evaluate((PropertyObject)null, 0).GetValString( string.Empty, 0);
                    compExpr = string.Empty;
                    useExpr = false;
                }
                else
                {
                    comp = string.Empty;
                    compExpr = mCompTypeExpr.Text;
                    useExpr = true;
                }
                // All three properties are written on every call, so no value from the other mode
                // remains behind.
                context.SetValString (_compTypeLookupString, 0, comp);
                context.SetValString (_compTypeExprLookupString, 0, compExpr);
                context.SetValBoolean (_useCompTypeExprLookupString, 0, useExpr);
            }

            /// <summary>
            /// Takes a snapshot of the three properties as a CompData value, so a single undo
            /// restores the whole trio.
            /// </summary>
            public object GetStateForUndo(object rootObject)
            {
                PropertyObject context = rootObject as PropertyObject;
                string comp = context.GetValString (_compTypeLookupString, 0);
                string compExpr = context.GetValString (_compTypeExprLookupString, 0);
                bool useExpr = context.GetValBoolean (_useCompTypeExprLookupString, 0);

                return new CompData (comp, compExpr, useExpr);
            }



            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable (stepObject);
            }


            /// <summary>
            /// stateObject must be a CompData from this class's GetStateForUndo, because any other
            /// type makes the unboxing cast throw. The values are written back in the same order as
            /// SetValue writes them.
            /// </summary>
            public void RestoreStateForUndo(object rootObject, object stateObject)
            {
                PropertyObject context = rootObject as PropertyObject;

                CompData state = (CompData) stateObject;
                context.SetValString (_compTypeLookupString, 0, state.comp);
                context.SetValString (_compTypeExprLookupString, 0, state.compExpr);
                context.SetValBoolean (_useCompTypeExprLookupString, 0, state.useCompExpr);
            }

            /// <summary>
            /// Reads the default from the step type of the step that GetStep returns, and formats
            /// it through GetValue the same way as the step's own values.
            /// </summary>
            public object GetDefaultValue(object stepObject)
            {
           		return GetValue (GetStep(stepObject).StepType as PropertyObject);
            }



            /// <summary>
            /// Value snapshot of the three comparison-type properties, used only by the undo
            /// methods.
            /// </summary>
            private struct CompData
            {

                public string comp;
                public string compExpr;
                public bool useCompExpr;

                public CompData (string comp, string compExpr, bool useCompExpr)
                {
                    this.comp = comp;
                    this.compExpr = compExpr;
                    this.useCompExpr = useCompExpr;
                }
            }
            #endregion IPropertySpecifier Implementation
        }
        /// <summary>
        /// Applies the same scheme as ComparisonTypePropertySpecifier to Limits.String,
        /// Limits.StringExpr and Limits.UseStringExpr. An expected string typed as a literal is
        /// stored as plain text, and any other text as an expression.
        /// </summary>
        private class ExpectedStrPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {

            private ExpressionWrapper mExpectedStrExpr;
            private Engine mEngine;

            public ExpectedStrPropertySpecifier( Engine engine)
                :base(_stringLimitLookupString, new string[] {_stringExprLimitLookupString, _useStringExprLimitLookupString})
            {
                mExpectedStrExpr = new ExpressionWrapper (engine);
                mEngine = engine;
            }

            #region IPropertySpecifier Implementation

            /// <summary>
            /// Returns the stored expression text when Limits.UseStringExpr is true; otherwise it
            /// returns the plain Limits.String value passed through Engine.Utility.Escape.
            /// </summary>
            public object GetValue(object rootObject)
            {
                PropertyObject context = rootObject as PropertyObject;
                bool useExpression = context.GetValBoolean (_useStringExprLimitLookupString, 0);
                string exprStr = "";
                if (useExpression)
                {
                    exprStr = context.GetValString(_stringExprLimitLookupString, 0 );
                }
                else
                {
                    exprStr =  mEngine.Utility.Escape (context.GetValString (_stringLimitLookupString,0), 1);
                }
                return exprStr;

            }

            /// <summary>
            /// For example, the literal "abc" stores abc, an empty StringExpr and a false flag,
            /// while Locals.Expected stores an empty String, StringExpr = Locals.Expected and a
            /// true flag.
            /// </summary>
            public void SetValue(object rootObject, object newValue)
            {
                PropertyObject context = rootObject as PropertyObject;

                mExpectedStrExpr.Text = newValue as string;

                string expectedStr;
                string expectedStrExpr;
                bool useExpr = false;
                if (mExpectedStrExpr.IsStringLiteralAndCanUnescape())
                {
                    expectedStr = mExpectedStrExpr.Expression.Evaluate((PropertyObject)null, 0).GetValString( string.Empty, 0);
                    expectedStrExpr = string.Empty;
                    useExpr = false;
                }
                else
                {
                    expectedStr = string.Empty;
                    expectedStrExpr = mExpectedStrExpr.Text;
                    useExpr = true;
                }
                context.SetValString (_stringLimitLookupString, 0, expectedStr);
                context.SetValString (_stringExprLimitLookupString, 0, expectedStrExpr);
                context.SetValBoolean (_useStringExprLimitLookupString, 0, useExpr);
            }

            public object GetStateForUndo(object rootObject)
            {
                PropertyObject context = rootObject as PropertyObject;
                string expectedStr = context.GetValString (_stringLimitLookupString, 0);
                string expectedStrExpr = context.GetValString (_stringExprLimitLookupString, 0);
                bool useStrExpr = context.GetValBoolean (_useStringExprLimitLookupString, 0);

                return new ExpectedStrData (expectedStr, expectedStrExpr, useStrExpr);
            }



            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable (stepObject);
            }


            /// <summary>
            /// stateObject must be an ExpectedStrData produced by this class, because the cast
            /// throws for any other type.
            /// </summary>
            public void RestoreStateForUndo(object rootObject, object stateObject)
            {
                PropertyObject context = rootObject as PropertyObject;

                ExpectedStrData state = (ExpectedStrData) stateObject;
                context.SetValString (_stringLimitLookupString, 0, state.expectedStr);
                context.SetValString (_stringExprLimitLookupString, 0, state.expectedStrExpr);
                context.SetValBoolean (_useStringExprLimitLookupString, 0, state.useStrExpr);
            }

            public object GetDefaultValue(object stepObject)
            {
           		return GetValue (GetStep(stepObject).StepType as PropertyObject);
            }



            /// <summary>
            /// Value snapshot of the three expected-string properties for undo.
            /// </summary>
            private struct ExpectedStrData
            {

                public string expectedStr;
                public string expectedStrExpr;
                public bool useStrExpr;

                public ExpectedStrData (string expectedStr, string expectedStrExpr, bool useStrExpr)
                {
                    this.expectedStr = expectedStr;
                    this.expectedStrExpr = expectedStrExpr;
                    this.useStrExpr = useStrExpr;
                }
            }
            #endregion IPropertySpecifier Implementation
        }
        #endregion Inner Classes

	}

	/// <summary>
	/// This class defines the information needed to register the Limits tab of the Settings panel
	/// of the String Value Test step and use it in this step type.
	/// </summary>
	class StringValueTestLimitsTabInfo : StepTypeEditPanelTabInfo
	{
		/// <summary>
		/// This method createss an instance of the sub-panel associated with this tab.
		/// </summary>
		/// <returns> The new sub-panel. </returns>
		public override StepSettingsPanel CreatePanel()
		{
			// Each call builds a new panel instance.
			return new StringValueTestSettingsPanel();
		}

		/// <summary>
		/// This method returns an expression calling a function that returns the label for
		/// this tab.
		/// </summary>
		public override string TextExpr
		{
			get
			{
				// Returns a TestStand expression rather than plain text, and ResStr looks up
				// LIMITS_TAB in the STRING_VALUE_STEP_TYPE category when the expression is
				// evaluated.
				return "ResStr(\"STRING_VALUE_STEP_TYPE\", \"LIMITS_TAB\")";
			}
		}
	}

    /// <summary>
    /// This class defines the sub-panel user for the Data Source tab of the Settings panel
    /// of the String Value Test step.
    /// </summary>
	public class StringValueTestDataSourceSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
	{
		/// <summary>
		/// The single expression box on the Data Source tab, tied to its label through the Label
		/// property.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mDataSourceExprTextBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabelDataSource;
		private System.ComponentModel.Container components;

		public StringValueTestDataSourceSettingsPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringValueTestDataSourceSettingsPanel));
            this.mDataSourceExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabelDataSource = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mDataSourceExprTextBox
            // 
            this.mDataSourceExprTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataSourceExprTextBox.CommandDescription = "EDIT_DATA_SOURCE";
            this.mDataSourceExprTextBox.DisplayString = "";
            this.mDataSourceExprTextBox.Label = this.tsLabelDataSource;
            this.mDataSourceExprTextBox.Location = new System.Drawing.Point(8, 32);
            this.mDataSourceExprTextBox.Name = "mDataSourceExprTextBox";
            this.mDataSourceExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDataSourceExprTextBox.OcxState")));
            this.mDataSourceExprTextBox.Size = new System.Drawing.Size(736, 184);
            this.mDataSourceExprTextBox.TabIndex = 1;
            // 
            // tsLabelDataSource
            // 
            this.tsLabelDataSource.BackColor = System.Drawing.Color.Transparent;
            this.tsLabelDataSource.Location = new System.Drawing.Point(8, 16);
            this.tsLabelDataSource.Name = "tsLabelDataSource";
            this.tsLabelDataSource.Size = new System.Drawing.Size(126, 13);
            this.tsLabelDataSource.TabIndex = 0;
            this.tsLabelDataSource.Text = "DATA_SOURCE_LABEL";
            // 
            // StringValueTestDataSourceSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsLabelDataSource);
            this.Controls.Add(this.mDataSourceExprTextBox);
            this.Name = "StringValueTestDataSourceSettingsPanel";
            this.ResourceStringCategory = "STRING_VALUE_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region StepTypeSettingsPanel Overrided Methods
		/// <summary>
		/// Use it to perform initialization just after the panel is constructed 
		/// and before the panel is added to the container
		/// </summary>

		protected override void Initialize()
		{
			base.Initialize ();

			// Unlike the Limits panel, this panel uses no custom specifier. A specifier obtained
			// from PropertyObjectCollectionBase binds the box to the value element of the
			// DataSource property.
			mDataSourceExprTextBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataSource", PropertyObjectElements.PropObjElement_Value);
		}

		/// <summary>
		/// This method is called to place the step data from the current step selection into
		/// the editing controls on the panel.
		/// </summary>
		protected override void RefreshContents( StepSettingsPanel.RefreshReasons refreshReason )
		{
			// Follows the same order as the Limits panel: the context is assigned first, then the
			// box reloads from it.
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;

			mDataSourceExprTextBox.Context = context;
			mDataSourceExprTextBox.RefreshControlValue();
		}

		/// <summary>
		/// This method is called to register the Elements or Subelements fields and other
		/// controls on this panel for Goto and Break location purposes.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			// Only the data source box is registered, so it is the only Goto target on this panel.
			RegisterControlForGotoLocation( mDataSourceExprTextBox );
		}

		#endregion

		#region IHelpSupport Members

		/// <summary>
		/// This property specifies the path to the help file used by this panel.
		/// </summary>
		public string HelpFilePath
		{
			get 
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// This property specifies the ID of the context-sensitive help topic used by
		/// this panel.
		/// </summary>
		public int HelpID 
		{
			get 
			{
				return 9213;
			}
		}

		#endregion
	}

	/// <summary>
	/// This class defines the information needed to register the Data Source tab of the Settings panel
	/// of the String Value Test step and use it in this step type.
	/// </summary>
	class StringValueTestDataSourceTabInfo : StepTypeEditPanelTabInfo
	{
		/// <summary>
		/// This method creates an instance of the sub-panel associated with this tab.
		/// </summary>
		/// <returns> The new sub-panel. </returns>
		public override StepSettingsPanel CreatePanel()
		{
			// Each call returns a new Data Source panel.
			return new StringValueTestDataSourceSettingsPanel();
		}

		/// <summary>
		/// This method returns an expression calling a function that returns the label for
		/// this tab.
		/// </summary>
		public override string TextExpr 
		{
			get
			{
				// An expression evaluated through ResStr to give the tab label, using the
				// DATA_SOURCE_TAB key.
				return "ResStr(\"STRING_VALUE_STEP_TYPE\", \"DATA_SOURCE_TAB\")";
			}
		}
	}
}

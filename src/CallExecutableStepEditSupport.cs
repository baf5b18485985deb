/*
 * These classes read and write named subproperties of a TestStand step for the Call Executable
 * settings panel. The subproperties are the working directory option, the remote flag,
 * literal/expression string pairs and the executable-by-expression flag. Each specifier follows
 * the same IPropertySpecifier shape. GetValue reads from the given root property, GetDefaultValue
 * applies the same read to the step type, and SetValue writes to the step returned by GetStep. The
 * undo methods save and restore every field that SetValue may touch. Several setters rewrite a
 * companion text field when a mode changes, which is why their undo states hold more than one
 * value.
 */
using System;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Describes the editor tab: CreatePanel builds a new settings panel on every call, and the
    /// icon name and caption are fixed values.
    /// </summary>
    internal class CallExecutableTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new CallExecutableSettingsPanel();
        }

        public override string IconName
        {
            get
            {
                return "execstep.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                // The caption is returned as expression text that calls ResStr with a category and
                // a key, not as the resolved caption.
                return "ResStr(\"CALL_EXECUTABLE_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }
    }

    /// <summary>
    /// Gets or sets the property value at the WorkingDir.Source subproperty of an Call Executable step.
    /// </summary>
    internal class CallExecutableWorkingDirOptionSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        /// <summary>
        /// The base path is the same "WorkingDir.Source" that every method below reads and writes.
        /// </summary>
        public CallExecutableWorkingDirOptionSpecifier() :
            base("WorkingDir.Source")
        {
        }

        /// <summary>
        /// Returns the option as a boxed double. rootProperty must be a PropertyObject; otherwise
        /// the as-cast yields null and the call throws.
        /// </summary>
        public object GetValue(object rootProperty)
        {
            PropertyObject tsRootProperty = rootProperty as PropertyObject;
            return tsRootProperty.GetValNumber("WorkingDir.Source", PropOption.NoOptions);
        }

        public object GetDefaultValue(object rootProperty)
        {
            // Applies the same read to the object from GetStepType, so the result is the step
            // type's value rather than this step's value.
            return GetValue(GetStepType(rootProperty));
        }

        public bool IsEditable(object rootProperty)
        {
            return IsPropertyEditable(rootProperty);
        }

        /// <summary>
        /// Besides writing Source, this keeps WorkingDir.IsExpr and WorkingDir.Expr in line when
        /// the option moves into or out of WORKING_DIR_SPECIFIC. newValue must be a boxed Double,
        /// or the casts throw.
        /// </summary>
        public void SetValue(object rootProperty, object newValue)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            double oldWorkingDirOption = tsStep.GetValNumber("WorkingDir.Source", PropOption.NoOptions);

            // Leaving the specific-directory option clears the flag and sets the text to the empty
            // string, so the step no longer holds the old directory text.
            if (oldWorkingDirOption == CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC && (Double)newValue != CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC)
            {
                tsStep.SetValBoolean("WorkingDir.IsExpr", PropOption.NoOptions, false);
                tsStep.SetValString("WorkingDir.Expr", PropOption.NoOptions, "");
            }
            else if (oldWorkingDirOption != CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC && (Double)newValue == CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC)
            {
                if (!tsStep.GetValBoolean("WorkingDir.IsExpr", PropOption.NoOptions))
                {
                    tsStep.SetValString("WorkingDir.Expr", PropOption.NoOptions, "\"\"");
                }
            }

            // The option is written after its dependent fields, and it is written even when it is
            // unchanged.
            tsStep.SetValNumber("WorkingDir.Source", PropOption.NoOptions, (Double)newValue);
        }

        /// <summary>
        /// The snapshot holds all three fields that SetValue can change, so an undo brings back the
        /// text and the flag as well as the option.
        /// </summary>
        public object GetStateForUndo(object rootProperty)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();

            return new WorkingDirUndoState(tsStep.GetValString("WorkingDir.Expr", PropOption.NoOptions),
                                         tsStep.GetValBoolean("WorkingDir.IsExpr", PropOption.NoOptions),
                                         tsStep.GetValNumber("WorkingDir.Source", PropOption.NoOptions));
        }

        public void RestoreStateForUndo(object rootProperty, object stateObject)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            WorkingDirUndoState state = (WorkingDirUndoState)stateObject;

            // These are direct writes, so none of the transition logic in SetValue runs during a
            // restore.
            tsStep.SetValNumber("WorkingDir.Source", PropOption.NoOptions, state.Option);
            tsStep.SetValBoolean("WorkingDir.IsExpr", PropOption.NoOptions, state.IsExpr);
            tsStep.SetValString("WorkingDir.Expr", PropOption.NoOptions, state.Expr);
        }

        /// <summary>
        /// Handed to the undo code as a boxed object and cast back in RestoreStateForUndo.
        /// </summary>
        private struct WorkingDirUndoState
        {
            public String Expr;
            public Boolean IsExpr;
            public Double Option;

            public WorkingDirUndoState(String expr, Boolean isExpr, Double option)
            {
                this.Expr = expr;
                this.IsExpr = isExpr;
                this.Option = option;
            }
        }
    }

    /// <summary>
    /// Gets the display value for the executable path of a Call Executable step.
    /// The value is "On Remote System" if remote execution is enabled. 
    /// Otherwise, the property cannot be accessed and we return a null value.
    /// </summary>
    internal class CallExecutableAbsPathSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        /// <summary>
        /// Used only to look up the localized display text.
        /// </summary>
        Engine mEngine = null;

        /// <summary>
        /// The base path is the remote flag, not the executable path, because the shown value
        /// depends only on that flag.
        /// </summary>
        public CallExecutableAbsPathSpecifier(Engine engine) :
            base("RemoteSettings.Enabled")
        {
            mEngine = engine;
        }

        /// <summary>
        /// When RemoteSettings.Enabled is true, returns the ON_REMOTE_SYSTEM resource string from
        /// the CALL_EXECUTABLE_STEP_TYPE category; otherwise returns null. stepObject must be a
        /// PropertyObject.
        /// </summary>
        public object GetValue(object stepObject)
        {
            PropertyObject tsStep = stepObject as PropertyObject;
            if (tsStep.GetValBoolean("RemoteSettings.Enabled", PropOption.NoOptions))
            {
                object found = null;
                return mEngine.GetResourceString("CALL_EXECUTABLE_STEP_TYPE", "ON_REMOTE_SYSTEM", "ON_REMOTE_SYSTEM", out found);
            }

            return null;
        }

        public object GetDefaultValue(object stepObject)
        {
            return GetValue(GetStepType(stepObject));
        }

        /// <summary>
        /// The value is display-only: it is never editable, SetValue ignores its input, the undo
        /// state is null and a restore does nothing.
        /// </summary>
        public bool IsEditable(object stepObject)
        {
            return false;
        }

        public void SetValue(object stepObject, object newValue) { }

        public object GetStateForUndo(object stepObject)
        {
            return null;
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            return;
        }
    }

    /// <summary>
    /// Get a literal string value from the Value property of the step. When requested, convert the value to an expression.
    /// </summary>
    internal class CallExecutableStringToExprSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        Engine mEngine = null;
        /// <summary>
        /// Serves as both the base path and the property this specifier reads and writes.
        /// </summary>
        private String mExprLocation;

        public CallExecutableStringToExprSpecifier(Engine engine, String exprLocation) :
            base(exprLocation)
        {
            mEngine = engine;
            mExprLocation = exprLocation;
        }

        /// <summary>
        /// Parses the stored expression text. If it is a string literal, the literal's constant is
        /// returned with special characters unescaped; for example, stored text "abc" with its
        /// quotes yields abc.
        /// </summary>
        public object GetValue(object rootProperty)
        {
            PropertyObject tsRootProperty = rootProperty as PropertyObject;

            ExpressionWrapper expr = new ExpressionWrapper(mEngine);
            expr.Text = tsRootProperty.GetValString(mExprLocation, PropOption.NoOptions);

            if (expr.IsStringLiteral())
            {
                return MiscUtil.UnescapeSpecialChars(expr.GetStringConstant(), false);
            }
            else
            {
                return ""; //Set to empty value such that any user input will be committed. 
            }
        }

        public object GetDefaultValue(object rootProperty)
        {
            return GetValue(GetStepType(rootProperty));
        }

        public bool IsEditable(object rootProperty)
        {
            return IsPropertyEditable(rootProperty);
        }

        /// <summary>
        /// Stores the input as a quoted literal: special characters are escaped, then the result is
        /// wrapped in double quotes, so abc becomes "abc". GetValue removes the quotes and undoes
        /// the escaping when it reads the value back. newValue must be a String.
        /// </summary>
        public void SetValue(object rootProperty, object newValue)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            tsStep.SetValString(mExprLocation, PropOption.NoOptions, "\"" + MiscUtil.EscapeSpecialChars((String)newValue, false) + "\"");
        }

        /// <summary>
        /// The base helpers save and restore the value at this specifier's path, which covers the
        /// one string that SetValue writes.
        /// </summary>
        public object GetStateForUndo(object rootProperty)
        {
            return GetPropertyObjectValues(rootProperty);
        }

        public void RestoreStateForUndo(object rootProperty, object stateObject)
        {
            SetPropertyObjectValues(rootProperty, stateObject);

        }
    }

    /// <summary>
    /// Gets properties of a string sub-property pair (source is a literal string, source is an expression)
    /// </summary>
    internal class CallExecutableIsExprSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        private Engine mEngine;
        /// <summary>
        /// The boolean flag that selects between literal and expression; it is also the base path.
        /// </summary>
        private String mIsExprLocation;
        /// <summary>
        /// The companion text that may be rewritten when the flag changes.
        /// </summary>
        private String mExprLocation;

        public CallExecutableIsExprSpecifier(Engine engine, String isExprLocation, String exprLocation) :
            base(isExprLocation)
        {
            mEngine = engine;
            mIsExprLocation = isExprLocation;
            mExprLocation = exprLocation;
        }

        public object GetValue(object rootProperty)
        {
            PropertyObject tsRootProperty = rootProperty as PropertyObject;
            return tsRootProperty.GetValBoolean(mIsExprLocation, PropOption.NoOptions);
        }

        public object GetDefaultValue(object rootProperty)
        {
            return GetValue(GetStepType(rootProperty));
        }

        public bool IsEditable(object rootProperty)
        {
            return IsPropertyEditable(rootProperty);
        }

        /// <summary>
        /// Going from literal to expression (false to true) changes only the flag, so the existing
        /// literal text becomes the expression text as it stands. newValue must be a Boolean.
        /// </summary>
        public void SetValue(object rootProperty, object newValue)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            bool oldIsExpr = tsStep.GetValBoolean(mIsExprLocation, PropOption.NoOptions);

            // When switching from an expression to a literal string, reset the
            // expression location to an empty string literal unless it already
            // holds a string literal.
            if (oldIsExpr && !((Boolean)newValue))
            {
                ExpressionWrapper exprWrapper = new ExpressionWrapper(mEngine);
                exprWrapper.Text = tsStep.GetValString(mExprLocation, PropOption.NoOptions);
                if (!exprWrapper.IsStringLiteral())
                {
                    tsStep.SetValString(mExprLocation, PropOption.NoOptions, "\"\"");
                }
            }

            // The flag is written after any reset of the text, and it is written even when it is
            // unchanged.
            tsStep.SetValBoolean(mIsExprLocation, PropOption.NoOptions, (Boolean)newValue);
        }

        /// <summary>
        /// Both values are saved, because SetValue may rewrite the text as well as the flag.
        /// </summary>
        public object GetStateForUndo(object rootProperty)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            return new ExprUndoState(tsStep.GetValBoolean(mIsExprLocation, PropOption.NoOptions),
                        tsStep.GetValString(mExprLocation, PropOption.NoOptions));
        }

        public void RestoreStateForUndo(object rootProperty, object stateObject)
        {
            ExprUndoState exprState = (ExprUndoState)stateObject;
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            // Direct writes, so the reset rule in SetValue is not applied again during undo.
            tsStep.SetValBoolean(mIsExprLocation, PropOption.NoOptions, exprState.IsExpr);
            tsStep.SetValString(mExprLocation, PropOption.NoOptions, exprState.Expr);
        }

        private struct ExprUndoState
        {
            public Boolean IsExpr;
            public String Expr;
            public ExprUndoState(Boolean isExpr, String expr)
            {
                this.IsExpr = isExpr;
                this.Expr = expr;
            }
        }
    }

    /// <summary>
    /// Gets or sets the value of the Executable By Expr option on the Call Executable Step.
    /// Used when the user selects specify executable via expression in the CallExecutable editor.
    /// </summary>
    internal class CallExecutableExeByExprSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        /// <summary>
        /// Used to build an ExpressionWrapper that parses ExecutableExpr.
        /// </summary>
        private Engine mEngine;

        public CallExecutableExeByExprSpecifier(Engine engine) :
            base("SpecifyExeByExpr")
        {
            mEngine = engine;
        }

        public object GetValue(object rootProperty)
        {
            PropertyObject tsRootProperty = rootProperty as PropertyObject;
            return tsRootProperty.GetValBoolean("SpecifyExeByExpr", PropOption.NoOptions);
        }

        public object GetDefaultValue(object rootProperty)
        {
            return GetValue(GetStepType(rootProperty));
        }

        public bool IsEditable(object rootProperty)
        {
            return IsPropertyEditable(rootProperty);
        }

        /// <summary>
        /// Moves the executable path between Executable (raw text) and ExecutableExpr (expression
        /// text) when the mode flips, and leaves the field that was just moved out of empty. For
        /// example, turning expressions on with Executable = app.exe stores "app.exe" with quotes
        /// in ExecutableExpr and clears Executable.
        /// </summary>
        public void SetValue(object rootProperty, object newValue)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            Boolean oldSpecifyExecutableByExpr = tsStep.GetValBoolean("SpecifyExeByExpr", PropOption.NoOptions);

            // If oldSpecifyExecutableByExpr was true, then we initialized mExecutablePathControl
            // to be an expression control. In this case, naively setting the path to be a literal
            // string will cause some inconsistency between the UI and the change to the underlying
            // object. In particular, the setter is used by the control to validate and commit text 
            // once it is free to do so, meaning the only change to the underlying object may be
            // to the expression location, not the literal string location. To overcome this,
            // always set the literal string location in this particular case (using the expression
            // ValString)
            if (oldSpecifyExecutableByExpr && !((Boolean)newValue))
            {
                ExpressionWrapper exprWrapper = new ExpressionWrapper(mEngine);
                // Reads through GetStep again, which gives the same step object that tsStep
                // already holds.
                exprWrapper.Text = GetStep(rootProperty).AsPropertyObject().GetValString("ExecutableExpr", PropOption.NoOptions);

                if (exprWrapper.IsStringLiteral())
                {
                    tsStep.SetValString("Executable", PropOption.NoOptions, MiscUtil.UnescapeSpecialChars(exprWrapper.GetStringConstant(), false));
                }
                else
                {
                    // A non-literal expression such as a variable reference cannot be turned into
                    // a path, so the literal is cleared instead.
                    tsStep.SetValString("Executable", PropOption.NoOptions, "");
                }

                // The expression text is cleared in both branches after it has been copied.
                tsStep.SetValString("ExecutableExpr", PropOption.NoOptions, "");
            }
            else if (!oldSpecifyExecutableByExpr && (Boolean)newValue)
            {
                // Escapes the current literal and wraps it in quotes so that it forms a
                // string-literal expression. The reverse branch above undoes this when the mode is
                // switched back.
                tsStep.SetValString("ExecutableExpr", PropOption.NoOptions, "\"" + MiscUtil.EscapeSpecialChars(tsStep.GetValString("Executable", PropOption.NoOptions), false) + "\"");
                tsStep.SetValString("Executable", PropOption.NoOptions, "");
            }

            // When the flag keeps its value, neither branch runs and only this write happens.
            tsStep.SetValBoolean("SpecifyExeByExpr", PropOption.NoOptions, (Boolean)newValue);
        }

        /// <summary>
        /// All three values are saved, because both text fields can be rewritten on a mode switch.
        /// </summary>
        public object GetStateForUndo(object rootProperty)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();

            return new PathUndoState(tsStep.GetValBoolean("SpecifyExeByExpr", PropOption.NoOptions),
                                         tsStep.GetValString("ExecutableExpr", PropOption.NoOptions),
                                         tsStep.GetValString("Executable", PropOption.NoOptions));
        }

        public void RestoreStateForUndo(object rootProperty, object stateObject)
        {
            PropertyObject tsStep = GetStep(rootProperty).AsPropertyObject();
            PathUndoState state = (PathUndoState)stateObject;

            // The text fields are restored before the flag, using direct writes, so none of the
            // moving logic in SetValue runs.
            tsStep.SetValString("ExecutableExpr", PropOption.NoOptions, state.Expr);
            tsStep.SetValString("Executable", PropOption.NoOptions, state.Literal);
            tsStep.SetValBoolean("SpecifyExeByExpr", PropOption.NoOptions, state.IsExpr);
        }

        private struct PathUndoState
        {
            public Boolean IsExpr;
            public String Expr;
            public String Literal;

            public PathUndoState(Boolean isExpr, String expr, String literal)
            {
                this.IsExpr = isExpr;
                this.Expr = expr;
                this.Literal = literal;
            }
        }
    }
}

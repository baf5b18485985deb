/*
 * Keeps a Call Executable step's input method and its two dependent properties, the source text
 * and the path-by-expression flag, consistent when a radio-button control changes the method, and
 * supports undoing that change. SetValue compares the stored method with the new one and uses
 * ClearProperties to reset a source that no longer fits. Only after that does it write the new
 * method number. GetStateForUndo takes a snapshot of the same three properties as a
 * CallExecutableMethodUndoState, and RestoreStateForUndo writes them back. The three property
 * paths come from the constructor, so the specifier acts on whichever properties the caller names.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using System;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    ///     Represents the information we need to save in order to restore the state of the object being modified.
    /// </summary>
    internal struct CallExecutableMethodUndoState
    {
        /// <summary>
        /// Readonly fields mean a snapshot cannot change after it is taken.
        /// </summary>
        public readonly double TypeOfInputOrOutput;
        public readonly string Expr;
        public readonly bool IsExpr;
        public readonly bool SetErrorMsg;
        public readonly double ErrorAction;
        /// <summary>
        /// This form leaves SetErrorMsg false and ErrorAction 0, and it is the form GetStateForUndo
        /// below uses.
        /// </summary>
        public CallExecutableMethodUndoState(double typeOfInputOrOutput,
                                             string expr,
                                             bool isExpr)
        {
            TypeOfInputOrOutput = typeOfInputOrOutput;
            Expr = expr;
            IsExpr = isExpr;
            ErrorAction = 0;
            SetErrorMsg = false;
        }

        /// <summary>
        /// This form also records the error-message flag and error action.
        /// </summary>
        public CallExecutableMethodUndoState(double typeOfInputOrOutput,
                                             string expr,
                                             bool isExpr,
                                             bool setErrorMsg,
                                             double errorAction)
        {
            TypeOfInputOrOutput = typeOfInputOrOutput;
            Expr = expr;
            IsExpr = isExpr;
            SetErrorMsg = setErrorMsg;
            ErrorAction = errorAction;
        }
    }

    #region CallExecutableInputMethodChangeSpecifier Class
    /// <summary>
    ///  A property specifier to use with the RadioButtonControl for command line type for the CallExecutable step.
    /// </summary>
    internal class CallExecutableInputMethodChangeSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        /// <summary>
        /// This constructor creates a new instance of the CallExecutableInputMethodChangeSpecifier class.
        /// </summary>
        public CallExecutableInputMethodChangeSpecifier(Engine engine, string typeOfInputLookupString, string sourceLookupString, string pathByExprLookupString)
            : base(typeOfInputLookupString)
        {
            // Each lookup string is a property path into the step, and the type-of-input path is
            // also handed to the base class.
            mTypeOfInputLookupString = typeOfInputLookupString;
            mSourceLookupString = sourceLookupString;
            mPathByExpressionLookupString = pathByExprLookupString;
            mEngine = engine;
        }

        #region Private Methods

        /// <summary>
        /// When setEmptyString is true the source becomes truly empty. When it is false the source
        /// becomes the two-character text of an empty string literal. Either way the
        /// path-by-expression flag is reset to false, so the cleared source is not read as an
        /// expression path.
        /// </summary>
        private void ClearProperties(PropertyObject step, bool setEmptyString)
        {
            step.SetValString(mSourceLookupString,
                              0,
                              setEmptyString ? "" : @"""""");

            step.SetValBoolean(mPathByExpressionLookupString,
                               0,
                               false);
        }

        #endregion  // Private Methods

        #region IPropertySpecifier Interface methods
        /// <inheritdoc />
        public object GetValue(object rootProperty)
        {
            // Reads directly from the argument as a PropertyObject, whereas SetValue resolves the
            // step through GetStep.
            PropertyObject rootPropertyObject = rootProperty as PropertyObject;

            return rootPropertyObject.GetValNumber(mTypeOfInputLookupString,
                                                   0);
        }

        /// <inheritdoc />
        public object GetDefaultValue(object rootProperty)
        {
            // The default is the method value stored on the step type, not on this step instance.
            return GetValue(GetStepType(rootProperty));
        }

        /// <inheritdoc />
        public bool IsEditable(object rootProperty)
        {
            return IsPropertyEditable(rootProperty);
        }

        /// <inheritdoc />
        public void SetValue(object rootProperty, object newValue)
        {
            // Read the old method before anything is written, because which properties get cleared
            // depends on the old-to-new transition. Switching from String to Expression clears
            // nothing, so an existing literal keeps working as an expression. Switching into
            // LocalFile or RemoteFile from a non-file method clears with setEmptyString equal to
            // the current path-by-expression flag. Moving between the two file methods, or setting
            // the same method again, changes only the number.
            var step = GetStep(rootProperty).AsPropertyObject();

            var oldInputMethod = step.GetValNumber(mTypeOfInputLookupString,
                                                   0);

            // The (double) cast unboxes, so newValue must be a boxed double; a boxed int or other
            // type throws InvalidCastException.
            var newInputType = CallExecutableInputOptionsPanel.ConvertDoubleToInputMethod((double)newValue);
            var oldInputType = CallExecutableInputOptionsPanel.ConvertDoubleToInputMethod(oldInputMethod);

            // clear out the input option depending on what new property value is being set.
            if (newInputType == CallExecutableInputOptionsPanel.InputMethod.NoInput &&
               oldInputType != CallExecutableInputOptionsPanel.InputMethod.NoInput)
            {
                // if they switch to none, then clear all the properties
                ClearProperties(step, false);
            }
            else if (newInputType == CallExecutableInputOptionsPanel.InputMethod.String &&
                     oldInputType != CallExecutableInputOptionsPanel.InputMethod.String)
            {
                // if they switch to native string, only set back to empty string if the 
                // step expression is not a string literal already
                if (oldInputType == CallExecutableInputOptionsPanel.InputMethod.Expression)
                {
                    // Wrap the current source text so that the engine can judge whether it is a
                    // plain string literal.
                    ExpressionWrapper expression = new ExpressionWrapper(mEngine)
                    {
                        Text = step.GetValString(mSourceLookupString, 0)
                    };

                    // A source that is already a literal such as "abc" is kept when moving from
                    // Expression to String. A source such as Locals.x is replaced with the empty
                    // literal.
                    if (!expression.IsStringLiteral())
                    {
                        ClearProperties(step, false);
                    }
                }
                else
                {
                    // Any other previous method leaves a source that does not fit a native string,
                    // so it is always reset.
                    ClearProperties(step, false);
                }
            }
            else if (newInputType == CallExecutableInputOptionsPanel.InputMethod.Expression &&
                     oldInputType != CallExecutableInputOptionsPanel.InputMethod.Expression &&
                     oldInputType != CallExecutableInputOptionsPanel.InputMethod.String)
            {
                // if the user switches to expression, clear the path and args expression properties
                ClearProperties(step, true);
            }
            else if (newInputType == CallExecutableInputOptionsPanel.InputMethod.LocalFile ||
                     newInputType == CallExecutableInputOptionsPanel.InputMethod.RemoteFile)
            {
                // If switching from an expression, clear the expression.
                if (oldInputType != CallExecutableInputOptionsPanel.InputMethod.LocalFile &&
                    oldInputType != CallExecutableInputOptionsPanel.InputMethod.RemoteFile)
                {
                    // if it's a path expression then clear the path property.
                    ClearProperties(step, step.GetValBoolean(mPathByExpressionLookupString, 0));
                }
            }

            // Written last so every check above saw the old method; it is written even when no
            // branch cleared anything.
            step.SetValNumber(mTypeOfInputLookupString,
                              0,
                              (double)newValue);
        }

        /// <inheritdoc />
        public object GetStateForUndo(object rootProperty)
        {
            PropertyObject step = GetStep(rootProperty).AsPropertyObject();

            // Only the three properties this specifier can change are captured.
            return new CallExecutableMethodUndoState(
                step.GetValNumber(mTypeOfInputLookupString,
                                  0),
                step.GetValString(mSourceLookupString,
                                  0),
                step.GetValBoolean(mPathByExpressionLookupString,
                                   0));
        }

        /// <inheritdoc />
        public void RestoreStateForUndo(object rootProperty, object stateObject)
        {
            // This is an unboxing cast, so stateObject must be the value returned by
            // GetStateForUndo. Any other type throws InvalidCastException, and null throws
            // NullReferenceException.
            var undoState = (CallExecutableMethodUndoState)stateObject;
            PropertyObject step = GetStep(rootProperty).AsPropertyObject();

            // All three values are written back unconditionally, which also reverses any clearing
            // SetValue did along with the method change.
            step.SetValNumber(mTypeOfInputLookupString,
                              0,
                              undoState.TypeOfInputOrOutput);
            step.SetValString(mSourceLookupString,
                              0,
                              undoState.Expr);
            step.SetValBoolean(mPathByExpressionLookupString,
                               0,
                               undoState.IsExpr);
        }

        #endregion      // IPropertySpecifier Interface methods

        #region Instance Variables

        private string mTypeOfInputLookupString;
        private string mSourceLookupString;
        private string mPathByExpressionLookupString;
        /// <summary>
        /// Used only to build the ExpressionWrapper for the string-literal test in SetValue.
        /// </summary>
        Engine mEngine;
        #endregion      // Instance Variables
    }
    #endregion      // CallExecutableInputMethodChangeSpecifier Class
}

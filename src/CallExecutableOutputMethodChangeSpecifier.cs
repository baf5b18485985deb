/*
 * Keeps a step's output method setting consistent with its destination and by-expression
 * properties, and, when constructed with isError true, also with the StdError settings. SetValue
 * compares the new method with the stored one and, only on a real change, resets the dependent
 * properties before writing the new number. GetStateForUndo captures those same properties and
 * RestoreStateForUndo writes them back, so an undo restores what SetValue cleared. Every lookup
 * uses the strings given to the constructor.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
   class CallExecutableOutputMethodChangeSpecifier : StepPropertySpecifier, IPropertySpecifier
   {
      /// <summary>
      /// Lookup string for the numeric output method; it is also the one passed to the base
      /// specifier.
      /// </summary>
      string mTypeOfOutputLookupString;
      string mDestinationLookupString;
      string mPathByExprLookupString;
      /// <summary>
      /// When true, SetValue, GetStateForUndo and RestoreStateForUndo also handle the
      /// StdError.Action and StdError.SetErrorMsg properties.
      /// </summary>
      bool mIsError;

      public CallExecutableOutputMethodChangeSpecifier(
         string typeOfOutputLookupString,
         string destinationLookupString,
         string pathByExpressionLookupString,
         bool isError
      ) : base(
         typeOfOutputLookupString)
      {
         this.mTypeOfOutputLookupString = typeOfOutputLookupString;
         this.mDestinationLookupString = destinationLookupString;
         this.mPathByExprLookupString = pathByExpressionLookupString;
         this.mIsError = isError;
      }

      #region User-callable functions
      public Object GetValue(Object rootProperty)
      {
         // rootProperty must be a PropertyObject here; the as-cast yields null otherwise and the
         // next call would throw.
         Interop.API.PropertyObject propObj = rootProperty as Interop.API.PropertyObject;

         return propObj.GetValNumber(this.mTypeOfOutputLookupString, 0);
      }

      public Object GetDefaultValue(Object rootProperty)
      {
         // Reads the same lookup from whatever GetStepType returns for the root, so the default
         // comes from there rather than from the step.
         return this.GetValue(this.GetStepType(rootProperty));
      }

      public bool IsEditable(Object rootProperty)
      {
         return (this.IsPropertyEditable(rootProperty));

      }
      #endregion  User-callable functions

      /// <summary>
      /// With useDefaultValExpr true the destination gets the default value from the specifier
      /// registered for its lookup; otherwise it gets an empty string expression. The by-expression
      /// flag is cleared in both cases.
      /// </summary>
      void ClearProperties(Interop.API.PropertyObject step, bool useDefaultValExpr)
      {
         // Clear properties

         if (useDefaultValExpr)
         {
            // Depending on if we wish to set the property value back to its default value expression or not, respected
            // set the value accordingly. Properties affected here are the destination property used to store the value,
            // in addition to the pathByExpression property
            step.SetValString(this.mDestinationLookupString, 0,
               (string)PropertyObjectCollectionBase.GetPropertySpecifier(this.mDestinationLookupString).GetDefaultValue(step));
         }
         else
         {
            // Writes the two-quote expression, an empty string literal, rather than an empty
            // expression.
            step.SetValString(this.mDestinationLookupString, 0, "\"\"");
         }
         step.SetValBoolean(this.mPathByExprLookupString, 0, false);
      }
      public void SetValue(Object rootProperty, Object newValue)
      {
         Interop.API.PropertyObject step = this.GetStep(rootProperty).AsPropertyObject();
         CallExecutableOutputOptionsPanel.OutputMethod currOutputMethod =
            CallExecutableOutputOptionsPanel.ConvertDoubleToOutputMethod(step.GetValNumber(this.mTypeOfOutputLookupString, 0));

         CallExecutableOutputOptionsPanel.OutputMethod outputMethodValue =
            CallExecutableOutputOptionsPanel.ConvertDoubleToOutputMethod((double)newValue);


         // Picking the current method again skips all resets, but the number is still written
         // below.
         if (outputMethodValue != currOutputMethod)
         {
            switch (outputMethodValue)
            {
               case CallExecutableOutputOptionsPanel.OutputMethod.Ignore:
                  // Reset StdError message options if applicable
                  if (this.mIsError)
                  {
                     step.SetValNumber("StdError.Action", 0, (double)CallExecutableOutputOptionsPanel.ErrorAction.NoAction);
                  }

                  // Leaving an output unhandled drops any destination back to its default
                  // expression.
                  this.ClearProperties(step, true);
                  break;

               case CallExecutableOutputOptionsPanel.OutputMethod.Variable:
                  this.ClearProperties(step, true);
                  break;

               case CallExecutableOutputOptionsPanel.OutputMethod.LocalFile:
               case CallExecutableOutputOptionsPanel.OutputMethod.RemoteFile:

                  // Moving between LocalFile and RemoteFile keeps the path as it is; only arriving
                  // from Ignore or Variable clears it.
                  if (
                     currOutputMethod != CallExecutableOutputOptionsPanel.OutputMethod.RemoteFile &&
                     currOutputMethod != CallExecutableOutputOptionsPanel.OutputMethod.LocalFile
                  )
                  {
                     // Passes the current by-expression flag: a path given by expression falls
                     // back to the default expression, while a literal path becomes an empty
                     // string.
                     this.ClearProperties(step, step.GetValBoolean(this.mPathByExprLookupString, 0));
                  }
                  break;
            }

            // Any method change for the error variant turns off setting the error message.
            if (this.mIsError)
            {
               step.SetValBoolean("StdError.SetErrorMsg", 0, false);
            }
         }

         // newValue must be a boxed double; the explicit casts throw InvalidCastException for any
         // other boxed type.
         step.SetValNumber(this.mTypeOfOutputLookupString, 0, (double)newValue);
      }


      public Object GetStateForUndo(Object rootProperty)
      {
         Interop.API.PropertyObject step = this.GetStep(rootProperty).AsPropertyObject();

         // Save Log Options By...
         double typeOfInputOrOutput = step.GetValNumber(this.mTypeOfOutputLookupString, 0);
         // Save destination value
         string destinationLookupValue = step.GetValString(this.mDestinationLookupString, 0);
         // Save corresponding "By Expression" checkbox property
         bool pathByExpression = step.GetValBoolean(this.mPathByExprLookupString, 0);

         // Save StdError if this is the error outout specifier
         if (this.mIsError)
         {
            bool setErrorMessage = step.GetValBoolean("StdError.SetErrorMsg", 0);
            double errorAction = step.GetValNumber("StdError.Action", 0);

            // The error variant uses the five-argument state so RestoreStateForUndo can put back
            // the StdError values.
            return new CallExecutableMethodUndoState(
                  typeOfInputOrOutput,
                  destinationLookupValue,
                  pathByExpression,
                  setErrorMessage,
                  errorAction);
         }
         else
         {
            return new CallExecutableMethodUndoState(
                  typeOfInputOrOutput,
                  destinationLookupValue, pathByExpression);
         }
      }


      public void RestoreStateForUndo(Object rootProperty,
         Object stateObject)
      {
         Interop.API.PropertyObject step = this.GetStep(rootProperty).AsPropertyObject();

         // stateObject must be the CallExecutableMethodUndoState from GetStateForUndo; any other
         // object makes this cast throw.
         CallExecutableMethodUndoState undoState =
            (CallExecutableMethodUndoState)stateObject;

         // Set type of input or output
         step.SetValNumber(this.mTypeOfOutputLookupString, 0, undoState.TypeOfInputOrOutput);
         // Restore destination value
         step.SetValString(this.mDestinationLookupString, 0, undoState.Expr);
         // Restore corresponding "By Expression" checkbox property
         step.SetValBoolean(this.mPathByExprLookupString, 0, undoState.IsExpr);

         // If we are dealing with the program standard error output, restore
         // StdError options as well
         if (this.mIsError)
         {
            step.SetValBoolean("StdError.SetErrorMsg", 0, undoState.SetErrorMsg);
            step.SetValNumber("StdError.Action", 0, undoState.ErrorAction);
         }
      }

   }
}

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	#region CallExecutableAbsInputPathSpecifier Class
	/// <summary>
	/// A property specifier to use with the Path control for the remote call executable step.
	/// </summary>
	internal class CallExecutableAbsInputPathSpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		/// <summary>
		/// This constructor creates a new instance of the CallExecutableInputOptionsPanel.CallExecutableAbsInputPathSpecifier class.
		/// </summary>
		public CallExecutableAbsInputPathSpecifier(Engine engine)
			: base("StdInput.Type")
		{
			mEngine = engine;
		}

		#region Public Methods

		public object GetValue(object stepObject)
		{
			PropertyObject step = stepObject as PropertyObject;
			var typeOfInput = step.GetValNumber(kStepPropertyNameTypeOfInput,
				0);

			object returnValue = null;

			// Text is returned only for RemoteFile; for every other method the result is null, so
			// the box shows nothing.
			if (CallExecutableInputOptionsPanel.ConvertDoubleToInputMethod(typeOfInput) ==
				CallExecutableInputOptionsPanel.InputMethod.RemoteFile)
			{
				object found;
				// The found flag is ignored; the lookup's default text is the same key.
				returnValue = mEngine.GetResourceString(kResourceScopeStepType, "ON_REMOTE_SYSTEM",
					"ON_REMOTE_SYSTEM", out found);
			}

			return returnValue;
		}

		public object GetDefaultValue(object stepObject)
		{
			// The default is computed from the step type, so it reflects whichever method the type
			// defines.
			return GetValue(GetStepType(stepObject));
		}

		public bool IsEditable(object stepObject)
		{
			// Never editable, so the box always shows greyed out and SetValue is never meant to
			// store anything.
			return false;
		}

		public void SetValue(object stepObject, object newValue)
		{
			// do nothing, this property specifier is only to gray out the text box
		}

		public object GetStateForUndo(object stepObject)
		{
			// Null state pairs with the empty restore below.
			return null;    // this code does not set any value, so no data to retain
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			// do nothing, this property specifier is only to gray out the text box
		}
		#endregion

		#region Instance Variables
		Engine mEngine;
		#endregion

		#region Constant Variables
		private const string kStepPropertyNameTypeOfInput = "StdInput.Type";
        private const string kResourceScopeStepType = "CALL_EXECUTABLE_STEP_TYPE";
		#endregion
	}
	#endregion

}

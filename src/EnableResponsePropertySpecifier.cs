namespace NationalInstruments.TestStand.StepTypeControls
{
	using NationalInstruments.TestStand.SeqEdit.Support;
	using NationalInstruments.TestStand.Interop.API;

	/// <summary>
	/// This class specifies a Property/Value pair for the ShowResponse flag. When applied to a step, SetValue will modify the step's properties accordingly.
	/// </summary>
	internal class EnableResponsePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		/// <summary>
		/// Flag that hides the tab page of a property.
		/// </summary>
		private const int HideTabPageFlag = 0x800;

		///  <summary>
		///  Constructs a new EnableResponsePropertySpecifier for setting the ShowResponse flag.
		///  </summary>
		public EnableResponsePropertySpecifier () : base("ShowResponse")
		{
		}

		public object GetValue(object stepObject)
		{
			Step step = GetStep(stepObject);
			// A missing ShowResponse property is not handled here; the read assumes the step type
			// defines it.
			return step.AsPropertyObject().GetValBoolean("ShowResponse", 0);
		}

		public object GetDefaultValue(object stepObject)
		{
			return false;
		}

		public bool IsEditable(object stepObject)
		{
			return IsPropertyEditable(stepObject);
		}

		public void SetValue(object stepObject, object newValue)
		{
		    Step step = GetStep(stepObject);

		    // Set the ShowResponse property
		    step.AsPropertyObject().SetValBoolean("ShowResponse", 0, (bool)newValue);

		    // Clear the HideResponse flag on the Result.Response step tab property. If we leave it set,
		    // some things will get confused, like the built in Set String Value (Anything) step type. For
		    // more details, look at the comment in the NotifyResponseTabChange override of the String 
		    // Value(Anyting) step type code.
		    int prevFlags = step.AsPropertyObject().GetFlags("Result.Response", 0);
		    // Other bits of the existing flags are kept.
		    step.AsPropertyObject().SetFlags("Result.Response", 0, prevFlags & ~HideTabPageFlag);
		}

		/// <summary>
		/// Undo captures only the boolean. Restoring goes through SetValue, so the Result.Response
		/// flag is cleared again rather than restored on its own.
		/// </summary>
		public object GetStateForUndo(object stepObject)
		{
			return GetValue(stepObject);
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			SetValue(stepObject, stateObject);
		}
	}
}

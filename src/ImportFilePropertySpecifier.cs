namespace NationalInstruments.TestStand.StepTypeControls
{
	using NationalInstruments.TestStand.SeqEdit.Support;
	using NationalInstruments.TestStand.Interop.API;

	/// <summary>
	/// This class specifies a Property/Value pair for the imported file data. When applied to a step,
	/// GetValue, SetValue, GetStateForUndo, and RestoreStateForUndo read and write the file data
	/// either as a string or as binary data.
	/// </summary>
	internal class ImportFilePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		///  <summary>
		///  Constructs a new ImportFilePropertySpecifier for setting the property specified by the given property name.  
		///  </summary>
		public ImportFilePropertySpecifier () : base("FileData.Data")
		{}

		public object GetValue(object stepObject)
		{
			Step step = GetStep(stepObject);
			// The value is always read as a string, even if binary data was written.
			return step.AsPropertyObject().GetValString("FileData.Data", 0);
		}

		public object GetDefaultValue(object stepObject)
		{
			return "";
		}

		public bool IsEditable(object stepObject)
		{
			return IsPropertyEditable(stepObject);
		}

		/// <summary>
		/// A string goes through SetValString. Anything else is cast to byte[], so any other type
		/// throws an InvalidCastException.
		/// </summary>
		public void SetValue(object stepObject, object newValue)
		{
            if (newValue is string)
                GetStep(stepObject).AsPropertyObject().SetValString("FileData.Data", 0, (string)newValue);
            else
                GetStep(stepObject).AsPropertyObject().SetValBinary("FileData.Data", 0, (byte[])newValue);
        }

		public object GetStateForUndo(object stepObject)
		{
			// Undo state is whatever GetValue returns, which is always a string. Restoring
			// therefore takes the string path.
			return GetValue(stepObject);
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			SetValue(stepObject, stateObject);
		}
	}
}

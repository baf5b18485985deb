namespace NationalInstruments.TestStand.StepTypeControls
{
	using NationalInstruments.TestStand.Interop.API;
	using NationalInstruments.TestStand.SeqEdit.Support;
	using NationalInstruments.TestStand.TSUtils;

	/// <summary>
	/// This class specifies a Property/Value pair for the DefaultResponse. When applied to a step, GetValue
	/// retrieves the correct expression saved with the step, and SetValue updates both the obsolete property 
	/// and the new property succinctly. 
	/// </summary>
	internal class ResponsePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		///  <summary>
		///  Constructs a new ResponsePropertySpecifier for setting the property specified by the given property name.  
		///  </summary>
		public ResponsePropertySpecifier () : base("DefaultResponseExpr", new string[]{"DefaultResponse"})
		{}

		public object GetValue(object stepObject)
		{
			Step step = GetStep(stepObject);
            // The sentinel string marks steps whose response lives in DefaultResponseExpr. Any
            // other value is a literal from the older property.
            string defaultResponse = step.AsPropertyObject().GetValString("DefaultResponse", 0);

            // If the response was saved in the obsolete property, add quotes and return it
            if(defaultResponse != "<Obsolete, Use DefaultResponseExpr>")
                return "\"" + MiscUtil.EscapeSpecialChars(defaultResponse, false) + "\"";
            else // Otherwise, return the saved expression
                return step.AsPropertyObject().GetValString("DefaultResponseExpr", 0);
		}

		public object GetDefaultValue(object stepObject)
		{
			return "\"\"";
		}

		public bool IsEditable(object stepObject)
		{
			return IsPropertyEditable(stepObject);
		}

		/// <summary>
		/// Both properties are always written. The sentinel makes later reads take the expression
		/// path regardless of what the old property held.
		/// </summary>
		public void SetValue(object stepObject, object newValue)
		{
		    Step step = GetStep(stepObject);

            // Set the obsolete DefaultResponse property to the special string
		    step.AsPropertyObject().SetValString("DefaultResponse", 0, "<Obsolete, Use DefaultResponseExpr>");

		    // Set the DefaultResponseExpr property
		    step.AsPropertyObject().SetValString("DefaultResponseExpr", 0, (string)newValue);
        }

		/// <summary>
		/// Both raw strings are saved because SetValue overwrites the old property. Restoring only
		/// the expression would lose a literal response.
		/// </summary>
		public object GetStateForUndo(object stepObject)
		{
			return new ResponseData(
                GetStep(stepObject).AsPropertyObject().GetValString("DefaultResponse", 0),
                GetStep(stepObject).AsPropertyObject().GetValString("DefaultResponseExpr", 0));
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			// The saved strings are written back directly, bypassing SetValue, so the sentinel is
			// not forced onto steps that held a literal.
			GetStep(stepObject).AsPropertyObject().SetValString("DefaultResponse", 0, ((ResponseData)stateObject).response);
		    GetStep(stepObject).AsPropertyObject().SetValString("DefaultResponseExpr", 0, ((ResponseData)stateObject).responseExpr);
        }

        private class ResponseData
        {
            public string response;
            public string responseExpr;
            public ResponseData(string _response, string _responseExpr)
            {
                response = _response;
                responseExpr = _responseExpr;
            }
        }
	}
}

using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// This class is used to specify the get and set behavior for the user control that displays all the measurements for the NI Multiple NumericLimitTest step type. 
	/// </summary>
	internal class MeasurementIndexPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		/// <summary>
		/// Constructor for MeasurementIndexPropertySpecifier
		/// </summary>
		public MeasurementIndexPropertySpecifier() : base(null)
		{
		}

		/// <summary>
		/// Get the value of Measurement Index property
		/// </summary>
		/// <param name="measurement">A measurement to query from the Measurements SubProperty.</param>
		/// <returns>Returns the index of the measurement in Measurements where measurement = Measurements[index]</returns>
		/// <seealso cref="IPropertySpecifier.GetValue"/>
		public object GetValue(object measurement)
		{
			// The argument is cast without a null check, so a non-PropertyObject argument fails on
			// the Parent access below, not here.
			var measObj = measurement as PropertyObject;
			// Stays -1 when the measurement has no parent array or is not found in it, so callers
			// must treat -1 as "no index".
			int measurementIndex = -1;

			// Get the SubProperty "Measurements" from the Step Property Object to iterate through the measurements.
			var measurementArray = measObj.Parent;
			// A measurement not held in an array has no Parent, and the index is then reported as
			// -1.
			if (measurementArray != null)
			{
				// The offsets searched run from 0 to count-1, so the returned index is a
				// zero-based offset into the Measurements array.
				int measurementCount = measurementArray.GetNumElements();
				for (int i = 0; i < measurementCount; i++)
				{
					// Get the measurement at offset i in the measurement array.
					PropertyObject measObjFromArray = measurementArray.GetPropertyObjectByOffset(i, 0);

					// Compare measObjFromArray with the measurement passed in.
					// If the measObject matches the measurement, the index is found. Return the index immediately.
					if (measObjFromArray == measObj)
					{
						// This is a reference comparison of the wrapped objects, so the first
						// matching offset wins and later duplicates are never reached.
						measurementIndex = i;
						break;
					}
				}
			}
			return measurementIndex;
		}

		/// <summary>
		/// Set the value of Measurement Index property
		/// </summary>
		/// <param name="measurement">A measurement to set is Measurements[0]</param>
		/// <param name="newValue">This value is not vaild.</param>
		/// <seealso cref="IPropertySpecifier.SetValue"/>
		public void SetValue(object measurement, object newValue)
		{
			// do nothing...this is an invalid value for the measurement
		}

		/// <summary>
		/// Return the state of the property so we can undo.
		/// </summary>
		/// <param name="rootObject">Null if this is encapsulated by an StepPropertySpecifier</param>
		/// <returns>Null</returns>
		/// <seealso cref="IPropertySpecifier.GetStateForUndo"/>
		public object GetStateForUndo(object rootObject)
		{
			// The index is derived from array position and never stored, so there is no state to
			// capture for undo.
			return null;
		}

		/// <summary>
		/// Returns true if the current property is editable.
		/// </summary>
		/// <param name="rootObject">Null if this is encapsulated by an StepPropertySpecifier</param>
		/// <returns>False since this property is read-only.</returns>
		/// <seealso cref="IPropertySpecifier.IsEditable"/>
		public bool IsEditable(object rootObject)
		{
			// The index only reflects position in the array; changing it here would have nothing
			// to write back, so editing stays disabled.
			return false;
		}

		/// <summary>
		/// Undo the change
		/// </summary>
		/// <param name="measurement">A measurement in Measurements sub-Object for Step Object.</param>
		/// <param name="stateObject">Not used</param>
		/// <seealso cref="IPropertySpecifier.RestoreStateForUndo"/>
		public void RestoreStateForUndo(object measurement, object stateObject)
		{
			// do nothing...this is an invalid value for the measurement
		}

		/// <summary>
		/// Returns the default value of the Measurements Index property.
		/// The default value is not known, so null is returned.
		/// </summary>
		/// <param name="measurement">A measurement to query from the Measurements SubProperty.</param>
		/// <returns>Null</returns>
		/// <seealso cref="IPropertySpecifier.GetDefaultValue"/>
		public object GetDefaultValue(object measurement)
		{
			// No default exists for a derived position, so null is reported.
			return null;
		}
	}
}

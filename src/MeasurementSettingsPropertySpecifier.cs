using System;
using System.Globalization;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// This class is used to specify the get and set behavior for the user control that displays all the measurements for the NI Multiple NumericLimitTest step type. 
	/// </summary>
	internal class MeasurementSettingsPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		/// <summary>
		/// Supplies the translator and the comparison and threshold lookup tables; it must be
		/// non-null before GetValue runs.
		/// </summary>
		private NumLimitUserControl mDetailsControl = null;

		/// <summary>
		/// Constructor for MeasurementSettingsPropertySpecifier
		/// </summary>
		public MeasurementSettingsPropertySpecifier(NumLimitUserControl control) : base(null)
		{
			mDetailsControl = control;
		}

		/// <summary>
		/// Get the value of Measurement Settings property from the Settings SubProperty for Multiple Numeric Limit Test step type.
		/// </summary>
		/// <param name="measurement">A measurement to query from the Measurements SubProperty.</param>
		/// <returns>The measurement setting string for the measurement at Measurements[index].</returns>
		/// <seealso cref="IPropertySpecifier.GetValue"/>
		public object GetValue(object measurement)
		{
			PropertyObject measObject = measurement as PropertyObject;
			// This expression-based text is returned unchanged when UseCompExpr is set or the
			// comparison string is not a known type.
			string measSettings = mDetailsControl.Translator.Translate("COMP_TYPE_USING_EXPR", "NI_MULTINUMERIC_STEP_TYPE");
			string compString = "";
			bool typeExists = false;

			bool useCompExpr = measObject.GetValBoolean("UseCompExpr", 0);
			// if the comparison type is not dynamic
			if (!useCompExpr)
			{
				compString = measObject.GetValString("Comp", 0);
				// typeExists is set by reference and tells whether the stored Comp string matched a
				// known comparison type.
				NumLimitUserControl.ComparisonType measComparison = mDetailsControl.ComparisonTypesCollection.FindByCompString(compString, ref typeExists);
				// if the comparison type is not custom
				if (typeExists)
				{
					string strLowLimit = string.Empty;
					string strHighLimit = string.Empty;
					// Limit-plus-threshold types (3 limits) build their own low and high text in
					// the helper, so the plain limits are not read for them.
					if (measComparison.m_numLimits != 3)
					{
						// When a limit is an expression, a translated label is shown instead of
						// the value, because the expression has no fixed number to format.
						bool useLowLimitExpression = measObject.GetValBoolean("Limits.UseLowExpr", 0);
						if (useLowLimitExpression)
						{
							strLowLimit = mDetailsControl.Translator.Translate("LOW_LIMIT", "NUMERIC_LIMIT_STEP_TYPE");
						}
						else
						{
							strLowLimit = measObject.GetFormattedValue("Limits.Low", (int)PropertyFormatOptions.Default, "", false, "");
						}

						bool useHighLimitExpression = measObject.GetValBoolean("Limits.UseHighExpr", 0);
						if (useHighLimitExpression)
						{
							strHighLimit = mDetailsControl.Translator.Translate("HIGH_LIMIT", "NUMERIC_LIMIT_STEP_TYPE");
						}
						else
						{
							strHighLimit = measObject.GetFormattedValue("Limits.High", (int)PropertyFormatOptions.Default, "", false, "");
						}
					}

					// If comparison type is OK
					if (measComparison.m_numLimits == 0)
					{
						// Types with no limits show only their list-box text, with no limit values
						// appended.
						measSettings = measComparison.m_listBoxString;
					}
					// If comparison type is Low limit
					else if (measComparison.m_numLimits == 1)
					{
						measSettings = measComparison.m_cond1 + " " + strLowLimit;
					}
					// If comparison type is High and Low limit
					else if (measComparison.m_numLimits == 2)
					{
						// Two-limit types read as "cond1 low andOr cond2 high", for example "GE 1
						// AND LE 5".
						measSettings = measComparison.m_cond1 + " " + strLowLimit + " " +
							measComparison.m_andOrLabel + " " + measComparison.m_cond2 + " " + strHighLimit;
					}
					// If comparison type is Limit + threshold
					else if (measComparison.m_numLimits == 3)
					{
						measSettings = GetMeasurementComparisonForLimitThresholdComparisonType(measComparison, measObject);
					}
					else
					{
						// An unrecognised limit count gives an empty summary instead of the
						// expression fallback.
						measSettings = "";
					}
				}
			}
			return (measSettings);
		}
		//
		// This method retrieves the Measurement Comparison for Limit + threshold comparison type - 
		// The string generated is of the form (Comparison1) (andOrLabel) (Comparison2), where
		// Comparison1 combines the string (m_cond1) with the low limit - ex: "GreaterThanOrEqualTo 5.0"
		// Comparison2 combines the string (m_cond2) with the high limit - ex: "GreaterThanOrEqualTo 5.0"
		//
		private string GetMeasurementComparisonForLimitThresholdComparisonType(NumLimitUserControl.ComparisonType compType,
			PropertyObject measObject)
		{
			// This fallback is returned when the threshold type is an expression or is not a known
			// type.
			string measSettings = mDetailsControl.Translator.Translate("THRESHOLD_TYPE_USING_EXPR", "NI_MULTINUMERIC_STEP_TYPE");
			string thresholdTypeString = "";
			bool typeExists = false;

			double nominal = measObject.GetValNumber("Limits.Nominal", 0);
			// The sign of the nominal is passed on so the sentence for an expression-based limit
			// can read correctly for negative nominals.
			bool isNominalNegative = (nominal < 0);

			bool useThresholdTypeExpr = measObject.GetValBoolean("Limits.UseThresholdTypeExpr", 0);
			// We first check if the threshold type is not dynamic
			if (!useThresholdTypeExpr)
			{
				thresholdTypeString = measObject.GetValString("Limits.ThresholdType", 0);
				NumLimitUserControl.ThresholdType thresType =
					mDetailsControl.ThresholdTypesCollection.FindByThresholdString(thresholdTypeString, ref typeExists);
				if (typeExists)
				{
					string strLowLimit = string.Empty;
					string strHighLimit = string.Empty;

					// Condition 1 - Low Limit - <ThresholdType>/<Literal|Expression>
					bool useNominalExpression = measObject.GetValBoolean("Limits.UseNominalExpr", 0);
					bool useLowLimitExpression = measObject.GetValBoolean("Limits.UseLowExpr", 0);
					// A nominal expression makes every computed limit dynamic, so either flag
					// switches the low side to descriptive text.
					if (useNominalExpression || useLowLimitExpression)
					{
						strLowLimit = thresType.GetLogicalSentenceForThresholdType(
							mDetailsControl.Translator, true, isNominalNegative);
					}
					else
					{
						strLowLimit = GetThresholdLimitString(measObject, thresType, "Limits.Low", true);
					}

					// Condition 2 - High Limit - <ThresholdType>/<Literal|Expression>
					bool useHighLimitExpression = measObject.GetValBoolean("Limits.UseHighExpr", 0);
					// The same rule applies to the high side: a nominal expression or a high
					// expression gives descriptive text.
					if (useNominalExpression || useHighLimitExpression)
					{
						strHighLimit = thresType.GetLogicalSentenceForThresholdType(
							mDetailsControl.Translator, false, isNominalNegative);
					}
					else
					{
						strHighLimit = GetThresholdLimitString(measObject, thresType, "Limits.High", false);
					}

					// The message will be of the form (Comparison1) (andOrLabel) (Comparison2), where
					// Comparison1 combines the string (m_cond1) with the low limit - ex: "GreaterThanOrEqualTo 5.0"
					// Comparison2 combines the string (m_cond2) with the high limit - ex: "GreaterThanOrEqualTo 5.0"
					measSettings = compType.m_cond1 + " " + strLowLimit + " " + compType.m_andOrLabel +
							" " + compType.m_cond2 + " " +
							strHighLimit;
				}
			}

			return (measSettings);
		}

		private string GetThresholdLimitString(
			PropertyObject measObject, NumLimitUserControl.ThresholdType thresholdType,
			string thresholdPath, bool isLowLimit)
		{
			string limitStr = string.Empty;

			// thresholdType.GetThresholdLimit(limit, thresholdValue) returns:
			//		      nominal * (1 + threshold) for relative threshold
			//		  or  nominal + threshold       for absolute threshold
			double nominal = measObject.GetValNumber("Limits.Nominal", 0);
			// At thresholdPath this value is the threshold, not the final limit, and it is
			// combined with the nominal just below.
			double thresholdValue = measObject.GetValNumber(thresholdPath, 0);
			// For a relative threshold, a nominal of 10 and a threshold of 0.1 give 10 * (1 + 0.1)
			// = 11.
			double limit = thresholdType.GetThresholdLimit(nominal, thresholdValue, isLowLimit);

			// 
			// NumericLimitTest will calculate threshold limit only if Limit or Limit+threshold
			// comparison types are used.  In those cases, we would want to view only the 3
			// significant digits.  So, we need to do the same in the Sequence Editor
			//
			ExpressionWrapper thresholdLimitExpr = new ExpressionWrapper(mDetailsControl.Engine, 1); // kNumber
			// The limit is written with the invariant decimal point and then localized, so
			// evaluating the expression works under any regional decimal separator.
			thresholdLimitExpr.Text = mDetailsControl.Engine.LocalizeExpression(
				limit.ToString(NumberFormatInfo.InvariantInfo),
				DecimalPointLocalizationOptions.DecimalPointLocalizationOptions_InvariantToLocal);

			// Evaluate the expression
			PropertyObject limitValue = thresholdLimitExpr.Expression.Evaluate(null, 0);
			// The numeric format of the threshold property is reused, so the computed limit
			// displays like the stored threshold.
			string numericFormat = measObject.GetPropertyObject(thresholdPath, 0).NumericFormat;
			limitStr = limitValue.GetFormattedValue(string.Empty, (int)PropertyFormatOptions.Default, numericFormat, false, string.Empty);

			return limitStr;
		}

		/// <summary>
		/// Set the value of Measurement Settings property
		/// </summary>
		/// <param name="measurement">A measurement to query from the Measurements SubProperty.</param>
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
		/// For the MeasurementSettingsPropertySpecifier class, this method returns a null.
		/// A value will be returned by the PropertySpecifier class if a class derived from
		/// StepPropertySpecifier is specified while instantiating the class.
		/// <seealso cref="IPropertySpecifier.GetDefaultValue"/>
		/// </summary>
		/// <param name="measurement">A measurement in Measurements sub-Object for Step Object.</param>
		/// <returns>Null</returns>
		public object GetDefaultValue(object measurement)
		{
			return null;
		}
	}
}

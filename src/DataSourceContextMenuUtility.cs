using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Provides methods to interact with and retrieve data source contexts from TestStand properies.
	/// </summary>
	public static class DataSourceContextMenuUtility
	{
		/// <summary>
		/// This method builds up the data source menu items
		/// </summary>
		/// <param name="contextMenuDataSource">
		/// ContextMenuStrip used to display the menu
		/// </param>
		/// <param name="itemEventHanlder">
		/// EventHandler for the menu items
		/// </param>
		/// <param name="seqContext">
		/// The sequence context in which to search sources
		/// </param>
		/// <param name="isIndividualDataSource">
		/// Informs if the target of the data source is a single datasource or an array
		/// </param>
		/// <param name="defaultVals">
		/// List of default values that should also be populated
		/// </param>
		public static void BuildDataSourceContextMenu(ContextMenuStrip contextMenuDataSource, EventHandler itemEventHanlder, PropertyObject seqContext, bool isIndividualDataSource, IList defaultVals)
		{
			// Stored statically and read later by AddDefaultDataSources; the list must contain only
			// strings, and a null list fails there.
			mDefaultDataSources = defaultVals;

			using(new AutoWaitCursor())
			{
			   // Populates the static lists that are read below; the previous menu items are
			   // discarded.
			   GetDataSources(seqContext, isIndividualDataSource);
			}

			contextMenuDataSource.Items.Clear();
			// The sorted named list is used only when every path was unique; a duplicate during
			// collection switches to the plain, insertion-ordered list.
			if (mUseNamedDataSourceList)
			{
				foreach (string key in mNamedDataSourceList.Keys)
				{
					ToolStripMenuItem item = new ToolStripMenuItem();
					item.Click += itemEventHanlder;
					item.Text = key;
					contextMenuDataSource.Items.Add(item);
				}
			}
			else
			{
				foreach (string str in mDataSourceList)
				{
					ToolStripMenuItem item = new ToolStripMenuItem();
					item.Click += itemEventHanlder;
					item.Text = str;
					contextMenuDataSource.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Searches for datasources in the given sequence context and fills out the list of datasources.
		/// </summary>
		/// <param name="seqContext">The source context in which to look.</param>
		/// <param name="isIndividualDataSource">Indicates whether the target of the datasource has to be an array or not.</param>
		public static void GetDataSources(PropertyObject seqContext, bool isIndividualDataSource)
		{
			mIsIndividualDataSource = isIndividualDataSource;

			// Reset all static state so results never carry over from an earlier call.
			mUseNamedDataSourceList = true;
			mNamedDataSourceList.Clear();
			mDataSourceList.Clear();

			//First add all the top level sub properties
			//#1 Parameters
			PropertyObject parameters = seqContext.GetPropertyObject(_Parameters, 0);
			if (parameters != null)
				InsertDataSources(ref mDataSourceList, parameters, _Parameters, "", false);

			//#2 Locals
			PropertyObject locals = seqContext.GetPropertyObject(_Locals, 0);
			if (locals != null)
				InsertDataSources(ref mDataSourceList, locals, _Locals, "", false);
			
			//#3 File Globals
			PropertyObject fileGlobals = seqContext.GetPropertyObject(_FileGlobals, 0);
			if (fileGlobals != null)
				InsertDataSources(ref mDataSourceList, fileGlobals, _FileGlobals, "", false);
			
			//#4 Station Globals
			PropertyObject stationGlobals = seqContext.GetPropertyObject(_StationGlobals, 0);
			if (stationGlobals != null)
				InsertDataSources(ref mDataSourceList, stationGlobals, _StationGlobals, "", false);

			//#5 Previous Steps
			SequenceContext seqCtx = seqContext as SequenceContext;
			// seqContext must be a SequenceContext, otherwise seqCtx is null and this throws.
			StepGroups stepGroup = seqCtx.StepGroup;
			Sequence sequence = seqContext.GetPropertyObject("RunState." + _Sequence, 0) as Sequence;		
			PropertyObject step = seqContext.GetPropertyObject(_Step, 0);

			const string seqPath = "RunState." + _Sequence;
			// Only earlier steps of the current step's own group are offered; any other group adds
			// no step sources.
			if (stepGroup == StepGroups.StepGroup_Cleanup)
				GetDataSourcesFromStepGroup(ref mDataSourceList, sequence, StepGroups.StepGroup_Cleanup, step, seqPath + "." + _CleanupProp);
			else if (stepGroup == StepGroups.StepGroup_Main)
				GetDataSourcesFromStepGroup(ref mDataSourceList, sequence, StepGroups.StepGroup_Main, step, seqPath + "." + _MainProp);
			else if (stepGroup == StepGroups.StepGroup_Setup)
				GetDataSourcesFromStepGroup(ref mDataSourceList, sequence, StepGroups.StepGroup_Setup, step, seqPath + "." + _SetupProp);

			// Defaults are appended last so they come after every discovered source in the
			// unordered list.
			AddDefaultDataSources();
		}

		#region Private methods

		// We always search for datasources in the following properties
		public const string _Parameters = @"Parameters";
		public const string _Locals = @"Locals";
		public const string _FileGlobals = @"FileGlobals";
		public const string _StationGlobals = @"StationGlobals";
		public const string _RunState = @"RunState";
		public const string _Step = @"Step";
		public const string _Sequence = @"Sequence";
		public const string _SetupProp = @"Setup";
		public const string _MainProp = @"Main";
		public const string _CleanupProp = @"Cleanup";
		public const string _NumericMeasurement = "NumericLimitTest";
		public const string _MultiNumericMeasurement = "NI_MultipleNumericLimitTest";
		
		private static bool mUseNamedDataSourceList;
		private static List<string> mDataSourceList = new List<string>();
		private static SortedDictionary<string, string> mNamedDataSourceList = new SortedDictionary<string, string>();
		/// <summary>
		/// True: the target takes one number, so only scalar numbers qualify; false: only 1D
		/// numeric arrays qualify.
		/// </summary>
		private static bool mIsIndividualDataSource; //True if need to write data source into the variable, false if must write to the sub properties
		private static IList mDefaultDataSources;

		// This function will dig into a given PropertyObject to find all the subproperties that *could* be Numeric Limit Test DataSources
		// (i.e. those that have the same type structure as the Numeric Limit Test "Data" parameter)
		private static void InsertDataSources(ref List<string> dataSourceList, PropertyObject objectToTraverse, string parentPath, string namedParentPath, bool checkMeasurementFlag)
		{
			int nNumSubProps = objectToTraverse.GetNumSubProperties("");

			for(int iSubProp = 0; iSubProp < nNumSubProps; ++iSubProp)
			{
				string strSubPropName = objectToTraverse.GetNthSubPropertyName("", iSubProp, 0);
				PropertyObject subProp = objectToTraverse.GetPropertyObject(strSubPropName, 0);
					
				string dataSourcePath = parentPath + "." + strSubPropName;
				string namedDataSourcePath;
						
				// With no named parent the named path equals the plain path; below a step it
				// carries the step name, e.g. Main["Step1"].Result.
				if (namedParentPath.Length == 0)
					namedDataSourcePath = dataSourcePath;
				else
					namedDataSourcePath = namedParentPath + "." + strSubPropName;

				bool propIsHidden = HasHiddenFlag(subProp);
				// A matching property is still recursed into below, so numeric containers can
				// yield children too.
				if (propIsHidden == false && IsNumericObject(subProp, !mIsIndividualDataSource))
				{
					// Top-level variables are passed with checkMeasurementFlag false; everything
					// nested must carry the measurement value flag.
					if (!checkMeasurementFlag || HasMeasurementValueFlag(subProp))
					{
						try
						{
							// SortedDictionary.Add throws on a duplicate key; one duplicate makes
							// the whole named list unusable, but the plain list keeps collecting.
							mNamedDataSourceList.Add(namedDataSourcePath, namedDataSourcePath);
						}
						catch (System.ArgumentException)
						{
							mUseNamedDataSourceList = false;
						}
						dataSourceList.Add(dataSourcePath);
					}
				}

				// Recursively handle all the sub properties
				InsertDataSources(ref dataSourceList, subProp, dataSourcePath, namedDataSourcePath, true);
			}

			///////////////////////////////////////
			// If this is an 1D Array of containers, then we process any sub elements too
			if (Is1DArrayOfContainers(objectToTraverse))
			{
				int nNumElements = objectToTraverse.GetNumElements();
				for(int iElement = 0; iElement < nNumElements; ++iElement)
				{
					PropertyObject subProp = objectToTraverse.GetPropertyObjectByOffset(iElement, 0);
					// Array elements are addressed by offset, e.g. Locals.Arr[2]; the named form
					// prefers the element name, e.g. ...["Cap"], and falls back to the offset.
					string strSubPropOffset = "[" + MiscUtil.IntToString(iElement, false) + "]";
					string dataSourcePath = parentPath;
					dataSourcePath += strSubPropOffset;

					string namedDataSourcePath;
					if (namedParentPath.Length == 0)
						namedDataSourcePath = dataSourcePath;
					else
					{
						namedDataSourcePath = namedParentPath;
						string name = subProp.Name;
						if (name.Length > 0)
						{
							namedDataSourcePath += "[\"";
							namedDataSourcePath += name;
							namedDataSourcePath += "\"]";
						}
						else
						{
							namedDataSourcePath += strSubPropOffset;
						}
					}

					bool propIsHidden = HasHiddenFlag(subProp);
					// Array elements always need the measurement flag, unlike top-level variables.
					if (propIsHidden == false && IsNumericObject(subProp, !mIsIndividualDataSource) && HasMeasurementValueFlag(subProp))
					{
						try
						{
							mNamedDataSourceList.Add(namedDataSourcePath, namedDataSourcePath);
						}
						catch (System.ArgumentException)
						{
							mUseNamedDataSourceList = false;
						}
						dataSourceList.Add(dataSourcePath);
					}

					// Recursively handle all the sub properties
					InsertDataSources(ref dataSourceList, subProp, dataSourcePath, namedDataSourcePath, true);
				}
			} // End of if(Is1DArrayOfContainers...
			///////////////////////////////////////
		}

		// Dig into the currently selected sequence and search for datasource
		private static void GetDataSourcesFromStepGroup(ref List<string> dataSourceList, Sequence sequence, StepGroups stepGroup, PropertyObject currentStep, string parentPath)
		{
			int numSteps = sequence.GetNumSteps(stepGroup);
			PropertyObject step = null;
			for(int stepNum = 0 ; stepNum < numSteps; stepNum++)
			{
				step = sequence.GetStep(stepNum,stepGroup).AsPropertyObject();
				
				// We need to get datasources from only up to the currently selected step
				// so if this is currently selected, then stop
				if (step == currentStep)
				{
					break;
				}

				// If this step is a numeric limit test step, we don't want it to be added as datasources
				if (IsNumericLimitTestStep(step))
				{
					continue;
				}

				// The plain path uses the step's location string, while the named path uses its
				// name, so renaming a step changes only the named path.
				string dataSourcePath = parentPath + step.GetLocation(step.Parent); // This gets the step reference weird string
				string namedDataSourcePath = parentPath;
				namedDataSourcePath += "[\"";
				namedDataSourcePath += step.Name;
				namedDataSourcePath += "\"]";

				InsertDataSources(ref dataSourceList, step, dataSourcePath, namedDataSourcePath, true);
			} // End of ... for(int stepNum
		}

		// Adds the default datasources if they do not already exist
		private static void AddDefaultDataSources()
		{
			for(int i = 0; i < mDefaultDataSources.Count; i++)
			{
				string source =(string) mDefaultDataSources[i];
				// Empty defaults and ones already found are skipped, so the plain list gets no
				// duplicates from this loop.
				if (source.Length > 0 && !mDataSourceList.Contains(source) )
				{
					try
					{
						mNamedDataSourceList.Add(source, source);
					}
					catch (System.ArgumentException)
					{
						mUseNamedDataSourceList = false;
					}
					
					mDataSourceList.Add(source);
				}
			}

		}

		private static bool HasHiddenFlag(PropertyObject propObject)
		{
			int flags = propObject.GetFlags("", 0x400);
		   // Hidden properties are never offered as data sources.
		   return (flags & (int)INTERNAL_FLAGS.HideValueFlag) != 0;
		}

		private static bool HasMeasurementValueFlag(PropertyObject propObject)
		{
			int nFlags = propObject.GetFlags("", 0x400);
			return (nFlags&(int)INTERNAL_FLAGS.MeasurementValue) != 0;
		}
		

		// This function checks to see if the sub prop has the same type as the "data" parameter of a Numeric Limit TEst Step
		// For the Comp and Log locations, this gives us the types such that we can test "Passed", and hence determine if the Numeric Limit Test passes
		// For the Value location, the type is of a special kind that maps to that which is specified in the types file for the NumericLimitTest
		// In the case of the Value object, we can simply test if we can change the subproperty to the NumericLimitTest type
		private static bool IsNumericObject(PropertyObject propObject, bool isArray)
		{
			//See if object is numeric or a numeric array using the explicit numeric type.
			
			bool isArrayOut, isNull;
			string typeName;
			PropertyValueTypes valType = propObject.GetType("", 0, out isNull, out isArrayOut, out typeName);

			if (isArray == false)
			{
				if((valType == PropertyValueTypes.PropValType_Number) && (isArrayOut == false))
					return true;
				else
					return false;
			}
			else
			{
				if (isArrayOut)
				{
					bool is1DArray;
					PropertyValueTypes elementType;
					GetArrayObjectInfo(propObject, out elementType, out is1DArray);
					if (is1DArray && (elementType == PropertyValueTypes.PropValType_Number))
						return true;
				}
				return false;
			}
		}

		private static long GetArrayObjectInfo(PropertyObject arrayObj, out PropertyValueTypes elementType, out bool is1DArray)
		{
			string aDimension, aDataType;
			int actualSize;
			arrayObj.GetDimensions("", 0, out aDimension, out aDataType, out actualSize, out elementType);
			int firstBracket = aDimension.IndexOf('[');
			// The dimension string has one "[" per dimension, e.g. "[0..4]" is 1D and
			// "[0..4][0..2]" is not; 1D means no second "[" after the first.
			is1DArray = (aDimension.IndexOf('[', firstBracket + 1) == -1);
			return actualSize;
		}

		// This function looks if the step (at the passed in parentPath) *could* be a Numeric Limit Test
		private static bool IsNumericLimitTestStep(PropertyObject propObject)
		{
			bool isANumericLimitTestStepType = false;
			PropertyObject parentTypeDef = propObject.GetTypeDefinition("", 0);
			if (parentTypeDef != null)
			{
				// Climbs to the root type definition so steps whose types derive from the numeric
				// limit test types are also recognized.
				while (parentTypeDef.IsRootTypeDefinition != true)
				{
					parentTypeDef = parentTypeDef.Parent;
				}

				if (parentTypeDef.Name == _NumericMeasurement || parentTypeDef.Name == _MultiNumericMeasurement)
				{

					isANumericLimitTestStepType = true;
				}
				parentTypeDef = null;
			}
			return isANumericLimitTestStepType;
		}

		// Looks for an 1D array of containers that might be something we are interested in
		private static bool Is1DArrayOfContainers(PropertyObject propObject)
		{
			///////////////////////////////////////
			// Check to see if this is an array of Containers or Custom Types
			bool objIsArray, isNull;
			string typeName;
			propObject.GetType("", 0, out isNull, out objIsArray, out typeName);	
			if (objIsArray)
			{
				PropertyValueTypes elementType;
				bool is1DArray;
				GetArrayObjectInfo(propObject, out elementType, out is1DArray);
				// Containers and named types can hold numeric sub-properties, so their elements
				// are searched individually.
				if (is1DArray && (elementType == PropertyValueTypes.PropValType_Container || elementType == PropertyValueTypes.PropValType_NamedType))
				{
					return true;
				}
			}
			return false;
		}
		
		#endregion

	}
}

/*
 * Maps a step's stored sequence-call reference, a step name plus a step-group index, to and from
 * the value a property-bound control shows. GetValue looks up the name in the given group of the
 * step's own sequence. It returns the target step's unique id only when that target is a sequence
 * call whose multithreading option matches the mode chosen at construction; otherwise it returns
 * the raw name. SetValue stores a name and resets the group index to -1, so later reads return
 * that name unresolved. Undo state is captured and restored through the base class's stored
 * property values.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.Controls;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class AsyncStepListPropertySpecifier : NationalInstruments.TestStand.SeqEdit.Support.StepPropertySpecifier, NationalInstruments.TestStand.SeqEdit.Support.IPropertySpecifier
	{
		/// <summary>
		/// The base is given the name property and the group-index property; true selects
		/// new-thread calls, false selects new-execution calls.
		/// </summary>
		public AsyncStepListPropertySpecifier(bool value)
    : base("SeqCallName", new string[] { "SeqCallStepGroupIdx" })
		{
			isThreadSpecifier = value;
		}
		public object GetValue(object stepObject)
		{
			PropertyObject po = stepObject as PropertyObject;
			string name = po.GetValString("SeqCallName", 0);
			int groupNum = (int)po.GetValNumber("SeqCallStepGroupIdx", 0);
            Step step = stepObject as Step;

            // A group index of -1 marks an unresolved name, and a name absent from that group also
            // falls through to returning the name.
            if (groupNum != -1 && step.Sequence.StepNameExists(name, (StepGroups)groupNum))
            {
                Step calledStep = step.Sequence.GetStepByName(name, (StepGroups)groupNum);
				NationalInstruments.TestStand.Interop.AdapterAPI.SequenceCallModule seqModule = calledStep.Module as NationalInstruments.TestStand.Interop.AdapterAPI.SequenceCallModule;

				// Steps that are not sequence calls are treated as having no multithreading
				// option, so they match neither mode.
				SeqCallMultithreadOptions seqMultiThread = (calledStep.IsSequenceCall == true ? seqModule.MultithreadingAndRemoteExecOption : SeqCallMultithreadOptions.SeqCallMultithreadOptions_None);
				if ((isThreadSpecifier && seqMultiThread == SeqCallMultithreadOptions.SeqCallMultithreadOptions_UseNewThread) ||
					(!isThreadSpecifier && seqMultiThread == SeqCallMultithreadOptions.SeqCallMultithreadOptions_UseNewExecution))
				return calledStep.UniqueStepId;
			}
			return name;
		}
		public void SetValue(object stepObject, object newValue)
		{
			PropertyObject po = stepObject as PropertyObject;
			po.SetValString("SeqCallName", 0, (string)newValue);
			// After this, GetValue skips the lookup and returns the name exactly as it was set.
			po.SetValNumber("SeqCallStepGroupIdx", 0, -1);
		}
		public object GetDefaultValue(object stepObject)
		{
			return "";
		}
		public new bool IsEditable(object stepObject)
		{
			return IsPropertyEditable(stepObject);
		}
		public object GetStateForUndo(object stepObject)
		{
			return base.GetPropertyObjectValues(stepObject);
		}
		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			base.SetPropertyObjectValues(stepObject, stateObject);
		}

		bool isThreadSpecifier;
	}
}

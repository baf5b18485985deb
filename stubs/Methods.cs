// Stand-in for the host's sequence editor support library: method specifiers, which change a
// selected step (or an element below it) in a way one property specifier can't, and the invokers
// that run them on each selected object with undo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>A method that changes each selected object.</summary>
	public interface IModifyingMethodSpecifier
	{
	}

	/// <summary>A method that changes each selected object of type T, with its undo state.</summary>
	public interface IModifyingMethodSpecifier<TSelectedObject> : IModifyingMethodSpecifier
	{
		bool Invoke(int index, TSelectedObject selectedObject, ref object invokeData, object[] arguments);
		object GetStateForUndo(TSelectedObject selectedObject, object[] arguments);
		void RestoreStateForUndo(TSelectedObject selectedObject, object stateObject);
		bool UseUndoStateForRedo();
	}

	/// <summary>A method that reads each selected object and changes nothing.</summary>
	public interface INonModifyingMethodSpecifier
	{
		void Invoke(int index, PropertyObject selectedObject, ref object returnValue, ref object invokeData, params object[] arguments);
	}

	/// <summary>A modifying method on steps whose undo state is a copy of the whole step.</summary>
	public abstract class StepMethodSpecifierBase : IModifyingMethodSpecifier
	{
		public virtual object GetStateForUndo(PropertyObject stepObject, object[] arguments)
		{
			return stepObject.CloneTree();
		}

		public virtual void RestoreStateForUndo(PropertyObject stepObject, object stateObject)
		{
			PropertyObject state = (PropertyObject)stateObject;
			foreach (PropertyObject child in new List<PropertyObject>(stepObject.Children))
				stepObject.RemoveChild(child);
			foreach (PropertyObject child in state.Children)
				stepObject.AddChild(child.CloneTree());
			stepObject.Value = state.Value;
		}

		public virtual bool UseUndoStateForRedo()
		{
			return true;
		}
	}

	/// <summary>Runs a modifying method on each selected object, keeping each object's state for undo.</summary>
	public class ModifyingMethodInvoker<TSelectedObject>
	{
		readonly IModifyingMethodSpecifier<TSelectedObject> mSpecifier;
		readonly IList<TSelectedObject> mObjects;
		readonly EditManager mEditManager;

		public ModifyingMethodInvoker(IModifyingMethodSpecifier<TSelectedObject> specifier, IList<TSelectedObject> objects, EditManager editManager)
		{
			mSpecifier = specifier;
			mObjects = objects;
			mEditManager = editManager;
		}

		/// <summary>
		/// Runs the method on each object; true when it changed any. Nothing runs when read-only.
		/// After a change the host refreshes the panel of the control, as after any edit.
		/// </summary>
		public bool Invoke(Control control, params object[] arguments)
		{
			if (mEditManager.ReadOnly)
				return false;
			bool changed = false;
			object invokeData = null;
			for (int index = 0; index < mObjects.Count; index++)
			{
				TSelectedObject selectedObject = mObjects[index];
				object state = mSpecifier.GetStateForUndo(selectedObject, arguments);
				if (mSpecifier.Invoke(index, selectedObject, ref invokeData, arguments))
				{
					mEditManager.RecordUndo(new MethodUndoSpecifier(mSpecifier), selectedObject, state);
					changed = true;
				}
			}
			StepSettingsPanel panel = control == null ? null : StepSettingsPanel.FromControl(control);
			if (changed && panel != null)
				panel.RefreshPanel(StepSettingsPanel.RefreshReasons.ValueCommitted);
			return changed;
		}

		/// <summary>Lets the edit manager's undo put back the state the method kept.</summary>
		class MethodUndoSpecifier : IPropertySpecifier
		{
			readonly IModifyingMethodSpecifier<TSelectedObject> mSpecifier;

			public MethodUndoSpecifier(IModifyingMethodSpecifier<TSelectedObject> specifier)
			{
				mSpecifier = specifier;
			}

			public void RestoreStateForUndo(object selectedObject, object stateObject)
			{
				mSpecifier.RestoreStateForUndo((TSelectedObject)selectedObject, stateObject);
			}

			public object GetValue(object selectedObject) { return null; }
			public void SetValue(object selectedObject, object newValue) { }
			public object GetStateForUndo(object selectedObject) { return null; }
			public bool IsEditable(object selectedObject) { return true; }
			public object GetDefaultValue(object rootPropertyObject) { return null; }
		}
	}

	/// <summary>Runs a modifying method on each selected property object (a step or an element below it).</summary>
	public class ModifyingMethodInvoker : ModifyingMethodInvoker<PropertyObject>
	{
		public ModifyingMethodInvoker(IModifyingMethodSpecifier specifier, IList<PropertyObject> objects, EditManager editManager)
			: base((IModifyingMethodSpecifier<PropertyObject>)specifier, objects, editManager)
		{
		}
	}

	/// <summary>Runs a method that changes nothing on each selected property object.</summary>
	public class NonModifyingMethodInvoker
	{
		readonly INonModifyingMethodSpecifier mSpecifier;
		readonly IList<PropertyObject> mObjects;

		public NonModifyingMethodInvoker(INonModifyingMethodSpecifier specifier, IList<PropertyObject> objects)
		{
			mSpecifier = specifier;
			mObjects = objects;
		}

		/// <summary>Runs the method on each object and gives back the last return value.</summary>
		public object Invoke(params object[] arguments)
		{
			object returnValue = null;
			object invokeData = null;
			for (int index = 0; index < mObjects.Count; index++)
				mSpecifier.Invoke(index, mObjects[index], ref returnValue, ref invokeData, arguments);
			return returnValue;
		}
	}

	public partial class EditManager
	{
		/// <summary>Keeps an object's state from before a change for undo and counts the change.</summary>
		public void RecordUndo(IPropertySpecifier specifier, object changedObject, object state)
		{
			UndoStack.Add(Tuple.Create(specifier, changedObject, state));
			ChangeCount++;
		}
	}

	public partial class StepCollection
	{
		public ModifyingMethodInvoker GetModifyingMethodInvoker(IModifyingMethodSpecifier methodSpecifier)
		{
			return StepSource.GetModifyingMethodInvoker(methodSpecifier);
		}

		public ModifyingMethodInvoker<TSelectedObject> GetModifyingMethodInvoker<TSelectedObject>(IModifyingMethodSpecifier<TSelectedObject> methodSpecifier)
		{
			return StepSource.GetModifyingMethodInvoker(methodSpecifier);
		}

		public NonModifyingMethodInvoker GetNonModifyingMethodInvoker(INonModifyingMethodSpecifier methodSpecifier)
		{
			return StepSource.GetNonModifyingMethodInvoker(methodSpecifier);
		}
	}
}

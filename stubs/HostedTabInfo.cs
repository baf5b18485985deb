// Stand-in for the host's sequence editor support library: the TabInfo base whose panel is made
// on demand for a step, the panel base's find/goto-location calls that hosting panels forward,
// and the help topic ids and property options that the hosting panels name.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>A tab whose panel the subclass makes in DoCreatePanel, for the step the host sets.</summary>
	public abstract partial class StepTypeEditPanelTabInfoEx : StepTypeEditPanelTabInfo
	{
		/// <summary>The step whose tab this is; the host sets it before it asks for the tab.</summary>
		public Step Step { get; set; }

		/// <summary>False hides the tab when more than one step is selected.</summary>
		public virtual bool ShowOnMultiSelect
		{
			get { return true; }
		}

		/// <summary>The resource key of the tab text, or null for the base tab text.</summary>
		protected virtual string TabTextRString
		{
			get { return null; }
		}

		public override string TextExpr
		{
			get { return TabTextRString == null ? base.TextExpr : "\"" + TabTextRString + "\""; }
		}

		public override StepSettingsPanel CreatePanel()
		{
			return DoCreatePanel();
		}

		protected abstract StepSettingsPanel DoCreatePanel();
	}

	public partial class StepSettingsPanel
	{
		/// <summary>The location of a property in the panel; the base panel finds none.</summary>
		public virtual LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			return null;
		}

		/// <summary>The location of the first of the given controls registered for goto location.</summary>
		public virtual object GetChildLocation(Stack childControls)
		{
			foreach (object child in childControls)
				if (GotoLocationControls.Contains(child as Control))
					return child;
			return null;
		}

		/// <summary>Selects the registered control that a location of GetChildLocation names.</summary>
		public virtual Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			Control control = childLocation as Control;
			if (control == null || !GotoLocationControls.Contains(control))
				return null;
			control.Select();
			return control;
		}
	}
}

namespace NationalInstruments.TestStand.Interop.API
{
	public partial class PropertyObject
	{
		public string GetValString(string lookupString, int options)
		{
			return GetValString(lookupString, (PropertyOptions)options);
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	/// <summary>Help topic ids of the host's help file.</summary>
	public enum HelpFile
	{
		WriteRecordStep = 9817,
	}
}

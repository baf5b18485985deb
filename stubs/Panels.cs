// Stand-in for the host's sequence editor support library: the settings panel bases that the
// host hands the selected steps to, and the TabInfo base the host creates panels through.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>Translates resource keys: the stand-in gives back each key as it is.</summary>
	public interface ITranslator
	{
		string Translate(string key);
		/// <summary>A key of a resource category, or with format arguments: the key as it is.</summary>
		string Translate(string key, params object[] categoryOrArguments);
	}

	public class KeyTranslator : ITranslator
	{
		public string Translate(string key)
		{
			return key;
		}

		public string Translate(string key, params object[] categoryOrArguments)
		{
			return key;
		}
	}

	/// <summary>A settings panel of the selected steps.</summary>
	public partial class StepSettingsPanel : UserControl
	{
		public enum RefreshReasons
		{
			Initial, PossiblyExposedDataChanged, UsedDiffContextOrGotoLocCommand, ValueCommitted,
		}

		readonly List<Control> mGotoLocationControls = new List<Control>();
		readonly ITranslator mTranslator = new KeyTranslator();
		bool mRefreshing;

		public Engine Engine { get; private set; }
		public StepCollection SelectedSteps { get; private set; }
		public ITranslator Translator
		{
			get { return mTranslator; }
		}
		public string ResourceStringCategory { get; set; }
		public IList<Control> GotoLocationControls
		{
			get { return mGotoLocationControls; }
		}

		/// <summary>What the host does when it shows the panel: Initialize, register, refresh.</summary>
		public void ConnectToHost(Engine engine, StepCollection selectedSteps)
		{
			Engine = engine;
			SelectedSteps = selectedSteps;
			Initialize();
			mInitialized = true;
			RegisterForGotoLocation();
			RefreshPanel(RefreshReasons.Initial);
		}

		/// <summary>What the host does after any edit: refresh the panel's contents.</summary>
		public void RefreshPanel(RefreshReasons reason)
		{
			if (mRefreshing)
				return;
			mRefreshing = true;
			try
			{
				RefreshContents(reason);
				RefreshAppearance();
			}
			finally
			{
				mRefreshing = false;
			}
		}

		protected virtual void Initialize() { }
		protected virtual void RefreshContents(RefreshReasons refreshReason) { }
		protected virtual void RegisterForGotoLocation() { }
		public virtual void RefreshAppearance() { }

		protected void RegisterControlForGotoLocation(Control control)
		{
			mGotoLocationControls.Add(control);
		}

		/// <summary>Registers a control that is a goto target only while canGoto says so.</summary>
		public void RegisterControlForGotoLocation(Control control, PropertyLocationTable.BoolDelegate canGoto)
		{
			mGotoLocationControls.Add(control);
		}

		/// <summary>The panel a control sits in.</summary>
		public static StepSettingsPanel FromControl(Control control)
		{
			for (Control parent = control; parent != null; parent = parent.Parent)
			{
				StepSettingsPanel panel = parent as StepSettingsPanel;
				if (panel != null && panel.SelectedSteps != null)
					return panel;
			}
			return null;
		}
	}

	public partial class PropertyLocationTable
	{
		/// <summary>Whether a registered control is a goto target for the selected steps.</summary>
		public delegate bool BoolDelegate(StepCollection selectedSteps);
	}

	/// <summary>A settings panel of a step type.</summary>
	public partial class StepTypeSettingsPanel : StepSettingsPanel
	{
	}

	/// <summary>A tab of the step settings pane: the panel it creates, its text and icon.</summary>
	public abstract partial class StepTypeEditPanelTabInfo
	{
		public abstract StepSettingsPanel CreatePanel();
		public virtual string TextExpr
		{
			get { return ""; }
		}
		public virtual string IconName
		{
			get { return ""; }
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public interface IHelpSupport
	{
		string HelpFilePath { get; }
		int HelpID { get; }
	}

	public static partial class MiscUtil
	{
		/// <summary>A resource string: the stand-in gives back its key.</summary>
		public static string RString(Engine engine, string category, string key)
		{
			return key;
		}

		public static bool StringEqualsIgnoreCase(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}

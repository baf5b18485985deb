// The host's part: makes a step of a type through the stand-in engine, places it in a sequence,
// creates the type's TabInfo classes from the library by name and hosts their panels.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;

namespace Example
{
	public class StepHost
	{
		public static readonly Assembly Library = typeof(LabelTabInfo).Assembly;

		public StepHost(string stepTypeName)
		{
			Definition = StepTypeDefinition.Find(stepTypeName);
			Engine = new Engine();
			SequenceFile = new SequenceFile { Name = "Example" };
			Sequence = new Sequence { Name = "MainSequence", SequenceFile = SequenceFile };
			Step = Engine.NewStep("", Definition.Name);
			// The sequence holds other steps beside the edited one, for the panels that list them.
			Sequence.InsertStep(Engine.NewStep("", "Label"), 0);
			Sequence.InsertStep(Step, 1);
			Sequence.InsertStep(Engine.NewStep("", "Statement"), 2);
			// The Setup group calls a sequence in a new thread and in a new execution, for the Wait step's lists.
			Sequence.InsertStep(NewSequenceCall("New Thread Call", SeqCallMultithreadOptions.SeqCallMultithreadOptions_UseNewThread), 0, StepGroups.StepGroup_Setup);
			Sequence.InsertStep(NewSequenceCall("New Execution Call", SeqCallMultithreadOptions.SeqCallMultithreadOptions_UseNewExecution), 1, StepGroups.StepGroup_Setup);
			Context = new SequenceContext(Engine, Step);
			EditManager = new EditManager(Context);
			SelectedSteps = new StepCollection(EditManager, Step);
		}

		Step NewSequenceCall(string name, SeqCallMultithreadOptions option)
		{
			Step call = Engine.NewStep("", "Sequence Call");
			call.Name = name;
			call.Module = new SequenceCallModule { MultithreadingAndRemoteExecOption = option };
			return call;
		}

		public StepTypeDefinition Definition { get; private set; }
		public Engine Engine { get; private set; }
		public SequenceFile SequenceFile { get; private set; }
		public Sequence Sequence { get; private set; }
		public Step Step { get; private set; }
		public SequenceContext Context { get; private set; }
		public EditManager EditManager { get; private set; }
		public StepCollection SelectedSteps { get; private set; }

		/// <summary>Creates a TabInfo of the library by class name.</summary>
		public static StepTypeEditPanelTabInfo CreateTabInfo(string className)
		{
			Type type = Library.GetTypes().FirstOrDefault(t => t.Name == className || t.FullName == className);
			if (type == null)
				throw new ArgumentException("The library has no class '" + className + "'.");
			return (StepTypeEditPanelTabInfo)Activator.CreateInstance(type, true);
		}

		/// <summary>Creates the panel of a TabInfo and hands it the selected step.</summary>
		public StepSettingsPanel OpenPanel(StepTypeEditPanelTabInfo tabInfo)
		{
			StepTypeEditPanelTabInfoEx tabInfoEx = tabInfo as StepTypeEditPanelTabInfoEx;
			if (tabInfoEx != null)
				tabInfoEx.Step = Step;
			StepSettingsPanel panel = tabInfo.CreatePanel();
			FitToContent(panel);
			panel.Dock = DockStyle.Fill;
			panel.ConnectToHost(Engine, SelectedSteps);
			return panel;
		}

		/// <summary>
		/// Sizes a panel to hold all its controls and anchors them to that size, so that controls
		/// anchored to the bottom or right stay in view when the panel fills its tab.
		/// </summary>
		static void FitToContent(Control panel)
		{
			int width = 0, height = 0;
			foreach (Control child in panel.Controls)
			{
				width = Math.Max(width, child.Right);
				height = Math.Max(height, child.Bottom);
			}
			panel.SuspendLayout();
			panel.Size = new System.Drawing.Size(width + 8, height + 8);
			foreach (Control child in panel.Controls)
			{
				System.Drawing.Rectangle bounds = child.Bounds;
				child.Bounds = new System.Drawing.Rectangle(bounds.X + 1, bounds.Y, bounds.Width, bounds.Height);
				child.Bounds = bounds;
			}
			panel.ResumeLayout();
			// Mono anchors only the visible children when the panel resizes: a hidden one keeps its
			// bounds and is out of place when it shows. Each is placed as anchoring would when it shows.
			foreach (Control child in panel.Controls)
			{
				Control anchored = child;
				int right = panel.ClientSize.Width - child.Right, bottom = panel.ClientSize.Height - child.Bottom;
				anchored.VisibleChanged += delegate
				{
					if (!anchored.Visible)
						return;
					System.Drawing.Rectangle bounds = anchored.Bounds;
					if ((anchored.Anchor & AnchorStyles.Right) != 0)
					{
						if ((anchored.Anchor & AnchorStyles.Left) != 0)
							bounds.Width = panel.ClientSize.Width - right - bounds.X;
						else
							bounds.X = panel.ClientSize.Width - right - bounds.Width;
					}
					if ((anchored.Anchor & AnchorStyles.Bottom) != 0)
					{
						if ((anchored.Anchor & AnchorStyles.Top) != 0)
							bounds.Height = panel.ClientSize.Height - bottom - bounds.Y;
						else
							bounds.Y = panel.ClientSize.Height - bottom - bounds.Height;
					}
					anchored.Bounds = bounds;
				};
			}
		}

		/// <summary>A window with a tab for each of the step type's panels.</summary>
		public Form CreateWindow()
		{
			Form form = new Form { Text = Definition.Name + " - " + Step.Name, Width = 820, Height = 520 };
			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			foreach (string className in Definition.Tabs)
			{
				StepTypeEditPanelTabInfo tabInfo = CreateTabInfo(className);
				TabPage page = new TabPage(className);
				tabs.TabPages.Add(page);
				StepSettingsPanel panel = OpenPanel(tabInfo);
				// The page starts at the panel's size: a page smaller than the panel would squeeze its
				// anchored controls below zero width, and they would come back too wide.
				page.Size = panel.Size;
				page.Controls.Add(panel);
			}
			// The host refreshes a panel when its tab is shown, so it shows what other panels changed.
			tabs.Selected += delegate { ((StepSettingsPanel)tabs.SelectedTab.Controls[0]).RefreshPanel(StepSettingsPanel.RefreshReasons.PossiblyExposedDataChanged); };
			form.Controls.Add(tabs);
			return form;
		}

		/// <summary>Runs a substep ("edit" or "post") of the step type, as the host does.</summary>
		public object RunSubstep(string kind)
		{
			string methodPath;
			if (!Definition.Substeps.TryGetValue(kind, out methodPath))
				throw new ArgumentException("The step type '" + Definition.Name + "' has no " + kind + " substep.");
			int dot = methodPath.LastIndexOf('.');
			Type type = Library.GetType(methodPath.Substring(0, dot), true);
			MethodInfo method = type.GetMethod(methodPath.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
			object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
			object[] arguments = method.GetParameters().Length == 2 ? new object[] { Context, 0 } : new object[] { Context };
			object result = method.Invoke(target, arguments);
			return arguments.Length == 2 ? arguments[1] : result;
		}

		/// <summary>
		/// Sets "Lookup=value" before a substep runs: SequenceFile.Path, the path the sequence file is
		/// saved at (unsaved, it has none); a property of the step (parsed as its type), else
		/// a variable of the context such as Locals.Path, made as a string when it is missing.
		/// </summary>
		public void Set(string assignment)
		{
			int equals = assignment.IndexOf('=');
			string lookup = assignment.Substring(0, equals), text = assignment.Substring(equals + 1);
			if (lookup == "SequenceFile.Path")
			{
				SequenceFile.Path = text;
				return;
			}
			PropertyObject property = Step.Find(lookup) ?? Context.Ensure(lookup, PropertyValueTypes.PropValType_String);
			if (property.ValueType == PropertyValueTypes.PropValType_Number)
				property.Value = double.Parse(text, CultureInfo.InvariantCulture);
			else if (property.ValueType == PropertyValueTypes.PropValType_Boolean)
				property.Value = bool.Parse(text);
			else
				property.Value = text;
		}

		/// <summary>Every property of a property object, one "Lookup = value" line each, and the names of named array elements.</summary>
		public static string Dump(PropertyObject root)
		{
			StringBuilder text = new StringBuilder();
			Dump(root, "", text);
			return text.ToString();
		}

		static void Dump(PropertyObject property, string path, StringBuilder text)
		{
			if (path.Length > 0 && !property.IsArray && property.Children.Count == 0)
				text.AppendLine(path + " = " + Format(property.Value));
			if (property.IsArray)
				text.AppendLine(path + " (array of " + property.Children.Count + ")");
			for (int i = 0; i < property.Children.Count; i++)
			{
				PropertyObject child = property.Children[i];
				string childPath = property.IsArray ? path + "[" + i + "]" : (path.Length == 0 ? child.Name : path + "." + child.Name);
				if (property.IsArray && child.Name.Length > 0)
					text.AppendLine(childPath + " named \"" + child.Name + "\"");
				Dump(child, childPath, text);
			}
		}

		static string Format(object value)
		{
			if (value is string)
				return "\"" + value + "\"";
			if (value is double)
				return ((double)value).ToString(CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}

// Stand-in for the host's engine and adapter types of the module steps, as those steps call them:
// the module of a step, the module dialog (a plain dialog that edits the module's VI path),
// attributes, properties put in place of others, and named types of the step type data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	[Flags]
	public enum SpecifyModuleFlags
	{
		eEditOrCreateMode = 0x1, eReadOnly = 0x2,
	}

	public partial class PropertyObject
	{
		/// <summary>A property's attributes: the subproperty "Attributes", made on first use.</summary>
		public PropertyObject Attributes
		{
			get { return Ensure("Attributes", PropertyValueTypes.PropValType_Container); }
		}

		public bool HasAttributes
		{
			get { return FindChild("Attributes") != null; }
		}

		/// <summary>Puts a property in place of the one at a lookup string, keeping that name.</summary>
		public void SetPropertyObject(string lookupString, PropertyOptions options, PropertyObject newValue)
		{
			PropertyObject existing = Lookup(lookupString);
			PropertyObject parent = existing.Parent;
			newValue.Name = existing.Name;
			int index = parent.Children.IndexOf(existing);
			parent.RemoveChild(existing);
			parent.InsertChild(index, newValue);
		}

		/// <summary>A named type of the step type data: a LabVIEWModule, or a container of that type name.</summary>
		public static PropertyObject NewNamedType(string name, string typeName)
		{
			PropertyObject property = typeName == "LabVIEWModule" ? new LabVIEWModule() : new PropertyObject();
			property.Name = name;
			property.ValueType = PropertyValueTypes.PropValType_NamedType;
			property.TypeName = typeName;
			return property;
		}
	}

	public partial class Step
	{
		/// <summary>The host's module dialog: the stand-in edits the VI path of the module in TS.SData.</summary>
		public bool SpecifyModule(int flags)
		{
			PropertyObject module = Lookup("TS.SData");
			bool readOnly = (flags & (int)SpecifyModuleFlags.eReadOnly) != 0;
			string path = module.GetValString("VIPath", 0);
			if (!InputDialog.Show("SPECIFY_MODULE", "VIPath", ref path, readOnly) || readOnly)
				return false;
			module.SetValString("VIPath", 0, path);
			module.SetValNumber("CallType", 0, (double)LabVIEWCallTypes.lvCallTypeVI);
			return true;
		}
	}

	/// <summary>Makes the host's windows modal while a dialog is open: nothing to do in the stand-in.</summary>
	public partial class MakeModal : IDisposable
	{
		public MakeModal(Engine engine) { }
		public void Dispose() { }
	}

	/// <summary>A one-line input dialog that the stand-in's dialogs are made of.</summary>
	public static class InputDialog
	{
		public static bool Show(string title, string label, ref string value, bool readOnly)
		{
			using (Form form = new Form { Text = title, Width = 420, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
			{
				Label caption = new Label { Text = label, Location = new Point(8, 8), AutoSize = true };
				TextBox text = new TextBox { Name = "Value", Text = value, ReadOnly = readOnly, Location = new Point(8, 28), Width = 390 };
				Button ok = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(240, 60) };
				Button cancel = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(320, 60) };
				form.Controls.AddRange(new Control[] { caption, text, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog() != DialogResult.OK)
					return false;
				value = text.Text;
				return true;
			}
		}
	}
}

namespace NationalInstruments.TestStand.Interop.AdapterAPI
{
	public enum LabVIEWCallTypes
	{
		lvCallTypeVI = 0, lvCallTypeClassMethod = 1, lvCallTypeNode = 2,
	}

	public enum LabVIEWVITypes
	{
		lvVINormal = 0,
	}

	/// <summary>The module of a step: its settings are subproperties, read by name.</summary>
	public partial class LabVIEWModule : PropertyObject
	{
		protected override PropertyObject NewEmpty()
		{
			return new LabVIEWModule();
		}

		string Text(string name)
		{
			return Exists(name, 0) ? GetValString(name, 0) : "";
		}

		public LabVIEWCallTypes CallType
		{
			get { return Exists("CallType", 0) ? (LabVIEWCallTypes)(int)GetValNumber("CallType", 0) : LabVIEWCallTypes.lvCallTypeVI; }
		}

		public LabVIEWVITypes VIType
		{
			get { return Exists("VIType", 0) ? (LabVIEWVITypes)(int)GetValNumber("VIType", 0) : LabVIEWVITypes.lvVINormal; }
		}

		public string VIPath { get { return Text("VIPath"); } }
		public string ProjectPath { get { return Text("ProjectPath"); } }
		public string ExpressVIName { get { return Text("ExpressVIName"); } }
		public string ClassPath { get { return Text("ClassPath"); } }
		public string CallName { get { return Text("CallName"); } }
		public string NodeLibraryName { get { return Text("NodeLibraryName"); } }
		public string NodeLibraryGenericTypeName { get { return Text("NodeLibraryGenericTypeName"); } }
		public string NodeClassDataName { get { return Text("NodeClassDataName"); } }
	}
}

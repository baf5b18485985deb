// The host's part: Example.exe <step type> [--edit | --post [Lookup=value ...]]
// Opens the step type's settings panels in one window; when the window closes, prints every
// property of the step. --edit / --post run the type's Edit or Post substep on the step instead
// (after setting each Lookup=value, in the step or, for Locals. and the like, in the context)
// and print the result, the step and the context's variables.
using System;
using System.Windows.Forms;

namespace Example
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: Example.exe <step type> [--edit | --post [Lookup=value ...]]");
				Console.Error.WriteLine("step types: " + string.Join(", ", NationalInstruments.TestStand.Interop.API.StepTypeDefinition.Names));
				return 2;
			}
			Application.EnableVisualStyles();
			StepHost host = new StepHost(args[0]);
			if (args.Length > 1)
			{
				for (int i = 2; i < args.Length; i++)
					host.Set(args[i]);
				object result = host.RunSubstep(args[1].TrimStart('-'));
				Console.WriteLine(args[1].TrimStart('-') + " substep returned: " + result);
			}
			else
				Application.Run(host.CreateWindow());
			Console.WriteLine("Step \"" + host.Step.Name + "\" of type " + host.Definition.Name + ":");
			Console.Write(StepHost.Dump(host.Step));
			if (args.Length > 1)
			{
				Console.WriteLine("Context:");
				Console.Write(StepHost.Dump(host.Context));
			}
			return 0;
		}
	}
}

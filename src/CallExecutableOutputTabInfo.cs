/*
 * Describes the output tab of the step's edit panel: the icon name, an expression for the tab
 * title, and a factory for its settings panel.
 */
#define CODE_ANALYSIS

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.UI;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.TestStand.StepTypeControls
{
   /// <summary>
   /// CA1812 flags internal classes never instantiated in their assembly; this suppresses that
   /// warning for this class.
   /// </summary>
   [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
   class CallExecutableOutputTabInfo : StepTypeEditPanelTabInfo
   {
      public override string IconName
      {
         get
         {
            return "execstep.ico";
         }
      }
      public override string TextExpr
      {
         get
         {
            // Returned as an expression string, evaluated later, not literal tab text.
            return "ResStr(\"CALL_EXECUTABLE_STEP_TYPE\", \"OUTPUT_TAB_TEXT\")";
         }
      }

      public override StepSettingsPanel CreatePanel()
      {
         // Each call builds a new panel instance.
         return new CallExecutableOutputOptionsPanel();
      }

   }
}

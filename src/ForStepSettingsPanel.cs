/*
 * Helpers for a for-loop step's three expression properties: they read and write them, derive a
 * loop variable and count from the simple form "var = 0" and "var < N", build that form back, and
 * check that all three are editable. NI_Flow_ForTabInfo supplies the for-loop settings panel, its
 * icon and its tab text.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	internal static class ForUtils
	{
		public const String INIT_EXPR = "InitializationExpr";
		public const String COND_EXPR = "ConditionExpr";
		public const String INC_EXPR = "IncrementExpr";

		/// <summary>
		/// Static descriptors shared across calls, used only by IsEditable.
		/// </summary>
		private static PropertyObjectDescriptor sInitExprDesc = new PropertyObjectDescriptor(INIT_EXPR);
		private static PropertyObjectDescriptor sIncExprDesc = new PropertyObjectDescriptor(INC_EXPR);
		private static PropertyObjectDescriptor sCondExprDesc = new PropertyObjectDescriptor(COND_EXPR);

		//get/set expressions
		public static void SetForLoopData(PropertyObject obj, String init, String cond, String inc)
		{
			obj.SetValString(INIT_EXPR, 0, init );
			obj.SetValString(COND_EXPR, 0, cond );
			obj.SetValString(INC_EXPR, 0, inc );
		} 
		
		public static void GetForLoopData(PropertyObject obj, out String init, out String cond, out String inc)
		{
			init = obj.GetValString(INIT_EXPR, 0 );
			cond = obj.GetValString(COND_EXPR, 0 );
			inc = obj.GetValString(INC_EXPR, 0 );
		}

		/// <summary>
		/// Recognizes only the exact form that BuildCustomLoopData produces. For example, init
		/// "Locals.i = 0" gives loopVar "Locals.i", and cond "Locals.i &lt; 10" has length 13, so
		/// nTrim = 13 - 3 - 8 = 2 and numLoops is "10". If init lacks the " = 0" suffix, both
		/// outputs stay empty, and if only the condition fails to match, loopVar is set while
		/// numLoops stays empty.
		/// </summary>
		public static void GetNonCustomLoopData(String initExpr, String condExpr, out String loopVar, out String numLoops)
		{
			loopVar = String.Empty;
			numLoops = String.Empty;
			
            String initSuffix = MiscUtil.Right(initExpr, 4);
            if (initSuffix == " = 0")
            {
                loopVar = MiscUtil.Left(initExpr, initExpr.Length - 4);
                if (condExpr.StartsWith(loopVar + " < ", StringComparison.Ordinal))
                {
                    int nTrim = condExpr.Length - 3 - loopVar.Length;
                    numLoops = MiscUtil.Right(condExpr, nTrim);
                }
            }
		}

		/// <summary>
		/// Inverse of GetNonCustomLoopData: "Locals.i" and "10" give "Locals.i = 0", "Locals.i &lt;
		/// 10" and "Locals.i += 1". When both inputs are empty, all three outputs are empty.
		/// </summary>
		public static void BuildCustomLoopData( String loopVarExpr, String numLoopsExpr, out String initializationExpr, out String conditionExpr, out String incrementExpr )
		{
			if( numLoopsExpr.Length == 0 && loopVarExpr.Length == 0 )
			{
				initializationExpr = String.Empty;
				conditionExpr = String.Empty;
				incrementExpr = String.Empty;
				return;
			}

			initializationExpr =
				loopVarExpr + " = 0";
			conditionExpr =
				loopVarExpr + " < " + numLoopsExpr;
			incrementExpr =
				loopVarExpr + " += 1";
		}

		/// <summary>
		/// True only when all three expressions are editable on the step, and the check stops at
		/// the first one that is not.
		/// </summary>
		public static bool IsEditable(PropertyObject stepObject)
		{
			return sInitExprDesc.IsValueEditable(stepObject) && sIncExprDesc.IsValueEditable(stepObject) && sCondExprDesc.IsValueEditable(stepObject);
		}
	}


	internal class NI_Flow_ForTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel()
		{
			return new NI_Flow_ForSettingsPanel();
		}

		public override string IconName
		{
			get { return "FlowControl\\NI_For.ico"; } 
		}

		public override string TextExpr
		{
			get { return "ResStr(\"NI_FLOW_FOR_STEP_TYPE\", \"TAB_TEXT\")"; }
		}
	}
}

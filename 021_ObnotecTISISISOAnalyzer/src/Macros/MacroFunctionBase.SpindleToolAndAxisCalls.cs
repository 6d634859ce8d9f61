/*
 * Helpers for macro functions that read and change machine state through the shared Model: they
 * turn a turret position into a tool number, classify the current tool code into a spindle index
 * or name, attach or detach axes on the active channel, and read spindle speeds. The axis helpers
 * search the axis registers of every interpreted channel but change only the active channel, so a
 * channel can borrow an axis held by another. ReplaceAnAxis relies on removing before adding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Base class for all ISO function implementations.
    /// </summary>
    public abstract partial class MacroFunctionBase : Functions.SimpleFunction
    {

        /// <summary>
        /// Turns a turret position into a tool key bucket. With 8 tools per block, a position of
        /// 10000 and 1 traditional block, the tool number is 10000 / 4096 = 2 plus 1 = 3; the first
        /// tool whose T is 3 is found, and a key of 40000 returns 40000 / 16384 = 2. If no tool
        /// matches, it returns 0.
        /// </summary>
        protected int ToolNumberAccordingPositionTurret(double _PositionInDegres, int _ChannelOfTurret)
        {
            //Search if the machine has the code given in parameters
            var AxeModel = Model.Configuration.MachineToolSystemInformations.FirstOrDefault(x => x.Code == _ChannelOfTurret);

            int NumberOfBlockTraditionalTools = AxeModel.NumberOfBlockTraditionalTools;
            int NumberOfToolPerBlock = AxeModel.NumberOfToolPerBlock;
            // The division is done on integers before the result becomes a double, so 12 tools per
            // block give 2730, not 2730.67, and 0 tools per block throws DivideByZeroException.
            double DegresPerTool = 32768 / NumberOfToolPerBlock;
            int ActualToolNumber = (int)(_PositionInDegres / DegresPerTool) + NumberOfBlockTraditionalTools;

            var tool = Model.Configuration.MachineToolList.FirstOrDefault(x => x.Value.T == ActualToolNumber);
            // FirstOrDefault returns a default pair when nothing matches, so comparing with that
            // default value detects a missing tool.
            if (!tool.Equals(default(KeyValuePair<int, ToolInformation>)))
            {
                return tool.Key / 16384;
            }
            return 0;
        }

        /// <summary>
        /// Maps the current tool code to a spindle index, checking the highest threshold first:
        /// above 4099 gives 4, 4001 to 4099 gives 3, 3001 to 4000 gives 2, 1100 to 3000 gives 1,
        /// and anything lower gives 0. For example, 4050 gives 3.
        /// </summary>
        protected int SpindleToolNumberAccordingCurrentTool()
        {
            int Tool = 0;
            if (this.CurrentTool() > 4099)
            {
                Tool = 4;
            }
            else if(this.CurrentTool() > 4000)
            {
                Tool = 3;
            }
            else if (this.CurrentTool() > 3000)
            {
                Tool = 2;
            }
            else if (this.CurrentTool() > 1099)
            {
                Tool = 1;
            }
            else
            {
                Tool = 0;
            }
            return Tool;
        }

        /// <summary>
        /// Gives the spindle name for the current tool code. With Is3624, codes above 4099 give S4,
        /// 3001 to 4099 give S2, 1100 to 3000 give S4, and lower codes give an empty string.
        /// Otherwise, any code above 1099 gives S4.
        /// </summary>
        protected string SpindleToolNameAccordingCurrentTool()
        {
            string Tool;
            if (this.Is3624)
            {
                if (this.CurrentTool() > 4099)
                {
                    Tool = "S4";
                }
                else if (this.CurrentTool() > 3000)
                {
                    Tool = "S2";
                }
                else if (this.CurrentTool() > 4000)
                {
                    Tool = "S4";
                }
                else if (this.CurrentTool() > 1099)
                {
                    Tool = "S4";
                }
                else
                {
                    Tool = "";
                }
            }
            else
            {
                if (this.CurrentTool() > 1099)
                {
                    Tool = "S4";
                }
                else if (this.CurrentTool() > 4000)
                {
                    Tool = "S4";
                }
                else if (this.CurrentTool() > 4099)
                {
                    Tool = "S4";
                }
                else
                {
                    Tool = "";
                }
            }
            return Tool;
        }

        protected void CallAnAxis(string _AxisName)
        {
            var AxisChannel = Model.Interpretation[Model.ActiveChannel];
            Axis AxeToCall = null;
            // Names shorter than two characters make Substring throw before any check is made.
            var Order = _AxisName.Substring(0, 2);
            if (Order != "X1" && Order != "X2" && Order != "Z1" && Order != "Z2" && Order != "C1" && Order != "C2")
            {
                // The error is recorded, but the search below still runs.
                this.AppendError("ERREUR Axes non valides", null);
            }
            //Search if the machine has the code given in parameters
            foreach (var Channel in Model.Interpretation)
            {
                // Channels are searched in enumeration order, and the first axis whose name
                // matches exactly is used.
                AxeToCall = Channel.Value.AxisRegister.FirstOrDefault(x => x.Key.Name == _AxisName).Key;
                if (AxeToCall != null)
                {
                    break;
                }
            }
            // If no channel holds the named axis, the active channel is left unchanged.
            if (AxeToCall != null)
            {
                AxisChannel.AddAxis(AxeToCall);
            }
        }


        protected void RemoveAnAxis(string _AxisName)
        {
            var AxisChannel = Model.Interpretation[Model.ActiveChannel];
            Axis AxeToCall = null;
            var Order = _AxisName.Substring(0, 2);
            if (Order != "X1" && Order != "X2" && Order != "Z1" && Order != "Z2" && Order != "C1" && Order != "C2")
            {
                this.AppendError("ERREUR Axes non valides", null);
            }
            //Search if the machine has the code given in parameters
            foreach (var Channel in Model.Interpretation)
            {
                AxeToCall = Channel.Value.AxisRegister.FirstOrDefault(x => x.Key.Name == _AxisName).Key;
                if (AxeToCall != null)
                {
                    break;
                }
            }
            if (AxeToCall != null)
            {
                // The axis is found by searching every channel, but it is removed by name from the
                // active channel only.
                AxisChannel.RemoveAxis(AxeToCall.Name);
            }
        }

        protected void ReplaceAnAxis(string _CurrentAxisName, string _NewAxisName)
        {
            // The old axis is detached before the new one is attached.
            this.RemoveAnAxis(_CurrentAxisName);
            this.CallAnAxis(_NewAxisName);

        }


        protected double CurrentSpindleSpeed(string _SpindleName)
        {
            var spindle = Model.SpindleRegister.FirstOrDefault(x => x.Key.Name == _SpindleName);
            return spindle.Value.TargetSpindleSpeed;
        }

        protected double CurrentSpeedMaterialSpindle()
        {
            double max = TISIS.ISOAnalyzer.Functions.SpindleFunctionHelper.GetMaximumSpeedFromGearRange(this, false, null, 0, 32768);
            string _Spindle = "S2";// Material spindle
            // Returns the value of the constant variable S2. The gear range maximum computed above
            // does not affect the result.
            return Variables.GetConstantVariable(_Spindle);
        }

        protected double CurrentSpeedBackSpindle()
        {
            double max = TISIS.ISOAnalyzer.Functions.SpindleFunctionHelper.GetMaximumSpeedFromGearRange(this, false, null, 0, 32768);
            string _Spindle = "S3";
            // Returns the value of the constant variable S3, in the same way as the material
            // spindle speed.
            return Variables.GetConstantVariable(_Spindle);
        }
    }
}

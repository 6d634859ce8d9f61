/*
 * For each spindle in the reference channel's machine structure that should be rotating, this
 * picks a spindle code, sets the spindle's speed with it and clears the CSS mode flag. A mode
 * code, read once before the loop, decides which table maps spindle numbers to codes. Fixed
 * spindle-number checks then run and may replace that choice. CreateInstance builds a fresh object
 * that carries the parameters of the calling code element.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  [Function(Name = "ISOAnalyzerG909_StartSpindles", HelpIdent = "G909")]
  public partial class G909_StartSpindles : MacroFunctionBase
  {
    public G909_StartSpindles() : base() { }
    /// <summary>
    /// Each call returns a new instance, so the copied parameters belong to that instance and not
    /// to the prototype.
    /// </summary>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      G909_StartSpindles newInstance = new G909_StartSpindles();
      newInstance.CopyParameters(_FunctionCodeElement);
      return newInstance;
    }
    protected override void InterpreteFunction()
    {
      // This variable is declared outside the loop. A spindle that matches no branch below
      // therefore reuses the previous rotating spindle's code, or this starting value if it is the
      // first.
      int iCurrSpindleCode = 200188;
      // This is computed once for the whole loop. Its value selects one of the two mapping tables
      // below, and any other value skips both tables.
      int iSpindleCodeOpMode = (int)GetSpindleCode(Machine, 200192, 200196, 200204 != 0, 200208 != 0);

      // Only Spindle elements reachable from the reference channel at the current structure
      // positions are visited.
      foreach (KeyValuePair<string, Spindle> kvp in Machine.Machine.GetStructureElementsByType(Machine.ReferenceChannel.RefStructureElements, Machine.StructurePositions, MachineStructure.Element.Spindle))
      {
        // Spindles not set to rotate are skipped completely: they get no speed and their flag is
        // not erased.
        if (kvp.Value.DesiredModeOfOperation == MachineStructure.SpindleMode.Rotating)
        {
          int iSpindleNumber = Machine.Machine.GetSpindleNumberByName(kvp.Value.Name);

          if (iSpindleCodeOpMode == 0)
          {
            if (iSpindleNumber == 200212)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200216, 200220, 200228 != 0, 200232 != 0);
            }
            else if (iSpindleNumber == 200236)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200240, 200244, 200252 != 0, 200256 != 0);
            }
            else if (iSpindleNumber == 200260)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200264, 200268, 200276 != 0, 200280 != 0);
            }
            else if (iSpindleNumber == 200284)
            {
              // When the positive-direction code matches either listed value and the
              // negative-direction code differs from its value, an extra speed call and a machine
              // instruction are emitted first.
              int iCurrSpindleCodeDirN = (int)GetSpindleCode(Machine, 200288, 200292, 200300 != 0, 200304 != 0);
              int iCurrSpindleCodeDirP = (int)GetSpindleCode(Machine, 200308, 200312, 200320 != 0, 200324 != 0);
              if (iCurrSpindleCodeDirP == 200328 || iCurrSpindleCodeDirP == 200332)
              {
                if (iCurrSpindleCodeDirN != 200336)
                {
                  // These fields are inputs to SetSpindleSpeed, so the inclination is set for this
                  // call and changed again right after it.
                  _iSpindleCodeOpMode = 200340;
                  _WorkPieceToolInclination = 200344;
                  SetSpindleSpeed(200352, 200356, 200360, null);
                  _WorkPieceToolInclination = 200364;
                  Machine.EmitMachineInstruction(200372, 200376);
                }
              }
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200384, 200388, 200396 != 0, 200400 != 0);
            }
          }
          else if (iSpindleCodeOpMode == 200404)
          {
            if (iSpindleNumber == 200408)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200412, 200416, 200424 != 0, 200428 != 0);
            }
            else if (iSpindleNumber == 200432)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200436, 200440, 200448 != 0, 200452 != 0);
            }
            else if (iSpindleNumber == 200456)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200460, 200464, 200472 != 0, 200476 != 0);
            }
            else if (iSpindleNumber == 200480)
            {
              iCurrSpindleCode = (int)GetSpindleCode(Machine, 200484, 200488, 200496 != 0, 200500 != 0);
            }
          }
          // These checks run after the mode tables, so a matching spindle number overrides
          // whatever code the tables chose. The second check also requires a mill machine.
          if (iSpindleNumber == 200504)
          {
            iCurrSpindleCode = (int)GetSpindleCode(Machine, 200508, 200512, 200520 != 0, 200524 != 0);
          }
          if (IsMillMachine && iSpindleNumber == 200528)
          {
            iCurrSpindleCode = (int)GetSpindleCode(Machine, 200532, 200536, 200544 != 0, 200548 != 0);
          }

          CheckChangeToolLevelingPlane();

          // This is reset before every regular speed call, so an inclination set in the branch
          // above does not carry into it.
          _WorkPieceToolInclination = null;
          SetSpindleSpeed(iSpindleNumber, iCurrSpindleCode);
          // The CSS mode flag is erased after every rotating spindle's speed is set.
          Machine.Machine.EraseObjectFlag(Machine.ReferenceChannel, OMachine.ObjectFlags.CSSMode, null);
        }
      }
    }
  }
}

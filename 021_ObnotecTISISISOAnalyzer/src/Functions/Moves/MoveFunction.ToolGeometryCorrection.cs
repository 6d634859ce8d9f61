/*
 * Works out a signed tool-length offset along one axis for the active tool of the selected
 * channel, using the tool's configuration ID and the active ISO plane. It also supplies a default
 * feed check that derived move functions can override, and a test of whether a channel's physical
 * axes include the inclined plane's first axis.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves {

  /// <summary>
  /// Move function base class
  /// </summary>
  public abstract partial class MoveFunction : MoveFunctionBase {

    #region Methhods

    #region Protected methods

    /// <summary>
    /// Tool Geometry correction
    /// </summary>
    /// <param name="_InterpretationData">Intepretation data</param>
    /// <param name="_Direction">Axis direction</param>
    /// <returns>Value of the tool geometry correction</returns>
    protected internal double ToolGeometryCorrection(InterpretationDataGeneral _InterpretationData, EnumAxisDirection _Direction)
    {
      // Stays 0.0 whenever no correction applies: unknown tool, unsupported configuration, zero
      // length, or an axis outside the plane.
      var toolGeometryCorrection = 0.0;

      var interpretationDataChannel = _InterpretationData.ChannelData.FirstOrDefault(o => o.Value.Selected == true);

      //Correccion de la herramienta
      var activeTool = interpretationDataChannel.Value.ActiveToolNumber;
      // The component key joins translation and wear number, e.g. Traslation 5 and TraslationWear
      // 2 give key 5002.
      var toolPosition = activeTool.Traslation * 1000 + activeTool.TraslationWear;

      var components = _InterpretationData.MachineData.Components;

      if (components.TryGetValue(toolPosition, out ToolInformation Tool))
      {
        var TConfig = Tool.ConfigurationID;
        // Only the magnitude of Length1 is used; the sign comes from the configuration ID and the
        // axis below.
        var TLong = Math.Abs(Tool.Length1);

        // Configuration IDs outside 1 to 8, or a zero length, give no correction.
        if (!(TConfig >= 1 && TConfig <= 8) || (TLong == 0))
        {
          return toolGeometryCorrection;
        }

        EnumAxisDirection firstDirection;
        EnumAxisDirection secondDirection;

        // The plane picks which axis is first and which is second; Undefined and Polar are handled
        // the same as ZX.
        switch (interpretationDataChannel.Value.Plane)
        {
          case EnumISOPlane.Undefined:
          case EnumISOPlane.ZX:
            firstDirection = EnumAxisDirection.X;
            secondDirection = EnumAxisDirection.Z;
            break;
          case EnumISOPlane.XY:
            firstDirection = EnumAxisDirection.Y;
            secondDirection = EnumAxisDirection.X;
            break;
          case EnumISOPlane.YZ:
            firstDirection = EnumAxisDirection.Z;
            secondDirection = EnumAxisDirection.Y;
            break;
          case EnumISOPlane.XZ:
            firstDirection = EnumAxisDirection.Z;
            secondDirection = EnumAxisDirection.X;
            break;
          case EnumISOPlane.YX:
            firstDirection = EnumAxisDirection.X;
            secondDirection = EnumAxisDirection.Y;
            break;
          case EnumISOPlane.ZY:
            firstDirection = EnumAxisDirection.Y;
            secondDirection = EnumAxisDirection.Z;
            break;
          case EnumISOPlane.Polar:
            firstDirection = EnumAxisDirection.X;
            secondDirection = EnumAxisDirection.Z;
            break;
          default:
            // An enum value with no case here stops interpretation with an InterpreterException.
            throw new InterpreterException();
        }

        // On the first axis, configurations 1, 4 and 5 add the length, 2, 3 and 7 subtract it, and
        // 6 and 8 leave 0. For example, in XY with configuration 4 and Length1 -50, axis Y gives
        // +50.
        if (_Direction == firstDirection)
        {
          switch (TConfig)
          {
            case 1:
            case 4:
            case 5:
              toolGeometryCorrection = TLong;
              break;
            case 2:
            case 3:
            case 7:
              toolGeometryCorrection = -TLong;
              break;
          }
        }
        else if (_Direction == secondDirection)
        {
          // On the second axis, configurations 1, 2 and 6 add the length, 3, 4 and 8 subtract it,
          // and 5 and 7 leave 0; the XY configuration 4 example gives -50 on X.
          switch (TConfig)
          {
            case 1:
            case 2:
            case 6:
              toolGeometryCorrection = TLong;
              break;
            case 3:
            case 4:
            case 8:
              toolGeometryCorrection = -TLong;
              break;
          }
        }
      }

      return toolGeometryCorrection;
    }

    /// <summary>
    /// Valdiating feed
    /// </summary>
    /// <param name="_InterpretationData">Interpretation dara</param>
    /// <param name="_Movement">Current movement</param>
    /// <returns>True if validation is right</returns>
    public virtual bool CheckFeed(InterpretationDataGeneral _InterpretationData, Movement _Movement)
    {
      // The base version always reports a failed check unless a derived move function overrides
      // it.
      return false;
    }

    /// <summary>
    /// Checks if checked axis is within inclined plane
    /// </summary>
    /// <param name="_InterpretationDataChannel">Channel configuration</param>
    /// <param name="_InclinedPlane">Inclined plane</param>
    /// <returns>True if axis is within inclined plane</returns>
    protected bool IsOneAxisOfInclinedPlane(InterpretationDataChannel _InterpretationDataChannel, InclinedPlaneParameter _InclinedPlane)
    {
      // Only the inclined plane's FirstAxis is checked; a non-null result from Singular counts as
      // a match.
      if (_InterpretationDataChannel.PhysicalAxes.Singular(_InclinedPlane.AxisDefinition.FirstAxis) != null)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    #endregion Protected methods

    #endregion Methhods
  }
}

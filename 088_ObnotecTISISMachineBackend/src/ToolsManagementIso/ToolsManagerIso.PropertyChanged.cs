#region Using directives

using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using Obnotec.DNCLib.TIWX.Data;
using Obnotec.TISIS.Database;
using Obnotec.DNCLib.Part.Data;

#endregion


namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
  public static partial class ToolsManagerIso
  {
    #region Funciones


    private static void AttachGeometries(IList geometries)
    {
      if (null != geometries)
      {
        // Each geometry gets four handlers. Attaching the same list twice subscribes them twice,
        // so every later change is processed twice.
        foreach (Geometry geometry in geometries)
        {
          geometry.PropertyChanged += OnGeometryPropertyChanged;
          geometry.DirectionA.PropertyChanged += OnDirectionPropertyChanged;
          geometry.Cutter.PropertyChanged += OnDirectionOffsetChanged;
          geometry.DirectionFront.PropertyChanged += OnDirectionSourceChanged;

          //Si no se ha inicializado la máquina no tiene sentido continuar.
          if (currentMachine is null)
          {

            continue;
          }

          // The handlers are already attached at this point, so geometries loaded before the
          // machine exists still react to later changes even though their initial values are
          // skipped.
          ApplyCorrectorValues(geometry);

          //Geometría de la herramienta
          AdjustCorrectorValues(geometry, "GX");
          // Values are adjusted for all six geometry properties before offsets are applied.
          // Offsets cover a different set: FS and FT instead of ZL, ZS and ZT.
          AdjustCorrectorValues(geometry, "HX");
          AdjustCorrectorValues(geometry, "LX");
          AdjustCorrectorValues(geometry, "ZL");
          AdjustCorrectorValues(geometry, "ZS");
          AdjustCorrectorValues(geometry, "ZT");
          ApplyCorrectorOffsets(geometry, "GX");
          ApplyCorrectorOffsets(geometry, "HX");
          ApplyCorrectorOffsets(geometry, "LX");
          ApplyCorrectorOffsets(geometry, "FS");
          ApplyCorrectorOffsets(geometry, "FT");
        }
      }
    }

    public static void UpdateToolGeometry(Tool _Tool)
    {
      if (_Tool != null)
      {
        // Only left tools are recomputed here. For any other tool, or for null, the call does
        // nothing.
        if (_Tool.IsLeft)
        {
          Position lamellaPosition = FindPosition(_Tool.Cutter.ID);
          // Only GX, HX and LX are rewritten. ZL, ZS and ZT are left as they are.
          using (IEnumerator<Geometry> oGeometryEnum = _Tool.Geometry.GetEnumerator())
          {
            while (oGeometryEnum.MoveNext())
            {
              Geometry oGeometry = oGeometryEnum.Current;
              ApplyCorrectorValues(oGeometry, _Tool, _Tool.Cutter, lamellaPosition, "GX");
              ApplyCorrectorValues(oGeometry, _Tool, _Tool.Cutter, lamellaPosition, "HX");
              ApplyCorrectorValues(oGeometry, _Tool, _Tool.Cutter, lamellaPosition, "LX");
            }
          }
        }
      }

    }

    /// <summary>
    ///     Handles the PropertyChanged event of the Tool.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnToolPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A change of machine or identifier can move the tool to another magazine position, so the
      // correctors of every geometry are rewritten for the newly found position.
      if (e.PropertyName == "MachineId" || e.PropertyName == "ID")
      {
        Tool tool = sender as Tool;
        if (tool != null)
        {
          Position lamellaPosition = FindPosition(tool.Cutter.ID);
          // If no position is found for the cutter, nothing is written.
          if (lamellaPosition != null)
          {

            using (IEnumerator<Geometry> oGeometryEnum = tool.Geometry.GetEnumerator())
            {
              while (oGeometryEnum.MoveNext())
              {
                Geometry oGeometry = oGeometryEnum.Current;
                WriteToolCorrectors(tool, oGeometry, lamellaPosition);
              }
            }
          }
        }
      }
      else if (e.PropertyName == "HaveLetterA")
      {
        // A sender that is not a Tool is passed on as null.
        MachineService.UpdateConfigurationType(sender as Tool);
      }
    }

    /// <summary>
    ///     Handles the PropertyChanged event of the Geometry.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnGeometryPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // This list must stay in step with the properties passed to AdjustCorrectorValues. Other
      // property names are ignored.
      if (e.PropertyName == "GX" || e.PropertyName == "HX" || e.PropertyName == "LX" || e.PropertyName == "ZL" || e.PropertyName == "ZS" || e.PropertyName == "ZT")
      {
        Geometry oGeometry = sender as Geometry;
        if (oGeometry != null)
        {
          Tool oTool = FindToolByGeometry(oGeometry);
          if (oTool != null)
          {
            // Unlike the handler for tool changes, the position is not checked for null here, so a
            // null position is handed on to ApplyCorrectorValues.
            Position lamellaPosition = FindPosition(oTool.Cutter.ID);
            ApplyCorrectorValues(oGeometry, oTool, oTool.Cutter, lamellaPosition, e.PropertyName);
          }
        }
      }
    }

    /// <summary>
    ///     Handles the PropertyChanged event of the Direction.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnDirectionPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      Obnotec.DNCLib.TIWX.Data.Direction direction = sender as Obnotec.DNCLib.TIWX.Data.Direction;
      if (direction != null)
      {
        // The property name is passed through without filtering, so every change on the direction
        // triggers a recompute.
        ApplyCorrectorValues(direction.Value, e.PropertyName);
      }
    }

    /// <summary>
    ///     Handles the PropertyChanged event of the Direction.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnDirectionOffsetChanged(object sender, PropertyChangedEventArgs e)
    {
      Obnotec.DNCLib.TIWX.Data.Direction direction = sender as Obnotec.DNCLib.TIWX.Data.Direction;
      if (direction != null)
      {
        // The same recompute is done for the cutter.
        ApplyCorrectorValues(direction.Value, e.PropertyName);
      }
    }

    /// <summary>
    ///     Handles the PropertyChanged event of the Direction.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private static void OnDirectionSourceChanged(object sender, PropertyChangedEventArgs e)
    {
      Obnotec.DNCLib.TIWX.Data.Direction direction = sender as Obnotec.DNCLib.TIWX.Data.Direction;
      if (direction != null)
      {
        // The same recompute is done for the front direction.
        ApplyCorrectorValues(direction.Value, e.PropertyName);
      }
    }
    #endregion
  }
}

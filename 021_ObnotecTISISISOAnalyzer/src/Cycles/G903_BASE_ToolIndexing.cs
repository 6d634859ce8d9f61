/*
 * Declares the G903 tool-indexing macro's input parameters and the state its concrete subclasses
 * share. The attributes on the class bind the letters T, D, X, Y, Z and F to named parameters,
 * each with a type, a unit kind, an optional flag, a help image and a display order. The class is
 * abstract. Each subclass supplies the indexing type through TypeOfIndexing and its own check of
 * the new tool number through CheckCorrectNewToolNumber. Protected fields hold the tool and
 * corrector numbers, feed, fixation points, per-axis differences and target positions for
 * subclasses to read and set.
 */
using System;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  #region Parametros de entrada de función

  // LineOrder, not the order the attributes are listed in, sets the sequence: T is 1, D 2, X 3, Y
  // 4, Z 5 and F 6, so F comes last although it is declared third. T is the only parameter with
  // IsOptional set to false.
  [Function(Name = "ISOAnalyzerG903_ToolIndexing", HelpIdent = "G903")]
  [MacroParameters(KeyName = "T", LineOrder = 1, ParameterName = "NewToolNumber",
    Name = "ISOAnalyzerG903_ToolIndexingNewToolNumberName", Description = "ISOAnalyzerToolIndexingNewToolGeometryDescription",
    UnitType = EnumUnitType.None, ParameterType = typeof(Int32), IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_T_ALL.png")]
  [MacroParameters(KeyName = "D", LineOrder = 2, ParameterName = "NewCorrectorToolNumber", Name = "ISOAnalyzerG903_NewToolIndexingCorrectorToolNumberName",
    Description = "ISOAnalyzerToolIndexingNewGeometryDescription", UnitType = EnumUnitType.None, ParameterType = typeof(Int32),
    IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_D_ALL.png")]
  [MacroParameters(KeyName = "F", LineOrder = 6, ParameterName = "Feedrate",
        Name = "ISOAnalyzerG903_ToolIndexingFeedrateName", Description = "ISOAnalyzerToolIndexingIndexingFeedDescription",
        UnitType = EnumUnitType.Feed, ParameterType = typeof(Double),
        IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_F_ALL.png")]
  [MacroParameters(KeyName = "X", LineOrder = 3, ParameterName = "PositionX", Name = "ISOAnalyzerG905_ToolIndexingOnTurretPositionXName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretPositionXDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_X_PTO.png")]
  [MacroParameters(KeyName = "Y", LineOrder = 4, ParameterName = "PositionY", Name = "ISOAnalyzerG905_ToolIndexingOnTurretPositionYName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretPositionYDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_Y_PTO.png")]
  [MacroParameters(KeyName = "Z", LineOrder = 5, ParameterName = "PositionZ", Name = "ISOAnalyzerG905_ToolIndexingOnTurretPositionZName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretPositionZDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G903_Z_PTO.png")]

  #endregion
  public abstract partial class G903_BASE_ToolIndexing : MacroFunctionBase
  {
        // Each concrete subclass returns its own indexing type as an integer; the base class sets
        // no range for it.
        public abstract Int32 TypeOfIndexing();

    #region Propiedades

        private int toolIndexingMode;

        // Named after the ParameterName of the required T parameter and typed Int32 like it;
        // protected so subclasses can read and set it.
        protected int m_NewToolNumber;

        // Int32 like the optional D parameter whose ParameterName it follows.
        protected int m_NewCorrectorToolNumber;

        #region Fixed values in this program

        protected int m_FixationPointNewTool;
        protected int m_FixationPointCurrentTool;
        // A double, matching the Double type and Feed unit kind declared for the optional F
        // parameter.
        protected double m_Feedrate;

        #endregion

        private double currentPosX;
        private double currentPosY;
        private double currentPosZ;
        private double fixationPosX;
        private double fixationPosY;
        private double fixationPosZ;
        private double toolOffsetX;
        private double toolOffsetY;
        private double toolOffsetZ;

        // Per-axis difference between the current and the new tool, one field each for X, Y and Z,
        // kept protected so subclasses can use it.
        protected double m_XDiferanceBetweenCurrentAndNewTool;
        protected double m_YDiferanceBetweenCurrentAndNewTool;
        protected double m_ZDiferanceBetweenCurrentAndNewTool;

        private double bestCorrection;
        private int axisCount;
        private double remainingDistance;
        private string indexingLabel;
        private int pendingToolCycles;
        private int toolChangeCount;
        private int firstAxisIndex;
        private int secondAxisIndex;
        private int spindleIndexCount;

    #region For turret and paraxial head

    protected int m_DirectionArrowAxisInversed;
      // Per-axis target coordinates, double like the optional X, Y and Z parameters with Length
      // units.
      protected double m_NewPosX;
      protected double m_NewPosY;
      protected double m_NewPosZ;
      
      #endregion

    private double clearanceDistanceX;
    private double clearanceDistanceY;
    private double clearanceDistanceZ;
    private double approachSpeedX;
    private double approachSpeedY;
    private double approachSpeedZ;

    // One flag per axis, named as they stand with N3, protected so subclasses can set them.
    protected bool m_MoveOnAxisN3InX;
    protected bool m_MoveOnAxisN3InY;
    protected bool m_MoveOnAxisN3InZ;

    #endregion

    #region Métodos

    #region Virtual Methods

        // Abstract with no default, so every concrete subclass must define how the new tool number
        // is checked.
        public abstract void CheckCorrectNewToolNumber();

    #endregion

    #endregion
  }
}

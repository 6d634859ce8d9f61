namespace Obnotec.TISIS.Database
{
   public enum EnumToolSystemType
   {
    XYZ,
    /// <summary>
    /// The trailing comma after XYZB is allowed by C# and adds no member.
    /// </summary>
    XYZB,
    /// <summary>
    /// Type of a new tool system until the machine sets one.
    /// </summary>
    Feed,
    TurretWithDrive,
    TST_TOOLHOLDER_8REV,
    None,
    AxialToolHolder,
    UpperRadialToolHolder,
    // Tool-system types the DECO and EvoDECO ISO machine plug-ins give.
    Fixed,
    Lathe,
    LinearTool,
    M,
    Standard,
    Turning,
    Intermediate,
    CounterSpindle,
    Revolver,
    Rail,
    CounterSpindleSlider,
    // Tool-system types as the Swiss DT13 and ST26 machines (plug-ins 031, 046, 051, 066, 089) name them.
    XY_LEFT_RH,
    Normal,
    Base,
    Back,
    Plain,
    Turn,
    TwoXFourZ,
    TURRET,
    TraditionalTurret,
    Lower
   }
}

namespace Obnotec.TISIS.Help
{
    /// <summary>
    /// USER is zero, so it is the default help type.
    /// </summary>
    public enum EnumHelpType
    {
        USER = 0,
        ISOLIGHT = 1,
        ISOFULL = 2,
        ALARMS = 3,
        RelatedToTag = 4,
        Help = 5,
        HelpTorno = 6,
        Language = 7,
        // Named by the help ribbon and the home view.
        UserManual = USER,
        Browser = 8,
        // Named by the program document's light ISO help page.
        Light = ISOLIGHT,
        // Named by the ISO plot window (F1): the user manual.
        ManualHelp = USER,
        // Named by the part-info view: the help given as a PDF document.
        Pdf = 9,
        // Named by the tools view's help button (advanced mode).
        ToolsBase_AdvancedMode = 10,
    }
}

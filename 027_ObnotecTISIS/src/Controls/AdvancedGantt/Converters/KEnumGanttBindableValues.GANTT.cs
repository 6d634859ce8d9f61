namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    // Slots of the values given to the gantt multi-value converters (OperationPaddingConverter,
    // SynchroStepWidthConverter): a multi-binding lists its bindings in this order.

    /// <summary>
    /// Display slots of the gantt multi-bindings.
    /// </summary>
    public enum KEnumGanttDisplayModeBindableValues
    {
        Mode = 0,
        StepIndex = 1,
        Scale = 2,
        MaxTimeHundredth = 3,
        CanvasWidth = 4,
        Height = 5,
        MaxRpm = 6,
        StepSpacing = 7,
        Tick = 8,
    }

    /// <summary>
    /// Canvas slots of the gantt multi-bindings, after the display slots.
    /// </summary>
    public enum KEnumGanttCanvasBindableValues
    {
        SynchronizedStep = 9,
        ProgramEditor = 10,
        ProgramEditor2 = ProgramEditor,
        ActiveEditionView = 11,
    }
}

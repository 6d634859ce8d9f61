/*
 * Resettable, disposable wizard step whose navigation is assigned from outside through the Next
 * and Previous delegates and a cancel command.
 */
using System;
using System.Windows.Input;

namespace ISOTracer.Steps
{
    public interface IStep : IResettable, IDisposable
    {
        Func<StepResult, EnumStepView?> Next { get; set; }
        Func<EnumStepView?> Previous { get; set; }
        ICommand CancelCommand { get; set; }
    }
}

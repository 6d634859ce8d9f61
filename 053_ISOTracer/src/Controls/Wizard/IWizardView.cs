/*
 * Extends a step view with the header, description, skip flag, next-step predicate and toolbox
 * control that a wizard page supplies.
 */
using ISOTracer.Steps;
using System;
using System.Windows.Controls;

namespace ISOTracer.Controls.Wizard
{
    public interface IWizardView : IStepView
    {
        string Header { get; }
        string Description { get; }
        bool CanSkipped { get; }
        Predicate<object> CanGoToNextStep { get; }
        UserControl WizardToolBox { get; }
    }
}

/*
 * Resettable, disposable step view with a window title that exchanges shared objects when
 * navigated to.
 */
using System;

namespace ISOTracer.Steps
{
    public interface IStepView : IResettable, IDisposable
    {
        string WindowTitle { get; }

        void OnNavigateTo(int _CodeResult, SharedObject[] _Results = null);
        SharedObject[] GetSharedObject();
    }
}

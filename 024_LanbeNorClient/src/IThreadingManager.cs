/*
 * Declares how callers hand an Action over to run on the UI thread.
 */
using System;

namespace LanbeNor.Client
{
    public interface IThreadingManager
    {
        void RunOnUIThread(Action _Action);
    }
}

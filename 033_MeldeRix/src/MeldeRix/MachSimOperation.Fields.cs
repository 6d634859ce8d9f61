/*
 * Declares the single native holder pointer that the other MachSimOperation part builds and hands
 * out.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe partial class MachSimOperation
        : IDisposable
    {
        Native.DestructibleRecordAdc * pMachSimCADCAMInputOperation;
    }
}

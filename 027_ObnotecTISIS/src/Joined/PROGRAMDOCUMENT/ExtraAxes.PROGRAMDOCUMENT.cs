// What a program document sets up when it gets its machine (ProgramDocumentBase.SetMachine.cs
// SetMachine): the axes and spindles beyond the program's own ("extra axes") and the observer that tells
// the views the document parameters changed.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.Document
{
    /// <summary>The axes and spindles of the document's machine.</summary>
    public class DocumentExtraAxes
    {
        private readonly List<Axis> m_Axes = new List<Axis>();
        private readonly List<Spindle> m_Spindles = new List<Spindle>();

        public IReadOnlyList<Axis> Axes
        {
            get { return m_Axes; }
        }

        public IReadOnlyList<Spindle> Spindles
        {
            get { return m_Spindles; }
        }

        /// <summary>Takes the machine's axes (the earlier ones are dropped).</summary>
        public void Init(IEnumerable<Axis> _Axes)
        {
            m_Axes.Clear();
            if (_Axes != null)
                m_Axes.AddRange(_Axes.Where(a => a != null));
        }

        /// <summary>Takes the machine's spindles (the earlier ones are dropped).</summary>
        public void SetSpindles(Spindle[] _Spindles)
        {
            m_Spindles.Clear();
            if (_Spindles != null)
                m_Spindles.AddRange(_Spindles.Where(s => s != null));
        }
    }

    /// <summary>Tells the document's views that its parameters (machine, unit) changed.</summary>
    public class DocumentObserver
    {
        public event EventHandler DocumentParametersChanged;

        public void NotifyDocumentParameters()
        {
            DocumentParametersChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private readonly DocumentExtraAxes m_ExtraAxes = new DocumentExtraAxes();
        private readonly DocumentObserver m_Observer = new DocumentObserver();

        /// <summary>The axes and spindles of the document's machine.</summary>
        public DocumentExtraAxes ExtraAxes
        {
            get { return m_ExtraAxes; }
        }

        /// <summary>The observer of the document's parameters.</summary>
        public DocumentObserver Observer
        {
            get { return m_Observer; }
        }
    }
}

// The consumption estimation of the document analyzer (DocumentAnalyzer.ComputeConsumptionEstimation) runs
// the estimator (062) over the editors of a program view model and keeps the times it gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        private double m_CycleTime;
        private double m_MachiningTime;
        private double m_LoadUnload;

        /// <summary>The channel editors of the program (<see cref="ProgramEditors"/>), with the estimation over them.</summary>
        public ProgramViewModelEditors GetProgramEditors()
        {
            return new ProgramViewModelEditors(this);
        }

        /// <summary>The machine of the open document that holds this program (null when none does).</summary>
        public IMachine MachineView
        {
            get
            {
                MainViewModel mainViewModel = MainViewModel.Instance;
                if (mainViewModel == null || mainViewModel.Documents == null)
                {
                    return null;
                }
                ProgramDocumentBase document = mainViewModel.Documents.OfType<ProgramDocumentBase>()
                    .FirstOrDefault(_Document => _Document.ProgramViewModels != null && _Document.ProgramViewModels.Contains(this));
                return document?.Machine;
            }
        }

        /// <summary>Estimated cycle time of the part.</summary>
        public double CycleTime
        {
            get { return m_CycleTime; }
            set
            {
                m_CycleTime = value;
                this.OnPropertyChanged("CycleTime");
            }
        }

        /// <summary>Estimated machining time: the sum of every channel's estimates.</summary>
        public double MachiningTime
        {
            get { return m_MachiningTime; }
            set
            {
                m_MachiningTime = value;
                this.OnPropertyChanged("MachiningTime");
            }
        }

        /// <summary>Estimated load/unload time.</summary>
        public double LoadUnload
        {
            get { return m_LoadUnload; }
            set
            {
                m_LoadUnload = value;
                this.OnPropertyChanged("LoadUnload");
            }
        }
    }

    /// <summary>The channel editors of a program view model, and the consumption estimation over them.</summary>
    public class ProgramViewModelEditors : IEnumerable<ProgramEditor>
    {
        private readonly ProgramViewModel m_ViewModel;

        public ProgramViewModelEditors(ProgramViewModel _ViewModel)
        {
            m_ViewModel = _ViewModel;
        }

        private ObservableCollection<ProgramEditor> Editors => m_ViewModel.ProgramEditors ?? new ObservableCollection<ProgramEditor>();

        /// <summary>
        /// Estimates the time of each operation per channel (Item1: channel index to one estimate per
        /// operation, in program order) and the whole cycle time (Item2) with the consumption estimator,
        /// from the analysis output and the program's generation result, for the material, part time and
        /// loop bounds given. The estimation is the same for every kind of document.
        /// </summary>
        public Tuple<Dictionary<int, List<double>>, double> ComputePartTimes(ISOAnalyzerOutput _IsoAnalyzerOutputs, IMachine _Machine, string _Material,
            double _PartTime, double _LoopStartTime, double _LoopEndTime, bool _IsEditionDocument)
        {
            return global::TISIS.ConsumptionEstimator.ConsumptionEstimatorUtils.OperationEstimation(Editors, _IsoAnalyzerOutputs, m_ViewModel.GenerationResult,
                _Material, _PartTime, _LoopStartTime, _LoopEndTime, _Machine);
        }

        public IEnumerator<ProgramEditor> GetEnumerator()
        {
            return Editors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

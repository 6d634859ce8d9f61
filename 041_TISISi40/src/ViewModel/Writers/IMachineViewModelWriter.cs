/*
 * Declares a contract for writing machine view-model data to a stream or a file path, either
 * synchronously or as a Task. The input is either a single MachineViewModel or separate lists of
 * state periods and OEE indicators. Every overload takes an optional time resolution that defaults
 * to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace TISIS.i40.ViewModel.Writers {

	public interface IMachineViewModelWriter {

		void Write(MachineViewModel _MachineViewModel, Stream _OutputStream, TimeSpan? _TimeResolution = null);
		void Write(MachineViewModel _MachineViewModel, string _OutputFilePath, TimeSpan? _TimeResolution = null);

		/// <summary>
		/// The async overloads return a Task, which the caller must await to see when the write
		/// finishes and to observe any exceptions.
		/// </summary>
		Task WriteAsync(MachineViewModel _MachineViewModel, Stream _OutputStream, TimeSpan? _TimeResolution = null);
		Task WriteAsync(MachineViewModel _MachineViewModel, string _OutputFilePath, TimeSpan? _TimeResolution = null);

		void Write(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, Stream _OutputStream, TimeSpan? _TimeResolution = null);
		void Write(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, string _OutputFilePath, TimeSpan? _TimeResolution = null);

		Task WriteAsync(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, Stream _OutputStream, TimeSpan? _TimeResolution = null);
		Task WriteAsync(IList<MachineStatePeriodViewModel> _MachineStatePeriodViewModels, IList<OEEIndicatorViewModel> _OeeIndicatorViewModels, string _OutputFilePath, TimeSpan? _TimeResolution = null);

	}

}

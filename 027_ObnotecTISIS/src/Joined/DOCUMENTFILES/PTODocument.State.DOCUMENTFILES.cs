using System.Collections.Generic;
using System.ComponentModel;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.Command;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Additional;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOEditor.Document;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Additional;
using Obnotec.TISIS.ISOAnalyzer.Analyzer;
using PreventiveMaintenance.Controls.PreventiveMaintenanceControl;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Pilot;
using System;

// The state PTODocument's constructor and machine-change handler set: the names
// of the properties it raises, its analysis and TTFTX import features, the machine data read
// for its machine, the steady-cycle option, the corrector history by axis, the axis offsets and
// the channel/axis counts of the machine structure.
namespace Obnotec.TISIS.Document
{
	public partial class PTODocument
	{
		private const string PROP_SUCCESSIONERRORS = "SuccessionErrors";
		private const string PROP_ISSUCCESSIONANALYZISRUNNING = "IsSuccessionAnalyzisRunning";
		private const string PROP_MACHINE = "Machine";
		private const string PROP_MODEL = "Model";
		private const string PROP_STRUCTURE = "Structure";

		/// <summary>Machine data read for the document's machine; null until a machine with an ID is set.</summary>
		private MachinePtoBase _dataMachine;

		private Dictionary<Axis, List<CorrectorNumberInformation>> _axeCorrectors;

		/// <summary>The structure (machine informations) the document was created for.</summary>
		public MachineInformations MachineFileStructure
		{
			get { return machineInformations; }
		}

		/// <summary>Analysis of the document's programs (first step).</summary>
		public PTODocumentAnalyzer InterpreterFeature { get; private set; }

		/// <summary>Import of TTFTX files into the document.</summary>
		public PTODocumentTTFTXUtils TxTxFeature { get; private set; }

		/// <summary>True when the user's profile has the ISO analyzer steady-cycle option.</summary>
		public bool IsSteadyCycleEnabled { get; private set; }

		/// <summary>Offset per axis number.</summary>
		public Dictionary<int, int> AxisOffset { get; private set; }

		private int m_ChannelNumber;

		/// <summary>Number of channels of the machine structure.</summary>
		public int ChannelNumber
		{
			get { return m_ChannelNumber; }
			set { m_ChannelNumber = value; RaisePropertyChanged("ChannelNumber"); }
		}

		private int m_AxisNumber;

		/// <summary>Number of axes of the machine structure.</summary>
		public int AxisNumber
		{
			get { return m_AxisNumber; }
			set { m_AxisNumber = value; RaisePropertyChanged("AxisNumber"); }
		}
	}
}

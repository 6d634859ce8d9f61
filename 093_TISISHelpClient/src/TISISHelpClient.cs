using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Microsoft.Win32;
using TISIS.Help.Communication;

namespace TISIS.Help.Client {
	/// <summary>
	/// Allow to connect interact with TISIS-Help
	/// </summary>
	public partial class TISISHelpClient {
		#region Fields

		/// <summary>
		/// WCF Interface
		/// </summary>
		private ITISISHelpInterface m_HelpInterface;

		/// <summary>
		/// Where TISIS-Help is installed
		/// </summary>
		private string m_InstallPath;

		#endregion

		#region Private methods

		/// <summary>
		/// Create the channel
		/// </summary>
		private void Connect() {
			var epAddress = new EndpointAddress("net.pipe://localhost/TISISHelp/interface/");
			var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
			try {
				// CreateChannel does not contact the service; the GetServiceVersion call is the
				// probe that fails when no viewer is listening, leaving the field null so
				// IsConnected reports false.
				m_HelpInterface = new ChannelFactory<ITISISHelpInterface>(binding, epAddress).CreateChannel();
				m_HelpInterface.GetServiceVersion();
			} catch (InvalidOperationException) {
				m_HelpInterface = null;
			} catch (EndpointNotFoundException) {
				m_HelpInterface = null;
			}
		}

		#region Check connection

		/// <summary>
		/// Return <c>true</c> if the client is connected to the service
		/// </summary>
		public bool IsConnected {
			get {
				return m_HelpInterface != null;
			}
		}

		/// <summary>
		/// Check the connection
		/// </summary>
		private bool CheckConnection() {
			// A non-null channel can outlive the viewer process; this discards it before use.
			if (!IsTISISHelpRunning()) {
				m_HelpInterface = null;
			}
			return m_HelpInterface != null;
		}

		#endregion

		#region TISIS-Help Process

		/// <summary>
		/// Return <c>true</c> if TISIS-Help is running
		/// </summary>
		private bool IsTISISHelpRunning() {
			return Process.GetProcesses().Any(e => e.ProcessName == "TISIS-Help" && !e.HasExited);
		}

		/// <summary>
		/// Launch TISIS-Help if not launched
		/// </summary>
		/// <param name="_HelpData">Data to find the files</param>
		private Process LaunchTISISHelp(HelpData? _HelpData) {
			Process process = new Process();

			if (string.IsNullOrEmpty(m_InstallPath)) {
				try {
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obnotec SA\TISIS-Help")) {
						m_InstallPath = (string)key.GetValue("InstallDir");
					}
				} catch (Exception) {
					m_InstallPath = null;
				}
				if (string.IsNullOrEmpty(m_InstallPath)) {
					return null;
				}
				// The cached path points at the executable, not the folder, so later calls skip
				// the registry read and only recheck the file.
				m_InstallPath = Path.Combine(m_InstallPath, "TISIS-Help.exe");
			}

			if (!File.Exists(m_InstallPath)) {
				// Clearing the cache makes the next call read the registry again, in case the
				// viewer was reinstalled elsewhere.
				m_InstallPath = null;
				return null;
			}

			ProcessStartInfo processStartInfo = new ProcessStartInfo(m_InstallPath);
			process.StartInfo = processStartInfo;
			if (_HelpData.HasValue) {
				// The name is quoted, so a name containing spaces stays a single command-line
				// argument.
				processStartInfo.Arguments = string.Format("-n \"{0}\" -l {1} -m {2} -h {3}", _HelpData?.Name, _HelpData?.LCID, _HelpData?.MachineType, _HelpData?.HelpDocumentationType);
			}
			process.EnableRaisingEvents = true;
			// Dropping the channel when the viewer exits forces Help to reconnect to the next
			// instance instead of reusing a dead channel.
			process.Exited += ProcessOnExited;
			process.Start();
			return process;
		}

		/// <summary>
		/// Called when the process ends (usaully the user closes the window.)
		/// </summary>
		/// <param name="_Sender">Sender.</param>
		/// <param name="_E">E.</param>
		private void ProcessOnExited(object _Sender, EventArgs _E) {
			m_HelpInterface = null;
		}
		#endregion

		#endregion

		#region Public methods

		/// <summary>
		/// The client shared by every caller
		/// </summary>
		private static TISISHelpClient s_Instance;

		/// <summary>
		/// Return the shared client, created on the first call
		/// </summary>
		public static TISISHelpClient GetInstance() {
			if (s_Instance == null) {
				s_Instance = new TISISHelpClient();
			}
			return s_Instance;
		}

		/// <summary>
		/// Help the user
		/// </summary>
		/// <param name="_HelpData">Data to find the files.</param>
		public void Help(HelpData? _HelpData) {
			if (!IsTISISHelpRunning()) {
				// A newly started viewer receives the request through its arguments, so nothing is
				// sent over the pipe here.
				LaunchTISISHelp(_HelpData);
				return;
			}
			if (m_HelpInterface == null) {
				Connect();
			}
			if (CheckConnection()) {
				m_HelpInterface?.Help(_HelpData);
			}
		}
		#endregion
	}
}

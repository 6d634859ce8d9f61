/*
 * Gives each thread its own Focas library handle to the CNC and selects the PMC unit and path on
 * it. It keeps a name-keyed catalogue of CNC variables and reads or writes typed values, machine
 * information, axis positions, spindle speeds and the CNC clock. Initialize loads the variable
 * mapping, the PMC machinery and the connection settings. GetFocasConnectionHandle and
 * GetCurrentFocasConnexionData open a handle on demand for the calling thread, store it in a
 * ConcurrentDictionary keyed by that thread and publish NcState. The Get and Set value methods
 * first call SetPmcUnit and SetPath, which change the thread's cached connection only when the
 * requested value differs. They then dispatch on CncData.Type and AccesType to FocasDataReader or
 * FocasDataWriter. FreeHandle releases the calling thread's handle, and NeedNewConnectionHandle
 * marks every stored connection to be reopened on its next use.
 */
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using TISIS.MachineBackend.Access.Exceptions;
using TISIS.MachineBackend.Common.Enums;
using TISIS.MachineBackend.Common.Exceptions;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Access.Utils;
using System.Threading;

namespace TISIS.MachineBackend.Access.DataAccess
{
	/// <summary>
	///		Gére l'accès aux fonctionnalité relatif aux commandes numérique.
	/// </summary>
	public static partial class CncDataAccessService
	{
		#region Event
		/// <summary>
		///		Evenement levé quand l'état du Cnc change
		/// </summary>
		static public event EventHandler NcStateChanged;
		#endregion
		#region Properties
		/// <summary>
		///		Paramètre de connexion Focas
		/// </summary>
		public static FocasConnectionInformations FocasConnectionInformation { get; set; } = new FocasConnectionInformations();

		/// <summary>
		///		Liste des connexions Focas par thread
		/// </summary>
		private static ConcurrentDictionary<Thread, FocasConnectionData> FocasConnectionData { get; set; } = new ConcurrentDictionary<Thread, FocasConnectionData>();

		/// <summary>
		///		Répertoire des variables cncs et pmc
		/// </summary>
		public static List<CncVariable> CncVariableMapping { get; set; } = new List<CncVariable>();

		/// <summary>
		/// Backing field for NcState. GetCurrentFocasConnexionData writes it through the property,
		/// so one value is shared by all threads.
		/// </summary>
		private static EnumNCState _NcState;
		/// <summary>
		///     Etat du Cnc
		/// </summary>
		public static EnumNCState NcState {
			// Returns the last state written by any thread. It does not query the CNC.
			get {
				return _NcState;
			}
			set
			{
				_NcState = value;
				// The event is raised with a null sender and null arguments on every assignment,
				// even when the value is unchanged. GetCurrentFocasConnexionData assigns NcState
				// on each call, so subscribers are notified for each handle request.
				NcStateChanged?.Invoke(null, null);
			}
		}
		#endregion

		#region Méthodes publiques
		/// <summary>
		///		Initialisation du mapping Pmc et des Machineries
		/// </summary>
		public static void Initialize()
		{
			// Replaces the whole mapping list. Any per-path or per-axis variables that
			// CncVariableCreation added earlier are dropped.
			CncVariableMapping = CncVariableMappingFactory.CreateMapping();
			PmcMachineryService.Initialize(PmcMachineryConfiguration.Load());
			// When the configuration loader returns null, the current settings object (by default
			// a new FocasConnectionInformations) is kept.
			FocasConnectionInformation = XMLSerializable.FocasConnectionConfiguration.GetFocasConnectionConfiguration() ?? FocasConnectionInformation;
		}

		/// <summary>
		///		Demande l'ouverture d'une nouvelle connexion pour chaque thread
		/// </summary>
		public static void NeedNewConnectionHandle()
		{
			// This only sets a flag on each stored connection. Each owning thread allocates a new
			// handle the next time it calls GetCurrentFocasConnexionData. Threads that have no
			// entry yet are unaffected.
			foreach (FocasConnectionData ConnectionData in FocasConnectionData.Values)
			{ 
				ConnectionData.NeedNewConnection = true;
			}
		}

		/// <summary>
		///		Libére une connexion d'un thread une fois le travail effectué
		/// </summary>
		public static void FreeHandle()
		{
			// The dictionary is keyed by the calling thread, so this must run on the thread that
			// obtained the handle. A call from any other thread frees nothing.
			if (FocasConnectionData.ContainsKey(Thread.CurrentThread))
			{
				short lRet = FocasWrapper.cnc_freelibhndl(FocasConnectionData[Thread.CurrentThread].ConnectionID);

				// Removing the entry makes the next handle request on this thread allocate a fresh
				// connection with ActivePath reset.
				FocasConnectionData.TryRemove(Thread.CurrentThread, out _);
			}
		}

		/// <summary>
		///		Retourne un handle sur la CNC pour le thread courant
		/// </summary>
		/// <returns>
		///		Handle d'accès à la CNC
		/// </returns>
		public static ushort GetFocasConnectionHandle()
		{
			EnumNCState lNcState;
			// Convenience overload; the CNC state returned through the out parameter is discarded.
			return GetFocasConnectionHandle(out lNcState);
		}

		/// <summary>
		///		Retourne la connexion au cnc en cours pour le thread courrant
		/// </summary>
		/// <returns>
		///		Une Instance de classe FocasConnectionData contenant le handle et l'état de la connexion
		///	</returns>
		public static FocasConnectionData GetCurrentFocasConnexionData()
		{
			// The state stays Opened whenever the cached connection is reused, so reusing a handle
			// always publishes Opened.
			EnumNCState lNcState = EnumNCState.Opened;
			ushort lFocasConnection = 0;

			// A new handle is allocated when this thread has no entry, when it was flagged by
			// NeedNewConnectionHandle or by a failed allocation, when the last recorded error is
			// EW_PROTOCOL or EW_SOCKET, or when the stored handle is 0.
			if (!FocasConnectionData.ContainsKey(Thread.CurrentThread)
				|| FocasConnectionData[Thread.CurrentThread].NeedNewConnection
				|| FocasConnectionData[Thread.CurrentThread].ConnectionError == (short)FocasWrapper.focas_ret.EW_PROTOCOL ||
				FocasConnectionData[Thread.CurrentThread].ConnectionError == (short)FocasWrapper.focas_ret.EW_SOCKET ||
				FocasConnectionData[Thread.CurrentThread].ConnectionID == 0
			)
			{
				short lRet;

				// With LocalConfiguration false, the handle is opened without an address.
				// Otherwise cnc_allclibhndl3 is called with the configured IpAdress, PortNumber
				// and TimeOut.
				if (!FocasConnectionInformation.LocalConfiguration)
				{
					lRet = FocasWrapper.cnc_allclibhndl(out lFocasConnection);
				}
				else
				{
					lRet = FocasWrapper.cnc_allclibhndl3(FocasConnectionInformation.IpAdress, FocasConnectionInformation.PortNumber, 
							FocasConnectionInformation.TimeOut, out lFocasConnection);
				}

				// On success, ActivePath is set to -1 so that the first SetPath with any positive
				// path always sends set_path on the new handle.
				if (lRet == FocasWrapper.EW_OK)
				{
					FocasConnectionData lNewFocasConnectionData = new FocasConnectionData();

					// ActivePmcUnit is not assigned here, so it keeps whatever default
					// FocasConnectionData gives it.
					lNewFocasConnectionData.ConnectionID = lFocasConnection;
					lNewFocasConnectionData.ActivePath = -1;
					lNewFocasConnectionData.NeedNewConnection = false;
					FocasConnectionData[Thread.CurrentThread] = lNewFocasConnectionData;
				}
				else
				{
					// On failure, an entry is still stored with NeedNewConnection true, so the
					// next call on this thread retries the allocation. The state becomes None, or
					// OpenedPromethe when the return code is EW_HSSB.
					FocasWrapper.cnc_freelibhndl(lFocasConnection);
					FocasConnectionData lNewFocasConnectionData = new FocasConnectionData();

					lNewFocasConnectionData.ConnectionID = lFocasConnection;
					lNewFocasConnectionData.ActivePath = -1;
					lNewFocasConnectionData.NeedNewConnection = true;
					FocasConnectionData[Thread.CurrentThread] = lNewFocasConnectionData;
					lNcState = EnumNCState.None;
					if (lRet == FocasWrapper.EW_HSSB)
					{
						lNcState = EnumNCState.OpenedPromethe;
					}
				}
				// The per-connection state is written only when a handle is (re)allocated. Later
				// reuse does not change it.
				FocasConnectionData[Thread.CurrentThread].NcState = lNcState;
			}
			// The shared NcState is overwritten by whichever thread called last.
			NcState = lNcState;
			// The stored object is returned rather than a copy. SetPath and SetPmcUnit rely on
			// this when they assign ActivePath and ActivePmcUnit to update the cached entry.
			return FocasConnectionData[Thread.CurrentThread];
		}

		/// <summary>
		///		Retourne la connexion au cnc en cours pour le thread courrant
		/// </summary>
		/// <param name="_NcState">
		///		Reçoit l'état de la CNC en retour
		/// </param>
		/// <returns>
		///		Handle de connexion à la CNC
		/// </returns>
		public static ushort GetFocasConnectionHandle(out EnumNCState _NcState)
		{
			FocasConnectionData lFocasConnectionData = GetCurrentFocasConnexionData();

			// Reads the shared NcState just set by GetCurrentFocasConnexionData, rather than the
			// state stored on the connection.
			_NcState = NcState;

			return lFocasConnectionData.ConnectionID;

		}

		/// <summary>
		///		Change l'unité de calcul Pmc accéssible par le Focas
		/// </summary>
		/// <param name="_PmcUnit">
		///		Unité PMC à utiliser
		/// </param>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Une erreur est remonté par le service Focas
		/// </exception>
		public static void SetPmcUnit(EnumPmcUnit _PmcUnit)
		{
			// Nothing is sent when the thread's connection already has this unit. Each
			// GetCurrentFocasConnexionData call in this method can itself reopen the handle if the
			// connection needs it.
			if (GetCurrentFocasConnexionData().ActivePmcUnit != _PmcUnit)
			{
				// Any enum value outside these five is ignored: no Focas call is made, no error is
				// raised, and the cache is unchanged.
				if (_PmcUnit == EnumPmcUnit.UnitNotSet || _PmcUnit == EnumPmcUnit.Unit1 || _PmcUnit == EnumPmcUnit.Unit2
					|| _PmcUnit == EnumPmcUnit.Unit3 || _PmcUnit == EnumPmcUnit.UnitDcs)
					{
					int lPmcUnity;
					// UnitNotSet is sent to pmc_setpmccnf as 17. The other accepted units are sent
					// as their enum integer value.
					if(_PmcUnit == EnumPmcUnit.UnitNotSet)
					{
						lPmcUnity = 17;
					}
					else
					{
						lPmcUnity = (int)_PmcUnit;
					}
					var Retour = FocasWrapper.pmc_setpmccnf(GetCurrentFocasConnexionData().ConnectionID, (short)lPmcUnity);

					// The cached unit is updated only after pmc_setpmccnf returns EW_OK, so a
					// failed switch is attempted again on the next call.
					if (Retour != FocasWrapper.EW_OK)
					{
						throw new NcFunctionWrapperErrorException("pmc_setpmccnf", Retour);
					}
					else
					{
						GetCurrentFocasConnexionData().ActivePmcUnit = _PmcUnit;
					}
				}
			}
		}

		/// <summary>
		///		Change le path utilisé par le Focas pour les recevoirs des méthodes
		///		qui sont sensible au path
		/// </summary>
		/// <param name="_Path">
		///		Path à utiliser
		/// </param>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Une erreur est remonté par le service Focas
		/// </exception>
		public static void SetPath(Int16 _Path)
		{
			int lTimeout = 0;
			Int16 lReponse;
			Int16 lNoPath;
			short lPathNumber;

			// The call is skipped when the path is already active. After a reconnect ActivePath is
			// -1, so any positive path is applied again.
			if (GetCurrentFocasConnexionData().ActivePath != _Path)
			{
				// Zero or negative paths are ignored without error and leave ActivePath unchanged.
				if (_Path > 0)
				{
					// Makes up to 20 attempts with no delay. Each attempt sends set_path and then
					// confirms with cnc_getpath.
					do
					{
						lReponse = FocasWrapper.set_path(GetCurrentFocasConnexionData().ConnectionID, _Path);
						if (lReponse == FocasWrapper.EW_OK)
						{
							lReponse = FocasWrapper.cnc_getpath(GetCurrentFocasConnexionData().ConnectionID, out lPathNumber, out lNoPath);

							// The change counts only when cnc_getpath succeeds and reports exactly
							// the requested path. Only then is ActivePath cached.
							if (lReponse == FocasWrapper.EW_OK && lPathNumber == _Path)
							{
								GetCurrentFocasConnexionData().ActivePath = _Path;
								return;
							}
						}

						lTimeout = lTimeout + 1;
					} while (lTimeout < 20);

					// Reached after 20 unconfirmed attempts. The status passed is the last one
					// received, from either set_path or cnc_getpath.
					throw new NcFunctionWrapperErrorException("Impossible de changer le path", lReponse);
				}
			}
		}

		/// <summary>
		///		Retourne le path actuel du focas
		/// </summary>
		/// <param name="_FocasConnection">
		///		Connexion cnc actuellement active
		/// </param>
		/// <returns>
		///		Path actuel du Focas
		/// </returns>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Une erreur est remonté par le service d'accés Focas
		/// </exception>
		public static Int16 GetPath(UInt16 _FocasConnection)
		{
			short lPathNumber;

			// The second out value from cnc_getpath is discarded; only the current path number is
			// returned.
			short lRetour = FocasWrapper.cnc_getpath(_FocasConnection, out lPathNumber, out // Pas utilisé
						short noPath);
			if (lRetour == FocasWrapper.EW_OK)
			{
				return lPathNumber;
			}
			else
			{
				// Any status other than EW_OK is raised with the function name cnc_getpath.
				throw new NcFunctionWrapperErrorException("cnc_getpath", lRetour);
			}
		}

		/// <summary>
		///		Création d'une informations sur Variable Cnc
		/// </summary>
		/// <param name="_CncVariableName">
		///		Nom de la variable utilisée par les untilitaires de maintenances
		/// </param>
		/// <param name="_Path">   
		///		Path utilisé pour le chemin
		/// </param>
		/// <param name="_Axis">   
		///		Axes utilisé pour l'axe
		/// </param>
		/// <param name="_AccesType">
		///		Type d'accés à la valeur
		/// </param>
		/// <returns>
		///		Variable trouvée ou créée à partir de la variable de base
		/// </returns>
		public static CncVariable CncVariableCreation(string _CncVariableName, Int32 _Path, Int32 _Axis, EnumCncArrayValueAccesType _AccesType)
		{
			// Builds the derived key. For example, name "X", axis 0 and path 2 give "X[1][2"
			// exactly as concatenated: the axis is shown 1-based and no closing bracket follows
			// the path.
			string lVariableKey = _CncVariableName + "[" + (_Axis + 1) + "][" + _Path;
			// A variable derived earlier with the same name, path and axis is returned directly
			// from the mapping, so each combination is built only once in the cases below that add
			// it.
			CncVariable lCncVariable = CncVariableMapping.FirstOrDefault(Var => Var.VariableName == lVariableKey);

			if (lCncVariable == null)
			{
				// Otherwise the base variable registered under the plain name is used as the
				// template.
				lCncVariable = CncVariableMapping.FirstOrDefault(Var => Var.VariableName == _CncVariableName);
				if (lCncVariable != null)
				{
					CncData lCncDataInformation = lCncVariable.DataInformation;
					// A new CncVariable receives copies of the base fields, so the base entry in
					// the mapping is never altered. The switch below then adjusts the address,
					// axis or path for the requested index.
					CncVariable lNewVariable = new CncVariable();
					lNewVariable.VariableName = lVariableKey;
					lNewVariable.DataInformation.AccesType = lCncDataInformation.AccesType;
					lNewVariable.DataInformation.PmcArea = lCncDataInformation.PmcArea;
					lNewVariable.DataInformation.MaskBit = lCncDataInformation.MaskBit;
					lNewVariable.DataInformation.Axes = lCncDataInformation.Axes;
					lNewVariable.DataInformation.Type = lCncDataInformation.Type;
					lNewVariable.DataInformation.ADR = lCncDataInformation.ADR;
					lNewVariable.DataInformation.Offset = lCncDataInformation.Offset;
					lNewVariable.DataInformation.AxisIndex = lCncDataInformation.AxisIndex;
					lNewVariable.DataInformation.Length = lCncDataInformation.Length;
					lNewVariable.DataInformation.DecimalType = lCncDataInformation.DecimalType;
					lNewVariable.DataInformation.Path = lCncDataInformation.Path;
					lNewVariable.DataInformation.PmcUnit = lCncDataInformation.PmcUnit;
					lNewVariable.DataInformation.Read4Bytes = lCncDataInformation.Read4Bytes;
					lNewVariable.DataInformation.Unit = lCncDataInformation.Unit;
					// The access type decides how _Path and _Axis move the base entry. In every
					// case below that calls Add, the result is stored under lVariableKey so later
					// calls find it first.
					switch (_AccesType)
					{
						case EnumCncArrayValueAccesType.ReadByte_ExtAdrPath:
							// Each path is a block 64 bytes further on. For example, base ADR 100
							// and path 3 give 100 + 2*64 = 228.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_ExtAdrPath_ExtAdrAxis:
							// Adds 64 per path and 6 per axis. For example, ADR 100, path 2, axis
							// 3 give 100 + 64 + 18 = 182.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64) + (_Axis * 6));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							lNewVariable.DataInformation.Axes = (SByte)_Axis;
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPath_ExtAdrAxisSByte:
							// Moves one address per path. For example, ADR 100 and path 4 give
							// 103, and Axes and Path are taken from the arguments.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + (_Path - 1));
							lNewVariable.DataInformation.Axes = (SByte)_Axis;
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPath_ExtAdrAxis:
							// Paths 1 to 8 use the base address with Axes = path - 1; higher paths
							// use the next address with Axes = path - 9. For example, path 3 gives
							// ADR with Axes 2, and path 10 gives ADR + 1 with Axes 1.
							if (_Path > 8)
							{
								lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + 1);
								lNewVariable.DataInformation.Axes = (SByte)(_Path - 9);
							}
							else
							{
								lNewVariable.DataInformation.ADR = lCncDataInformation.ADR;
								lNewVariable.DataInformation.Axes = (SByte)(_Path - 1);
							}
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPath_ExtAdrAxisByte:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							// Stores Axes as the 1-based axis number: axis 0 becomes 1.
							lNewVariable.DataInformation.Axes = (SByte)(_Axis + 1);
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_IntAdrAxisInt16:
							// Uses 16 bytes per path and 2 per axis. For example, ADR 100, path 2,
							// axis 3 give 100 + 16 + 6 = 122. Axes keeps the base value.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 16) + (_Axis * 2));
							lNewVariable.DataInformation.Axes = lCncDataInformation.Axes;
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathByte_ExtAdrAxisInt16:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathInt_ExtAdrAxisSbyte:
							// Adds 64 per path plus one per axis. For example, ADR 100, path 2,
							// axis 5 give 169.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64) + _Axis);
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathInt_ExtAdrAxisInt:
							// Adds 64 per path plus 4 per axis. For example, ADR 100, path 1, axis
							// 2 give 108.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64) + (_Axis * 4));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathByte_ExtAdrAxis:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64) + (_Axis * 6));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPath:
							// Adds 64 per path plus 8 per axis. For example, ADR 100, path 2, axis
							// 1 give 100 + 64 + 8 = 172.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64) + (_Axis * 8));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathByte:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathBit:
							// The address moves by the 1-based axis number and does not depend on
							// the path. For example, ADR 100 and axis 2 give 103, while Path is
							// set to _Path.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + (_Axis + 1));
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByte_IntAdrPathBit_ExtAdrAxis:
							// The address is unchanged. The path and the 1-based axis index (axis
							// 0 becomes AxisIndex 1) carry the selection.
							lNewVariable.DataInformation.Path = (Int16)_Path;
							lNewVariable.DataInformation.AxisIndex = (Int16)(_Axis + 1);
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadByteInPath:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadWordInPath:
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + ((_Path - 1) * 64));
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadDWordInPath:
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadDWordInPathAndAxis:
							// Moves the axis value by 8 per axis. For example, base Axes 2 and
							// axis 1 give 10, narrowed to SByte.
							lNewVariable.DataInformation.Axes = (SByte)(lCncDataInformation.Axes + 8 * _Axis);
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadDWordWithAdrPathInPathAndAxis:
							// Same step as the case above, but downward. For example, base Axes 20
							// and axis 1 give 12.
							lNewVariable.DataInformation.Axes = (SByte)(lCncDataInformation.Axes - 8 * _Axis);
							lNewVariable.DataInformation.Path = (Int16)_Path;
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadWordCAxis:
							// Adds 4 per axis and ignores the path. For example, ADR 100 and axis
							// 3 give 112.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + _Axis * 4);
							CncVariableMapping.Add(lNewVariable);
							break;
						case EnumCncArrayValueAccesType.ReadWordCAxisByteArray:
							// Two paths share one address. For example, path 4 gives ADR + 3/2 =
							// ADR + 1, and Axes moves by (3 % 2) * 4 + axis, that is base + 5 for
							// axis 1.
							lNewVariable.DataInformation.ADR = (UInt16)(lCncDataInformation.ADR + (_Path - 1) / 2);
							lNewVariable.DataInformation.Axes = (SByte)(lCncDataInformation.Axes + ((_Path - 1) % 2 * 4 + _Axis));
							CncVariableMapping.Add(lNewVariable);
							break;
						default:
							// An access type not listed throws before anything is added to the
							// mapping.
							throw new NotSupportedException();
					}
					return lNewVariable;
				}
				// Neither the derived key nor the base name exists in the mapping.
				throw new InvalidCncVariableNameException(_CncVariableName);
			}
			return lCncVariable;
		}

		/// <summary>
		///		Retourne une valeur unique
		/// </summary>
		/// <typeparam name="T">
		///		Type de valeur en retour
		/// </typeparam>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion au Focas
		/// </param>
		/// <param name="_CncData">
		///		Information sur le CNC
		/// </param>
		/// <returns>
		///		Valeur numérique trouvée dans le Focas
		/// </returns>
		/// <exception cref="NotSupportedException">
		///		Enum non implémenté
		/// </exception>
		public static T GetSingleCncDataValue<T>(UInt16 _FocasConnectionHandle, CncData _CncData) where T : IConvertible
		{
			// SetPmcUnit and SetPath act on the calling thread's cached connection, not on the
			// handle passed in. The handle is therefore expected to come from
			// GetFocasConnectionHandle on the same thread.
			SetPmcUnit(_CncData.PmcUnit);
			SetPath(_CncData.Path);

			// Dispatches on the data type and then on the access type. Only the first element of
			// the array that was read is converted to T.
			if (_CncData.Type == EnumPmcDataType.Bool)
			{
				bool[] lBoolData;

				// Any access type other than PmcData or Parameter is read as a diagnostic.
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lBoolData = FocasDataReader.ReadPmcBits(_FocasConnectionHandle, _CncData);
				}
				else if(_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lBoolData = FocasDataReader.ReadParameterBits(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lBoolData = FocasDataReader.ReadDiagnosticBits(_FocasConnectionHandle, _CncData);
				}
				return (T)Convert.ChangeType(lBoolData[0], typeof(T));
			}
			else if (_CncData.Type == EnumPmcDataType.Byte)
			{
				byte[] lByte;

				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lByte = FocasDataReader.ReadPmcBytes(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					// When sbyte is requested, the signed reader is used so that negative values
					// arrive intact. Converting the unsigned byte read would give 0–255 or
					// overflow.
					if (typeof(T) == typeof(sbyte))
					{
						return (T)Convert.ChangeType(FocasDataReader.ReadParameterSBytes(_FocasConnectionHandle, _CncData)[0], typeof(T));
					}
					lByte = FocasDataReader.ReadParameterBytes(_FocasConnectionHandle, _CncData);
				}
				else
				{
					if (typeof(T) == typeof(sbyte))
					{
						return (T)Convert.ChangeType(FocasDataReader.ReadDiagnosticSBytes(_FocasConnectionHandle, _CncData)[0], typeof(T));
					}
					lByte = FocasDataReader.ReadDiagnosticBytes(_FocasConnectionHandle, _CncData);
				}
				return (T)Convert.ChangeType(lByte[0], typeof(T));
			}
			else if (_CncData.Type == EnumPmcDataType.Word)
			{
				short[] lShortData;
				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lShortData = FocasDataReader.ReadPmcWords(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lShortData = FocasDataReader.ReadParameterWords(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lShortData = FocasDataReader.ReadDiagnosticWords(_FocasConnectionHandle, _CncData);
				}

				return (T)Convert.ChangeType(lShortData[0], typeof(T));
			}
			else if (_CncData.Type == EnumPmcDataType.Long)
			{
				int[] lIntData;
				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lIntData = FocasDataReader.ReadPmcDWords(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lIntData = FocasDataReader.ReadParameterDWords(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lIntData = FocasDataReader.ReadDiagnosticDWords(_FocasConnectionHandle, _CncData);
				}
				// With Read4Bytes, the 32-bit value is reinterpreted as unsigned before
				// conversion. For example, -1 becomes 4294967295.
				if (_CncData.Read4Bytes)
				{
					return (T)Convert.ChangeType((uint)lIntData[0], typeof(T));
				}
				return (T)Convert.ChangeType(lIntData[0], typeof(T));
			}
			else if (_CncData.Type == EnumPmcDataType.Real)
			{
				double[] lDoubleData;
				// Real values come from macros, P-code macros, parameters or diagnostics. Every
				// other access type falls back to work offsets.
				if (_CncData.AccesType == EnumCncDataType.CustomMacro)
				{
					lDoubleData = FocasDataReader.ReadMacroValues(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Pcode)
				{
					lDoubleData = FocasDataReader.ReadPcodeMacroValues(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lDoubleData = FocasDataReader.ReadParameterReals(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Diagnostic)
				{
					lDoubleData = FocasDataReader.ReadDiagnosticReals(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lDoubleData = FocasDataReader.ReadWorkOffsetValues(_FocasConnectionHandle, _CncData);
				}
				return (T)Convert.ChangeType(lDoubleData[0], typeof(T));

			}
			else
			{
				// Types other than Bool, Byte, Word, Long and Real are rejected.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		///		Retour une valeur bindaire multiple
		/// </summary>
		/// <typeparam name="T">
		///		Type de valeur en retour
		/// </typeparam>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_CncData">
		///		Information de structure Focas
		/// </param>
		/// <returns>
		///		Valeur(s) numérique(s) trouvée(s) dans le Focas
		/// </returns>
		/// <exception cref="NotSupportedException">
		///		Enum non implémenté
		/// </exception>
		public static T[] GetMultipleCncDataValue<T>(UInt16 _FocasConnectionHandle, CncData _CncData) where T : IConvertible
		{
			// Same preparation as the single read: the unit and path are switched on the calling
			// thread's connection first.
			SetPmcUnit(_CncData.PmcUnit);
			SetPath(_CncData.Path);

			if (_CncData.Type == EnumPmcDataType.Bool)
			{
				bool[] lBoolData;
				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lBoolData = FocasDataReader.ReadPmcBits(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lBoolData = FocasDataReader.ReadParameterBits(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lBoolData = FocasDataReader.ReadDiagnosticBits(_FocasConnectionHandle, _CncData);
				}
				// Arrays do not implement IConvertible, so Convert.ChangeType returns the array
				// unchanged only when T[] is exactly the array type read. Here that means T must
				// be bool. Any other T throws InvalidCastException, and the same rule holds for
				// each branch below.
				return (T[])Convert.ChangeType(lBoolData, typeof(T[]));
			}
			else if (_CncData.Type == EnumPmcDataType.Byte)
			{
				byte[] lByte;
				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lByte = FocasDataReader.ReadPmcBytes(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lByte = FocasDataReader.ReadParameterBytes(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lByte = FocasDataReader.ReadDiagnosticBytes(_FocasConnectionHandle, _CncData);
				}
				return (T[])Convert.ChangeType(lByte, typeof(T[]));
			}
			else if (_CncData.Type == EnumPmcDataType.Word)
			{
				short[] lShortData;

				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lShortData = FocasDataReader.ReadPmcWords(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lShortData = FocasDataReader.ReadParameterWords(_FocasConnectionHandle, _CncData);
				}
				else
				{
					lShortData = FocasDataReader.ReadDiagnosticWords(_FocasConnectionHandle, _CncData);
				}
				return (T[])Convert.ChangeType(lShortData, typeof(T[]));
			}
			else if (_CncData.Type == EnumPmcDataType.Long)
			{
				int[] lIntData;

				if (_CncData.AccesType == EnumCncDataType.PmcData)
				{
					lIntData = FocasDataReader.ReadPmcDWords(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lIntData = FocasDataReader.ReadParameterDWords(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Diagnostic)
				{
					lIntData = FocasDataReader.ReadDiagnosticDWords(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.ToolLife)
				{
					// Tool life and modal reads do not take the CncData. Length is passed as the
					// count for tool life.
					lIntData = FocasDataReader.ReadToolLifeValues(_FocasConnectionHandle, (short)_CncData.Length);
				}
				else
				{
					// Any access type not matched above reads modal values.
					lIntData = FocasDataReader.ReadModalValues(_FocasConnectionHandle);
				}
				return (T[])Convert.ChangeType(lIntData, typeof(T[]));
			}
			else if (_CncData.Type == EnumPmcDataType.Real)
			{
				double[] lDoubleData;
				if (_CncData.AccesType == EnumCncDataType.CustomMacro)
				{
					lDoubleData = FocasDataReader.ReadMacroValues(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Pcode)
				{
					lDoubleData = FocasDataReader.ReadPcodeMacroValues(_FocasConnectionHandle, _CncData);

				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					lDoubleData = FocasDataReader.ReadParameterReals(_FocasConnectionHandle, _CncData);
				}
				else if (_CncData.AccesType == EnumCncDataType.ToolOffset)
				{
					// Tool offsets use Length, narrowed to short, as the number of values.
					lDoubleData = FocasDataReader.ReadToolOffsetValues(_FocasConnectionHandle, (short)_CncData.Length);
				}
				else if (_CncData.AccesType == EnumCncDataType.WorkOffset)
				{
					lDoubleData = FocasDataReader.ReadWorkOffsetValues(_FocasConnectionHandle, _CncData);
				}
				else
				{
					// Other access types are read as integers and scaled by 10^DecimalType. For
					// example, 12345 with DecimalType 3 gives 12.345. The reader must return at
					// least Length values.
					int[] lIntData = FocasDataReader.ReadIntegerValues(_FocasConnectionHandle, _CncData.AccesType);
					lDoubleData = new double[_CncData.Length];
					for (int i = 0; i < _CncData.Length; i++)
					{
						lDoubleData[i] = lIntData[i] / Math.Pow(10, _CncData.DecimalType);
					}
				}
				return (T[])Convert.ChangeType(lDoubleData, typeof(T[]));
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		///		Assigne une valeur unique à une variable de l'API Focas
		/// </summary>
		/// <typeparam name="T">
		///		Type de variable à passer à l'API Focas
		/// </typeparam>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_CncData">
		///		Information de la variable à traiter
		/// </param>
		/// <param name="_Value">
		///		Valeur à assigner à la variable Focas
		/// </param>
		/// <returns>
		///		Le status en retour de la méthode
		/// </returns>
		/// <exception cref="NotSupportedException">
		///		Enum non implémenté
		/// </exception>
		public static Int16 SetSingleCncDataValue<T>(UInt16 _FocasConnectionHandle, CncData _CncData, T _Value) where T : IConvertible
		{
			SetPmcUnit(_CncData.PmcUnit);
			SetPath(_CncData.Path);

			if (_CncData.Type == EnumPmcDataType.Bool)
			{
				// A single value is wrapped in a one-element array because the writers take
				// arrays.
				bool[] lBoolData = new bool[1];
				lBoolData[0] = (Boolean)Convert.ChangeType(_Value,typeof(Boolean));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcBits(_FocasConnectionHandle, _CncData, lBoolData);
				}
				else
				{
					// Every non-PMC bool, diagnostics included, goes to the parameter bit writer.
					return FocasDataWriter.WriteParameterBits(_FocasConnectionHandle, _CncData, lBoolData);
				}
			}
			else if (_CncData.Type == EnumPmcDataType.Byte)
			{
				byte[] lByte = new byte[1];
				// Convert.ChangeType to byte throws OverflowException for values outside 0–255.
				lByte[0] = (byte)Convert.ChangeType(_Value, typeof(byte));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcBytes(_FocasConnectionHandle, _CncData, lByte);
				}
				else if (typeof(T) == typeof(sbyte))
				{
					sbyte[] lSbyte = new sbyte[1];
					lSbyte[0] = (sbyte)Convert.ChangeType(_Value, typeof(sbyte));
					return FocasDataWriter.WriteParameterSBytes(_FocasConnectionHandle, _CncData, lSbyte);
				}
				else
				{
					return FocasDataWriter.WriteParameterBytes(_FocasConnectionHandle, _CncData, lByte);
				}
			}
			else if (_CncData.Type == EnumPmcDataType.Word)
			{
				short[] lShortData = new short[1];
				// Values outside the Int16 range, such as 40000, make Convert.ChangeType throw
				// OverflowException.
				lShortData[0] = (short)Convert.ChangeType(_Value, typeof(Int16));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcWords(_FocasConnectionHandle, _CncData, lShortData);
				}
				// Every non-PMC word is written as a parameter.
				return FocasDataWriter.WriteParameterWords(_FocasConnectionHandle, _CncData, lShortData);
			}
			else if (_CncData.Type == EnumPmcDataType.Long)
			{
				int[] lIntData = new int[1];
				lIntData[0] = (int)Convert.ChangeType(_Value, typeof(int));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcDWords(_FocasConnectionHandle, _CncData, lIntData);
				}
				return FocasDataWriter.WriteParameterDWords(_FocasConnectionHandle, _CncData, lIntData);
			}
			else if (_CncData.Type == EnumPmcDataType.Real)
			{
				double[] lDoubleData = new double[1];
				// The value must be convertible to double, or Convert.ChangeType throws.
				lDoubleData[0] = (double)Convert.ChangeType(_Value, typeof(double));
				if (_CncData.AccesType == EnumCncDataType.CustomMacro)
				{
					return FocasDataWriter.WriteMacroValues(_FocasConnectionHandle, _CncData, lDoubleData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Pcode)
				{
					return FocasDataWriter.WritePcodeMacroValues(_FocasConnectionHandle, _CncData, lDoubleData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Parameter)
				{
					return FocasDataWriter.WriteParameterReals(_FocasConnectionHandle, _CncData, lDoubleData);
				}
				// Any Real access type other than macro, P-code or parameter is written as work
				// offset values.
				return FocasDataWriter.WriteWorkOffsetValues(_FocasConnectionHandle, _CncData, lDoubleData);
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		///		Assigne une valeur multiple à une variable de l'API Focas
		/// </summary>
		/// <typeparam name="T">
		///		Type de variable à passer à l'API Focas
		/// </typeparam>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_CncData">
		///		Information de la variable à traiter
		/// </param>
		/// <param name="_Value">
		///		Valeur à assigner à la variable Focas
		/// </param>
		/// <returns>
		///		Le status en retour de la méthode
		/// </returns>
		/// <exception cref="System.NotSupportedException">
		///		Remonte quand l'Enum en paramètre n'est pas valide.
		///	</exception>
		public static Int16 SetMultipleCncDataValue<T>(UInt16 _FocasConnectionHandle, CncData _CncData, T[] _Value) where T : IConvertible
		{
			SetPmcUnit(_CncData.PmcUnit);
			SetPath(_CncData.Path);

			if (_CncData.Type == EnumPmcDataType.Bool)
			{
				// _Value must already be a bool[]. Convert.ChangeType passes arrays through only
				// when their type matches exactly, and each branch below depends on the same rule.
				bool[] lBoolData = (bool[])Convert.ChangeType(_Value, typeof(bool[]));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcBits(_FocasConnectionHandle, _CncData, lBoolData);
				}
				else
				{
					return FocasDataWriter.WriteParameterBits(_FocasConnectionHandle, _CncData, lBoolData);
				}
			}
			else if (_CncData.Type == EnumPmcDataType.Byte)
			{
				byte[] lByte = (byte[])Convert.ChangeType(_Value, typeof(byte[]));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcBytes(_FocasConnectionHandle, _CncData, lByte);
				}
				else
				{
					return FocasDataWriter.WriteParameterBytes(_FocasConnectionHandle, _CncData, lByte);
				}
			}
			else if (_CncData.Type == EnumPmcDataType.Word)
			{
				short[] lShortData = (short[])Convert.ChangeType(_Value, typeof(short[]));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcWords(_FocasConnectionHandle, _CncData, lShortData);
				}
				return FocasDataWriter.WriteParameterWords(_FocasConnectionHandle, _CncData, lShortData);
			}
			else if (_CncData.Type == EnumPmcDataType.Long)
			{
				int[] lIntData = (int[])Convert.ChangeType(_Value, typeof(int[]));
				if(_CncData.AccesType == EnumCncDataType.PmcData)
				{
					return FocasDataWriter.WritePmcDWords(_FocasConnectionHandle, _CncData, lIntData);
				}
				return FocasDataWriter.WriteParameterDWords(_FocasConnectionHandle, _CncData, lIntData);
			}
			else if (_CncData.Type == EnumPmcDataType.Real)
			{
				double[] lDoubleData = (double[])Convert.ChangeType(_Value, typeof(double[]));
				if (_CncData.AccesType == EnumCncDataType.CustomMacro)
				{
					return FocasDataWriter.WriteMacroValues(_FocasConnectionHandle, _CncData, lDoubleData);
				}
				else if (_CncData.AccesType == EnumCncDataType.Pcode)
				{
					return FocasDataWriter.WritePcodeMacroValues(_FocasConnectionHandle, _CncData, lDoubleData);
				}
				// Real writes other than macro and P-code, parameters included, go to the work
				// offset writer.
				return FocasDataWriter.WriteWorkOffsetValues(_FocasConnectionHandle, _CncData, lDoubleData);
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		///		Retourne des valeurs sur l'état Focas du cnc
		/// </summary>
		/// <typeparam name="T">
		///		Type de valeur à retourner
		/// </typeparam>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_InfoType">
		///		Type d'information à aller cherche
		/// </param>
		/// <returns>
		///		Information demandé en paramètre
		/// </returns>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Une erreur est remonté par l'API Focas
		/// </exception>
		/// <exception cref="NotSupportedException">
		///		Enum non implémenté
		/// </exception>
		public static T GetCncInformations<T>(UInt16 _FocasConnectionHandle, EnumCncInformations _InfoType)
		{
			// Each information kind makes one Focas call and converts one field of the result to
			// T. Every non-OK status is raised with the function name.
			if (_InfoType == EnumCncInformations.CncId)
			{
				FocasWrapper.ODBSYSS3 lOdbSysS3 = new FocasWrapper.ODBSYSS3();

				short data = 4;
				short type = 0;
				// data and type are passed by reference and may be updated by the call.
				short Retour = FocasWrapper.cnc_sysinfo_s3(_FocasConnectionHandle, 384, ref data, ref type, lOdbSysS3);
				if (Retour == FocasWrapper.EW_OK)
				{
					// Joins series and edition with a dot, then removes every space. For example,
					// "A B" and "01" give "AB.01".
					return (T)Convert.ChangeType((lOdbSysS3.p1.soft_series.GetString() + "." + lOdbSysS3.p1.soft_edition.GetString()).Replace(" ", ""), typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_sysinfo_s3", Retour);
			}
			else if (_InfoType == EnumCncInformations.CncType)
			{
				var lOdbSys = new FocasWrapper.ODBSYS();
				short lRetour2 = FocasWrapper.cnc_sysinfo(_FocasConnectionHandle, lOdbSys);
				if (lRetour2 == FocasWrapper.EW_OK)
				{
					return (T)Convert.ChangeType(lOdbSys.cnc_type.GetString(), typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_sysinfo", lRetour2);
			}
			else if (_InfoType == EnumCncInformations.MachineTyp)
			{
				var lOdbSys = new FocasWrapper.ODBSYS();
				short lRetour = FocasWrapper.cnc_sysinfo(_FocasConnectionHandle, lOdbSys);
				if (lRetour == FocasWrapper.EW_OK)
				{
					return (T)Convert.ChangeType(lOdbSys.mt_type.GetString(), typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_sysinfo", lRetour);
			}
			else if (_InfoType == EnumCncInformations.CncSerieCode)
			{
				var lOdbSys = new FocasWrapper.ODBSYS();
				short lRetour = FocasWrapper.cnc_sysinfo(_FocasConnectionHandle, lOdbSys);
				if (lRetour == FocasWrapper.EW_OK)
				{
					var Version = lOdbSys.version.GetString();
					// The result is the series followed by "." and the version string.
					return (T)Convert.ChangeType(lOdbSys.series.GetString() + "." + Version, typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_sysinfo", lRetour);
			}
			else if (_InfoType == EnumCncInformations.CncPath)
			{
				var lOdbCtrPht = new FocasWrapper.ODBSYSEX();
				short lRetour = FocasWrapper.cnc_sysinfo_ex(_FocasConnectionHandle, lOdbCtrPht);
				if (lRetour == FocasWrapper.EW_OK)
				{
					// The ctrl_path field of the extended system information is converted to T.
					return (T)Convert.ChangeType(lOdbCtrPht.ctrl_path, typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_sysinfo_ex", lRetour);
			}
			else if (_InfoType == EnumCncInformations.CncNumberAxeOfPath1)
			{
				short lDataNum = 3;
				var lExaxis = new FocasWrapper.ODBEXAXISNAME();
				// lDataNum is passed in as 3 and read back after the call. The value returned is
				// the count that cnc_getexaxisname reports.
				short lRetour = FocasWrapper.cnc_getexaxisname(_FocasConnectionHandle, 0, ref lDataNum, lExaxis);
				if (lRetour == FocasWrapper.EW_OK)
				{
					return (T)Convert.ChangeType(lDataNum, typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_getexaxisname", lRetour);
			}
			else if (_InfoType == EnumCncInformations.CncNumberAxeOfPath2)
			{
				short NbAxes;
				var lRetour = FocasWrapper.cnc_getpartpathinf(_FocasConnectionHandle, out NbAxes);
				if (lRetour == FocasWrapper.EW_OK)
				{
					// The axis count reported by cnc_getpartpathinf is converted to T.
					return (T)Convert.ChangeType(NbAxes, typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_getpartpathinf", lRetour);
			}
			else if (_InfoType == EnumCncInformations.CncUseOption)
			{
				FocasWrapper.ODBTLINF2 TLInfo = new FocasWrapper.ODBTLINF2();
				short result = FocasWrapper.cnc_rdtlinfo(_FocasConnectionHandle, TLInfo);
				if (result == FocasWrapper.EW_OK)
				{
					// Returns the use_no field of the tool-life information.
					return (T)Convert.ChangeType(TLInfo.use_no, typeof(T));
				}
				throw new NcFunctionWrapperErrorException("cnc_rdtlinfo", result);
			}
			else if (_InfoType == EnumCncInformations.CncOverflowOption)
			{
				FocasWrapper.ODBTLINF2 TLInfo = new FocasWrapper.ODBTLINF2();
				short result = FocasWrapper.cnc_rdtlinfo(_FocasConnectionHandle, TLInfo);
				if (result == FocasWrapper.EW_OK)
				{
					// Returns the ofs_enable field of the tool-life information.
					return (T)Convert.ChangeType(TLInfo.ofs_enable, typeof(T));
				}
			}
			// Reached for any information kind not handled above.
			throw new NotSupportedException();
		}

		/// <summary>
		///		Retourne la position des axes du cnc en fonction du type de position demandé
		/// </summary>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_PositionType">
		///		Type de position demandé
		/// </param>
		/// <returns>
		///		Tableau La position des axes
		/// </returns>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Une erreur est remonté par l'API Focas
		/// </exception>
		public static int[] GetAxisPositionsValues(UInt16 _FocasConnectionHandle, EnumCncDataType _PositionType)
		{
			FocasWrapperObnotec.ODBAXIS_POSITION lAxisPosition = new FocasWrapperObnotec.ODBAXIS_POSITION();
			short lRetour;

			// Machine positions use pos_LongInfoAll. Absolute and relative positions use
			// pos_All_Modif with the matching position type.
			if (_PositionType == EnumCncDataType.AxisMachinePositions)
			{
				lRetour = FocasWrapperObnotec.pos_LongInfoAll(_FocasConnectionHandle, (short)EnumFocasAxisDataType.midifyPosition, (short)EnumFocasAxisDataType.machinePosition, lAxisPosition);
			}
			else if (_PositionType == EnumCncDataType.AxisAbsolutePositions)
			{
				lRetour = FocasWrapperObnotec.pos_All_Modif(_FocasConnectionHandle, (short)EnumFocasAxisDataType.midifyPosition, (short)EnumFocasAxisDataType.absolutePosition, lAxisPosition);
			}
			else if (_PositionType == EnumCncDataType.AxisRelativePositions)
			{
				lRetour = FocasWrapperObnotec.pos_All_Modif(_FocasConnectionHandle, (short)EnumFocasAxisDataType.midifyPosition, (short)EnumFocasAxisDataType.relatifPosition, lAxisPosition);
			}
			else
			{
				// Any other position type reads distance values through pos_All_Distance.
				lRetour = FocasWrapperObnotec.pos_All_Distance(_FocasConnectionHandle, (short)EnumFocasAxisDataType.midifyPosition, (short)EnumFocasAxisDataType.modifyPosition, lAxisPosition);
			}


			if (lRetour == FocasWrapper.EW_OK)
			{
				// The data array of the position structure is returned directly.
				return lAxisPosition.data;
			}

			// The position type requested is added as a text parameter to the exception.
			NcFunctionWrapperErrorException lError = new NcFunctionWrapperErrorException("cnc_rdaxisname", lRetour);
			lError.AddTextParam(_PositionType.ToString());
			throw lError;
		}


		/// <summary>
		///		Retourne les vitesses actuelles CNC des broches
		/// </summary>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <returns>
		///		Tableau des vitesses des broches
		/// </returns>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Remonte quand l'appel au service Focas à retourné une erreur
		///	</exception>
		public static int[] GetSpindleSpeedsValues(UInt16 _FocasConnectionHandle)
		{
			FocasWrapperObnotec.ODBACT_SPINDLE_SPEED SpindleSpeedActual = new FocasWrapperObnotec.ODBACT_SPINDLE_SPEED();

			short lRetour = FocasWrapperObnotec.pos_SpeedAll(_FocasConnectionHandle, (short)EnumFocasAxisDataType.actualSpindleSpeed, SpindleSpeedActual);


			// WR2RsaxisData is accepted as a success as well as EW_OK, and the speeds read are
			// returned in both cases.
			if (lRetour == FocasWrapper.EW_OK || lRetour == (short)EnumFocasReturnValue.WR2RsaxisData)
			{
				return SpindleSpeedActual.data;
			}
			throw new NcFunctionWrapperErrorException("pos_SpeedAll", lRetour);
		}

		/// <summary>
		///		Retourne résolution Cnc
		/// </summary>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_DataType">
		///		Type d'information demandé
		/// </param>
		/// <returns>
		///		Résolution retournée
		/// </returns>
		public static Int16 GetCncResolution(UInt16 _FocasConnectionHandle, EnumCncInformations _DataType)
		{
			short[] itNo = new short[1];
			short[] dataValues = new short[1];
			Int16 lRetour;

			// récupére la résolution
			short lNumber;
			// The data type is passed as cnc_getfigure's type argument. On success the first itNo
			// entry is returned as the resolution.
			lRetour = FocasWrapper.cnc_getfigure(_FocasConnectionHandle, (short)_DataType, out lNumber, itNo, dataValues);

			if (lRetour == FocasWrapper.EW_OK)
			{
				return itNo[0];
			}
			return lRetour;
		}

		/// <summary>
		///		Date et heure Cnc
		/// </summary>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <returns>
		///		DateTime Cnc
		/// </returns>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Remonte quand l'appel au service Focas à retourné une erreur
		///	</exception>
		public static DateTime GetCncDateTime(UInt16 _FocasConnectionHandle)
		{
			var lOdbtimerDate = new FocasWrapper.IODBTIMER();
			// Type 0 reads the date and type 1 reads the time, in two separate calls.
			lOdbtimerDate.type = 0;
			if (FocasWrapper.cnc_rdtimer(_FocasConnectionHandle, lOdbtimerDate) == FocasWrapper.EW_OK)
			{
				var lOdbtimerTime = new FocasWrapper.IODBTIMER();
				lOdbtimerTime.type = 1;
				if (FocasWrapper.cnc_rdtimer(_FocasConnectionHandle, lOdbtimerTime) == FocasWrapper.EW_OK)
				{
					// The DateTime constructor throws ArgumentOutOfRangeException if the CNC
					// returns fields outside the calendar or clock ranges.
					return new DateTime(lOdbtimerDate.date.year, lOdbtimerDate.date.month, lOdbtimerDate.date.date,
									lOdbtimerTime.time.hour, lOdbtimerTime.time.minute, lOdbtimerTime.time.second);
				}
			}
			// Either read failing leads here. The exception carries the fixed code 4 rather than
			// the Focas status.
			throw new NcFunctionWrapperErrorException("cnc_rdtimer", 4);

		}

		/// <summary>
		///		Date et heure Cnc
		/// </summary>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <param name="_DateTime">
		///		Date et heures
		/// </param>
		/// <exception cref="NcFunctionWrapperErrorException">
		///		Remonte quand l'appel au service Focas à retourné une erreur
		///	</exception>
		public static void SetCncDateTime(UInt16 _FocasConnectionHandle, DateTime _DateTime)
		{
			var lOdbTimer = new FocasWrapper.IODBTIMER();
			// The same structure is used for both writes: type 0 with the date fields first, then
			// type 1 with the time fields.
			lOdbTimer.date.year = (Int16)_DateTime.Year;
			lOdbTimer.date.month = (Int16)_DateTime.Month;
			lOdbTimer.date.date = (Int16)_DateTime.Day;
			lOdbTimer.type = 0;
			if (FocasWrapper.cnc_wrtimer(_FocasConnectionHandle, lOdbTimer) == FocasWrapper.EW_OK)
			{
				// The time is written only after the date write succeeded. If this second write
				// fails, the new date stays on the CNC.
				lOdbTimer.time.hour = (Int16)_DateTime.Hour;
				lOdbTimer.time.minute = (Int16)_DateTime.Minute;
				lOdbTimer.time.second = (Int16)_DateTime.Second;
				lOdbTimer.type = 1;
				if (FocasWrapper.cnc_wrtimer(_FocasConnectionHandle, lOdbTimer) == FocasWrapper.EW_OK)
				{
					return;
				}
			}
			// Either write failing leads here, with the fixed code 5.
			throw new NcFunctionWrapperErrorException("cnc_wrtimer", 5);
		}

		/// <summary>
		///		Identifiant de la Cnc
		/// </summary>
		/// <param name="_FocasConnectionHandle">
		///		Numéro de connexion Focas
		/// </param>
		/// <returns>
		///		Identifiant de la Cnc
		/// </returns>
		public static UInt32 GetCncIdentifier(UInt16 _FocasConnectionHandle)
		{
			UInt32 lCncIndex = 0;

			// Lecture de l'identifiant CNC
			FocasWrapperObnotec.ODBPCNC_ID lPcncId = new FocasWrapperObnotec.ODBPCNC_ID();

			// Chips CPU

			var lRetour = FocasWrapperObnotec.cnc_rdgnrlparam(_FocasConnectionHandle, lPcncId);
			// When cncIdNumber3 is 0, the identifier is searched for through cnc_rdparam.
			// Otherwise the low 16 bits of cncIdNumber2 are used.
			if (lPcncId.cncIdNumber3 == 0)
			{
				Int16 lOffSet = 0;
				Int16 lCount = 4;
				var lChipHardBuffer = new FocasWrapper.ODBSYSH();
				short lReturn;
				do
				{
					// Each pass reads at the current offset and then advances it by 8. The loop
					// ends on the first non-OK status.
					lReturn = FocasWrapper.cnc_rdparam(_FocasConnectionHandle, lOffSet, ref lCount, lChipHardBuffer);

					lOffSet += 8;

					// An entry counts only when lCount is positive and hard_id equals 13100. A
					// later match overwrites an earlier one.
					if ((lCount > 0) && (lChipHardBuffer.data1.hard_id == 13100))
					{
						lCncIndex = lChipHardBuffer.data1.id1 & 0xFFFF;
					}

					// Bounds the scan: reads happen at offsets 0, 8, …, 120, which is at most 16
					// calls.
					if (lOffSet > 4 * 30)
					{
						break;
					}

				} while (lReturn == FocasWrapper.EW_OK);
			}
			else
			{
				// Keeps only the low 16 bits. For example, 0x12345678 becomes 0x5678.
				lCncIndex = lPcncId.cncIdNumber2 & 0xFFFF;
			}
			// Returns 0 when the parameter scan finds no matching entry.
			return lCncIndex;
		}
		#endregion
	}
}

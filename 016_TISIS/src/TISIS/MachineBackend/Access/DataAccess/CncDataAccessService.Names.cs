using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using TISIS.MachineBackend.Access.Data;

namespace TISIS.MachineBackend.Access.DataAccess
{
	public static partial class CncDataAccessService
	{
		/// <summary>
		///		Handle de connexion du thread courant, utilisé pour les lectures et écritures des données.
		/// </summary>
		public static ushort GetLastReadLabel()
		{
			return GetFocasConnectionHandle();
		}
	}

	/// <summary>
	///		Handle de connexion au CNC du thread courant.
	/// </summary>
	public static class FanucData
	{
		public static ushort FocasConnectionHandle => CncDataAccessService.GetFocasConnectionHandle();
	}

	/// <summary>
	///		Répertoire des variables CNC et PMC, lu dans CncVariableMapping.xml à côté de l'assembly.
	/// </summary>
	public static class CncVariableMappingFactory
	{
		public static List<CncVariable> CreateMapping()
		{
			string lPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "CncVariableMapping.xml");
			if (!File.Exists(lPath))
			{
				return new List<CncVariable>();
			}
			XmlSerializer lSerializer = new XmlSerializer(typeof(List<CncVariable>));
			using (StreamReader lReader = new StreamReader(lPath))
			{
				return (List<CncVariable>)lSerializer.Deserialize(lReader);
			}
		}
	}

	/// <summary>
	///		Configuration des machineries PMC, lue dans PmcMachineryConfiguration.xml à côté de l'assembly.
	/// </summary>
	public class PmcMachineryConfiguration
	{
		public static PmcMachineryConfiguration Load()
		{
			string lPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PmcMachineryConfiguration.xml");
			if (!File.Exists(lPath))
			{
				return new PmcMachineryConfiguration();
			}
			XmlSerializer lSerializer = new XmlSerializer(typeof(PmcMachineryConfiguration));
			using (StreamReader lReader = new StreamReader(lPath))
			{
				return (PmcMachineryConfiguration)lSerializer.Deserialize(lReader);
			}
		}
	}

	/// <summary>
	///		Machineries PMC connues du service.
	/// </summary>
	public static class PmcMachineryService
	{
		public static PmcMachineryConfiguration Configuration { get; private set; } = new PmcMachineryConfiguration();

		public static void Initialize(PmcMachineryConfiguration _Configuration)
		{
			Configuration = _Configuration ?? new PmcMachineryConfiguration();
		}
	}
}

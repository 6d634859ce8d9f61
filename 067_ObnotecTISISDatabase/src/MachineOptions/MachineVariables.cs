/*
 * Keeps a machine's numbered variables as a list serialized under a Variables element. The
 * parameterless constructor leaves an empty list for XmlSerializer to fill. The subtype
 * constructor fetches a machine through ServiceMachineListDiscovery and turns its variable
 * dictionary into one MachineVariable per entry through GetVariables.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using TISIS.MachineBackend.N930_R2A._1P_1.MachineVariablesDatabase;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	public class MachineVariables : INotifyPropertyChanged
	{
		private List<MachineVariable> m_MachineVariables;

		[XmlArray("Variables")]
		public List<MachineVariable> Variables
		{
			get
			{
				return m_MachineVariables;
			}
			set
			{
				m_MachineVariables = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public MachineVariables()
		{
			Variables = new List<MachineVariable>();
		}

		public MachineVariables(EnumMachineType _MachineSubtype)
		{
			IMachine iMachine = ServiceMachineListDiscovery.Get(_MachineSubtype);
			// The entries hold plain key and value copies, so later changes to the machine's own
			// variables are not reflected in this list.
			Variables = GetVariables(new Dictionary<int, double>(iMachine.MachineVariables));
		}

		/// <summary>
		/// Builds one entry per pair, in the dictionary's enumeration order; an empty dictionary
		/// gives an empty list.
		/// </summary>
		private List<MachineVariable> GetVariables(Dictionary<int, double> _Dictionnary)
		{
			List<MachineVariable> list = new List<MachineVariable>();
			foreach (KeyValuePair<int, double> item in _Dictionnary)
			{
				list.Add(new MachineVariable(item.Key, item.Value));
			}
			return list;
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		public void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
			foreach (MachineVariable item in Variables)
			{
			}
		}
	}
}

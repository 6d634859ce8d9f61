using System;
using TISIS.MachineBackend.Access.Data.Enum;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc
{
    /// <summary>
    ///     Accès utilisés par PmcDataAccess pour remplir une plage d'adresses PMC.
    /// </summary>
    public partial class PmcAddressRangeInfo
    {
        /// <summary>
        ///     Plage d'entrées/sorties (lisible et écrivable).
        /// </summary>
        public bool InputOutput { get; set; }

        public void SetStartAddress(int _Address) => this.FirstNumber = _Address;
        public void SetEndAddress(int _Address) => this.LastNumber = _Address;
        public void SetInputOutputProperty(bool _InputOutput) => this.InputOutput = _InputOutput;
    }

    /// <summary>
    ///     Accès utilisés par PmcDataAccess pour lire et écrire un groupe de la table de données PMC.
    /// </summary>
    public partial class PmcGroupDataTable
    {
        public bool InputOutput { get; set; }

        /// <summary>Paramètre de table du groupe.</summary>
        public byte GetGroup() => this.TableParameter;
        public void SetGroup(byte _Group) => this.TableParameter = _Group;
        /// <summary>Adresse de départ du groupe.</summary>
        public UInt16 GetName() => this.StartAddress;
        public void SetName(UInt16 _Address) => this.StartAddress = _Address;
        public EnumPmcDataTableType GetTableType() => this.DataType;
        /// <summary>Taille d'une valeur en octets.</summary>
        public int GetSize() => this.SizeOctet;
        public UInt16 GetNumberOfValuesToRead() => this.SizeData;
        public void SetNumberOfValuesToRead(UInt16 _Count) => this.SizeData = _Count;
        public void SetInputOutputProperty(bool _InputOutput) => this.InputOutput = _InputOutput;
    }

    /// <summary>
    ///     Création d'un groupe de table de données PMC de type donné.
    /// </summary>
    public static class PmcGroupDataTableLocaliser
    {
        public static PmcGroupDataTable CreatePmcGroupDataTable(EnumPmcDataTableType _DataType)
        {
            return new PmcGroupDataTable(_DataType);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using System.Xml.Serialization;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.Pooling;

namespace TISIS.MachineBackend.Access.Data
{
    /// <summary>
    ///     Période de pooling d'une donnée lue par le service de pooling.
    /// </summary>
    public class PooledDataInformation
    {
        public TimeSpan PoolingInterval { get; set; } = MachineConstants.Refresh100MilliSecond;

        public static implicit operator TimeSpan(PooledDataInformation _Information) => _Information.PoolingInterval;
    }

    /// <summary>
    ///     Donnée seulement écrite : elle n'est pas relue par le pooling.
    /// </summary>
    public class PooledWriteDataInformation : PooledDataInformation
    {
        public PooledWriteDataInformation()
        {
            this.PoolingInterval = Timeout.InfiniteTimeSpan;
        }
    }

    /// <summary>
    ///     Dispatcher de l'application, sur lequel les données poolées notifient leurs changements.
    /// </summary>
    public static class CncSimpleDataBase
    {
        public static Dispatcher CurrentAppDispatcher { get; set; }
    }

    /// <summary>
    ///     Répertoire des variables (CncDataAccessService.CncVariableMapping) et variables de tableau.
    /// </summary>
    public static class CncVariableList
    {
        public static List<CncVariable> VC => DataAccess.CncDataAccessService.CncVariableMapping;

        public static CncVariable GetCncVariable(string _CncVariableName, int _Path, int _Axis, Enum.EnumCncArrayValueAccesType _AccesType)
            => DataAccess.CncDataAccessService.CncVariableCreation(_CncVariableName, _Path, _Axis, _AccesType);
    }

    /// <summary>
    ///     Variables de tableau par path et axe (CncDataAccessService.CncVariableCreation).
    /// </summary>
    public static class MCFXmlNameLookup
    {
        public static CncVariable LookupNodeFromXml(string _CncVariableName, int _Path, int _Axis, Enum.EnumCncArrayValueAccesType _AccesType)
            => DataAccess.CncDataAccessService.CncVariableCreation(_CncVariableName, _Path, _Axis, _AccesType);
    }

    public partial class CncVariable
    {
        [XmlIgnore]
        public string CncItemName { get => this.CncVariableName; set => this.CncVariableName = value; }
        [XmlIgnore]
        public string DataName { get => this.CncVariableName; set => this.CncVariableName = value; }
        [XmlIgnore]
        public Common.Data.CncData DataAccessinfos { get => this.CncVariableData; set => this.CncVariableData = value; }
        /// <summary>Nom de la variable.</summary>
        public string Value => this.CncVariableName;

        public static implicit operator Common.Data.CncData(CncVariable _Variable) => _Variable?.CncVariableData;
    }

    public partial class PooledSingleValueData<T>
    {
        public bool IsEnabled => this.RefreshEnabled;

        /// <summary>Dernière valeur lue.</summary>
        public T Value => this.CachedValue;

        /// <summary>Lit la valeur dans le CNC sans attendre le pooling.</summary>
        public T GetValue()
        {
            this.CachedValue = this.GetCncDataValue();
            this.LastRefreshDateTime = DateTime.Now;
            return this.CachedValue;
        }

        public void SetValue(T _Value) => this.CncDataValue = _Value;
    }

    public partial class PooledSpecialValueData<T>
    {
        public bool IsEnabled => this.RefreshEnabled;
    }

    public partial class PooledMultipleValueData<T>
    {
        public bool IsEnabled => this.RefreshEnabled;
    }
}

namespace TISIS.MachineBackend.Access.Data.Machine
{
    /// <summary>
    ///     Compteurs de tendance de la machine rafraîchis par le pooling.
    /// </summary>
    public interface ITrend
    {
        void RefreshImpulseCounters(bool _Force);
    }

    public abstract partial class MachineBackendBase
    {
        private bool isServiceRunning;
        private readonly ManualResetEvent serviceRunningEvent = new ManualResetEvent(false);

        public TISIS.MachineBackend.Access.Data.Enum.EnumNCState NCState
        {
            get => this.NcState;
            set => this.NcState = value;
        }

        /// <summary>Service machine en marche : le pooling rafraîchit les données.</summary>
        public bool IsServiceRunning
        {
            get => this.isServiceRunning;
            set
            {
                if (this.isServiceRunning != value)
                {
                    this.isServiceRunning = value;
                    if (value) this.serviceRunningEvent.Set(); else this.serviceRunningEvent.Reset();
                    this.OnPropertyChanged(nameof(IsServiceRunning));
                }
            }
        }

        /// <summary>Attend la mise en marche du service, au plus _TimeoutMs millisecondes ou jusqu'au signal d'arrêt.</summary>
        public bool WaitForServiceRunning(int _TimeoutMs, WaitHandle _StopHandle)
        {
            if (_StopHandle == null)
            {
                return this.serviceRunningEvent.WaitOne(_TimeoutMs);
            }
            return WaitHandle.WaitAny(new WaitHandle[] { this.serviceRunningEvent, _StopHandle }, _TimeoutMs) == 0;
        }

        public ITrend Trend { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Managers
{
    /// <summary>
    /// Classe che rappresenta un CncPmcParameter Array.
    ///
    /// Gli array sono numerati sequenzialmente in base ai valori dei parametri definiti nel
    /// XML dei settaggi backend.
    /// </summary>
    public abstract partial class CncPmcParameterManagerBase : CncDataManagerBase
    {
        #region Properties

        /// <summary>
        /// Dictionary dei valori dentro il CNC.
        /// </summary>
        public Dictionary<int, List<CncDictValue>> DictionaryCncDataValues { get; set; }

        /// <summary>
        /// Indirizzo PMC.
        /// </summary>
        public EnumPmcAddressType AddressType { get; protected set; }

        /// <summary>
        /// Indica il tipo
        /// </summary>
        public EnumPmcDataType CurrentValueType { get; set; }

        /// <summary>
        /// Range di indirizzi PMC.
        /// </summary>
        public List<PmcAddressRangeInfo> PmcAddressRangeInfo { get; set; }

        /// <summary>
        /// Indica i tipi consentiti dalla classe manager.
        /// </summary>
        public List<EnumPmcDataType> AllowDataTypes { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Imposta il tipo di indirizzo con cui accedere al PMC.
        /// </summary>
        /// <param name="_AddressType">Indirizzo PMC.</param>
        protected CncPmcParameterManagerBase(EnumPmcAddressType _AddressType)
        {
            DictionaryCncDataValues = new Dictionary<int, List<CncDictValue>>();
            AddressType = _AddressType;
            // Data type, address type and the allowed types are set here. Later code depends on
            // GetDataType(), not on these fields directly.
            CurrentValueType = EnumPmcDataType.Byte;
            CncDataType = EnumCncDataType.PmcData;

            AllowDataTypes = new List<EnumPmcDataType> { EnumPmcDataType.Byte, EnumPmcDataType.Long, EnumPmcDataType.Word };
            AddressType = _AddressType;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Inizializza la classe.
        /// </summary>
        public override void Initialize()
        {
            ushort _PlaceNumber = Place.GetNumberOfCurrentPlace();
            // The ranges depend on the current place and the CNC type, so Initialize must run
            // before any method that reads PmcAddressRangeInfo. CheckParameter has no null guard.
            PmcAddressRangeInfo = GetPmcAddressRangeInfo(_PlaceNumber, GetCNCType());
            Virtual = false;
        }

        /// <summary>
        /// Crea un parametro valido per la PMC.
        /// </summary>
        /// <param name="_ParameterNumber">Indirizzo.</param>
        /// <param name="_ValueType">Tipo di valore.</param>
        /// <returns>Il parametro schedato dalle impostazioni XML.</returns>
        protected CncDataParameterBase CreateParameterData(ushort _ParameterNumber, EnumPmcDataType _ValueType)
        {
            EnumPmcDataType _DataType = _ValueType;

            // ===========================
            // SE GIA' CREATO LO RESTITUISCO
            if (DictionaryCncDataValues.ContainsKey(_ParameterNumber))
            {
                // An address can hold one cached entry per value type. The same address read as
                // Byte and as Short are kept side by side.
                CncDictValue _CncDictValue = DictionaryCncDataValues[_ParameterNumber].FirstOrDefault(c => c.ValueType == _DataType);

                if (_CncDictValue == null)
                {
                    // The address is known but not yet for this type, so a new entry is created
                    // and appended to that address's list.
                    CncDataParameterBase _CncDataParameterBaseWork = CreateDataToParameter(_DataType, _ParameterNumber);
                    DictionaryCncDataValues[_ParameterNumber].Add(new CncDictValue(_DataType, _CncDataParameterBaseWork));

                    return _CncDataParameterBaseWork;
                }

                return _CncDictValue.ParameterValue;
            }

            // ===========================
            // SE NON ESISTE LO CREO
            CncDataParameterBase _CncDataParameterBase = CreateDataToParameter(_DataType, _ParameterNumber);

            // First use of this address, so a new list is started with this entry as its only
            // element.
            DictionaryCncDataValues.Add(_ParameterNumber, new List<CncDictValue>() { new CncDictValue(_DataType, _CncDataParameterBase) });

            return _CncDataParameterBase;
        }

        public override void Dispose()
        {
            base.Dispose();
            // The cache is cleared after the base dispose, so any later reads fetch fresh values.
            DictionaryCncDataValues.Clear();
        }

        /// <summary>
        /// Restituisce il numero di parametri pubblici.
        /// </summary>
        /// <returns>Numero di parametri pubblici.</returns>
        public override int GetNumberElements()
        {
            // ===========================
            // SE NON CI SONO DEFINIZIONI
            if (PmcAddressRangeInfo == null)
                return CNCConstantsData.COUNT_ITEMS_BASED_XML_SETTINGS;

            // ===========================
            // SE CI SONO LE DEFINIZIONI
            return PmcAddressRangeInfo.Sum(r => r.Count);
        }

        /// <summary>
        /// Restituisce il numero totale di indirizzi su tutti i range selezionati.
        /// </summary>
        /// <returns>Numero complessivo di indirizzi.</returns>
        public override int GetNumberElementsOctet()
        {
            // The total is divided by the type width. Example: 20 addresses read as Integer (width
            // 4) give 5 elements. A remainder is dropped.
            int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());

            return GetNumberElements() / _NumberAddressForType;
        }

        /// <summary>
        /// Restituisce tutti i parametri.
        /// </summary>
        /// <param name="_MustBeRefreshed">Se true i valori vengono riletti dal CNC anche se presenti in cache.</param>
        /// <returns>Elenco di parametri pubblici.</returns>
        public override List<CncDataParameterBase> GetAllDatas(bool _MustBeRefreshed = false)
        {
            // ===========================
            // SE NON CI SONO DEFINIZIONI
            if (PmcAddressRangeInfo == null)
                return new List<CncDataParameterBase>();

            if (_MustBeRefreshed == false)
            {
                // Gestione caching. Inserito perchè mi è stato richiesto (in fase di avvio) un attimo di tempo per leggere
                // tutti gli indirizzi se durante l'esecuzione di ParentAxis e ChildAxis non si è ancora schedulato.

                // ===========================
                // SE CI SONO LE DEFINIZIONI
                List<int> _AlreadyAddressesInCache = new List<int>();

                // QUI FIDATI CHE NELL'INTERNO SIAM OK.
                int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());

                // ===========================
                // SCANSIONO I VARI RANGE.
                foreach (PmcAddressRangeInfo _PmcAddressRangeInfo in PmcAddressRangeInfo)
                    _AlreadyAddressesInCache.AddRange(_PmcAddressRangeInfo.GetRangeAddressesDefined(_NumberAddressForType));

                // Returns the cached values only when every defined address already holds an entry
                // of the current data type. One missing address forces a full reread of all
                // ranges, so a partial cache is never returned.
                if (_AlreadyAddressesInCache.All(c => DictionaryCncDataValues.ContainsKey(c) && DictionaryCncDataValues[c].Exists(d => d.ValueType == GetDataType())))
                {
                    // The result follows the order of the ranges and of the addresses inside each
                    // range, which is the same order GetAddressByIndex uses, so list positions
                    // match indexes.
                    return _AlreadyAddressesInCache.SelectMany(c => DictionaryCncDataValues[c])
                                               .Where(c => c.ValueType == GetDataType())
                                               .Select(c => c.ParameterValue).ToList();
                }
            }

            List<CncDataParameterBase> _AllDatas = new List<CncDataParameterBase>();

            // ===========================
            // SCANSIONO I VARI RANGE.
            foreach (PmcAddressRangeInfo _PmcAddressRangeInfo in PmcAddressRangeInfo)
            {
                CncData _CncData = new CncData();

                _CncData.CncType = GetCNCType();
                _CncData.PmcArea = AddressType;

                //Inizializzo..
                _CncData.ParameterNumber = (ushort)_PmcAddressRangeInfo.StartAddress;
                // The count is inclusive of both ends, with VALUE_RANGE as the added term.
                // Example: range 100 to 109 gives a count of 110 − 100 = 10 plus VALUE_RANGE.
                _CncData.NumberOfElements = (ushort)(_PmcAddressRangeInfo.EndAddress - _PmcAddressRangeInfo.StartAddress + CNCConstantsData.VALUE_RANGE);
                _CncData.Type = GetDataType();
                _CncData.IsVirtual = IsVirtual();

                // ===========================
                // INIZIALIZZO IN BASE AL TIPO.
                EnumPmcDataType DataTypeInUse = GetDataType();

                switch (DataTypeInUse)
                {
                    case EnumPmcDataType.Byte:
                    // Bit data is read as whole bytes, so the request type is forced to Byte
                    // before the call.
                    case EnumPmcDataType.Bool:
                        _CncData.Type = EnumPmcDataType.Byte;
                        _AllDatas.AddRange(GetDatas<byte>(_CncData));
                        break;
                    case EnumPmcDataType.Word:
                        // The span is measured in bytes, so it is divided by the short width to
                        // get the number of 16-bit values. Example: 10 bytes / 2 gives 5 shorts.
                        // Any leftover byte is dropped by the integer division.
                        _CncData.NumberOfElements = (ushort)(_CncData.NumberOfElements / CNCConstantsData.SIZE_SHORT);
                        _AllDatas.AddRange(GetDatas<short>(_CncData));
                        break;
                    case EnumPmcDataType.Long:
                        // Same conversion for 32-bit values. Example: 10 bytes / 4 gives 2
                        // integers, and the last two bytes are not read.
                        _CncData.NumberOfElements = (ushort)(_CncData.NumberOfElements / CNCConstantsData.SIZE_INTEGER);
                        _AllDatas.AddRange(GetDatas<int>(_CncData));
                        break;
                }
            }

            return _AllDatas;
        }

        /// <summary>
        /// Restituisce un range di parametri in base all'indirizzo richiesto.
        /// </summary>
        /// <param name="_ParameterNumber">Indirizzo iniziale richiesto.</param>
        /// <param name="_NumberOfElements">Numero di elementi.</param>
        /// <param name="_MustBeRefreshed">Se true i valori vengono riletti dal CNC anche se presenti in cache.</param>
        /// <returns>Parametri richiesti.</returns>
        public override List<CncDataParameterBase> GetRangeDatas(ushort _ParameterNumber, ushort _NumberOfElements, bool _MustBeRefreshed = false)
        {
            if (_MustBeRefreshed == false)
            {
                // Gestione caching. Inserito perchè mi è stato richiesto (in fase di avvio) un attimo di tempo per leggere
                // tutti gli indirizzi se durante l'esecuzione di ParentAxis e ChildAxis non si è ancora schedulato.

                // ===========================
                // VERIFICO SE GIA' IN CACHE
                int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());
                List<int> _AlreadyAddressesInCache = new List<int>();

                // Walks addresses from the start in steps of the type width. Example: start 100, 3
                // elements, Short (width 2) gives 100, 102, 104. The ushort step can wrap past
                // 65535 and loop; an element count of zero makes the upper bound negative, so no
                // address is added and All() on the empty list reports a cache hit with an empty
                // result.
                for (ushort i = _ParameterNumber; i <= _ParameterNumber + ((_NumberOfElements - 1) * _NumberAddressForType); i = (ushort)(i + _NumberAddressForType))
                    _AlreadyAddressesInCache.Add(i);

                if (_AlreadyAddressesInCache.All(c => DictionaryCncDataValues.ContainsKey(c) && DictionaryCncDataValues[c].Exists(d => d.ValueType == GetDataType())))
                {
                    return _AlreadyAddressesInCache.SelectMany(c => DictionaryCncDataValues[c])
                                                .Where(c => c.ValueType == GetDataType())
                                                .Select(c => c.ParameterValue).ToList();
                }
            }

            // ===========================
            // CHIAMO IL COMANDO PER IL SERVIZIO REMOTO.
            CncData _CncData = new CncData();

            _CncData.ParameterNumber = _ParameterNumber;
            _CncData.NumberOfElements = _NumberOfElements;
            _CncData.Type = GetDataType();
            _CncData.CncType = GetCNCType();
            _CncData.PmcArea = AddressType;
            _CncData.IsVirtual = IsVirtual();

            EnumPmcDataType DataTypeInUse = GetDataType();

            switch (DataTypeInUse)
            {
                case EnumPmcDataType.Byte:
                case EnumPmcDataType.Bool:
                    {
                        // Bit data is read as whole bytes, as in GetAllDatas. Unlike there, the
                        // element count here is passed through unchanged for every type, so it is
                        // a count of values, not of bytes.
                        _CncData.Type = EnumPmcDataType.Byte;
                        return GetDatas<byte>(_CncData);
                    }
                case EnumPmcDataType.Word:
                    {
                        return GetDatas<short>(_CncData);
                    }
                case EnumPmcDataType.Long:
                    {
                        return GetDatas<int>(_CncData);
                    }
                default:
                    {
                        // A data type this method does not handle yields an empty list and no
                        // service call.
                        return new List<CncDataParameterBase>();
                    }
            }
        }

        /// <summary>
        /// Memorizza un parametro nel CNC.
        /// </summary>
        /// <param name="_CncParameter">Parametro da memorizzare.</param>
        /// <returns>True se il parametro è stato memorizzato.</returns>
        public override bool SetData(CncDataParameterBase _CncParameter)
        {
            CncData _CncData = new CncData();
            // ===========================
            // CHIAMO IL COMANDO PER IL SERVIZIO REMOTO.
            _CncData.ParameterNumber = _CncParameter.ParameterNumber;
            // The element count sent on write is the table-wide parameter total, not 1, whatever
            // single parameter is being written.
            _CncData.NumberOfElements = (ushort)PMCTables.NumberParametersByTable; //Parametri totali
            _CncData.Type = GetDataType();
            _CncData.CncType = GetCNCType();
            _CncData.PmcArea = AddressType;
            _CncData.IsVirtual = _CncParameter.IsVirtual;

            int _CountSetted;

            EnumPmcDataType DataTypeInUse = GetDataType();

            switch (DataTypeInUse)
            {
                case EnumPmcDataType.Byte:
                case EnumPmcDataType.Bool:
                    {
                        // Bit values are written through a byte access.
                        _CncData.Type = EnumPmcDataType.Byte;
                        _CountSetted = SetData<byte>(_CncData, _CncParameter);
                        break;
                    }
                case EnumPmcDataType.Word:
                    {
                        _CountSetted = SetData<short>(_CncData, _CncParameter);
                        break;
                    }
                case EnumPmcDataType.Long:
                    {
                        _CountSetted = SetData<int>(_CncData, _CncParameter);
                        break;
                    }
                default:
                    {
                        // A data type this method does not handle is rejected without calling the
                        // service.
                        return false;
                    }
            }

            // Success means the implementation reported at least one value written. Zero or a
            // negative count is false.
            return (_CountSetted > 0);
        }

        /// <summary>
        /// Abstract implementation per il getData.
        /// </summary>
        /// <typeparam name="T">Il tipo di dato del CNC.</typeparam>
        /// <param name="_CncData">Tutti i dati per effettuare la chiamata al servizio remoto.</param>
        /// <returns>Restituisce il parametro.</returns>
        protected abstract CncDataParameterBase GetData<T>(CncData _CncData) where T : IConvertible;

        /// <summary>
        /// Abstract implementation per il getDatas.
        /// </summary>
        /// <typeparam name="T">Il tipo di dato del CNC.</typeparam>
        /// <param name="_CncData">Tutti i dati per effettuare la chiamata al servizio remoto.</param>
        /// <returns>Restituisce l'elenco dei parametri.</returns>
        protected abstract List<CncDataParameterBase> GetDatas<T>(CncData _CncData) where T : IConvertible;

        /// <summary>
        /// Abstract implementation per il setData.
        /// </summary>
        /// <typeparam name="T">Il tipo di dato del CNC.</typeparam>
        /// <param name="_CncData">Tutti i dati per effettuare la chiamata al servizio remoto.</param>
        /// <param name="_CncParameter">Il parametro da modificare.</param>
        /// <returns>Restituisce il numero di modifiche effettuate.</returns>
        protected abstract int SetData<T>(CncData _CncData, CncDataParameterBase _CncParameter) where T : IConvertible;

        /// <summary>
        /// Controlla se esso è schedato dalla XML.
        /// </summary>
        /// <param name="_ParameterNumber">Indirizzo da verificare.</param>
        /// <returns>True se schedato.</returns>
        public override bool CheckParameter(int _ParameterNumber)
        {
            // The address counts as defined when at least one range contains it, with both ends
            // inclusive. Overlapping ranges still count once toward passing.
            return PmcAddressRangeInfo.Count(c => c.StartAddress <= _ParameterNumber && c.EndAddress >= _ParameterNumber) > CNCConstantsData.INDEX_START_MACHINE_NUMBER;
        }

        /// <summary>
        /// Restituisce l'indirizzo della posizione presente nell'indice dettato.
        /// 1,2,3,4,5,6,7 etc..
        /// </summary>
        /// <param name="_Index">Indice selezionato.</param>
        /// <returns>Indirizzo.</returns>
        public override int GetAddressByIndex(int _Index)
        {
            // ===========================
            // SE NON CI SONO DEFINIZIONI
            if (!IsAddressesDefined())
                return CNCConstantsData.INDEX_DONT_FOUND;

            // ===========================
            // SE CI SONO LE DEFINIZIONI
            int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());
            // The flat list is rebuilt on every call, which costs work proportional to the number
            // of defined addresses. A position is valid from INDEX_START_MACHINE_NUMBER up to the
            // count minus one.
            List<int> _PmcAddressRange = PmcAddressRangeInfo.SelectMany(c => c.GetRangeAddressesDefined(_NumberAddressForType)).ToList();
            return (_Index >= _PmcAddressRange.Count || _Index < CNCConstantsData.INDEX_START_MACHINE_NUMBER) ? CNCConstantsData.INDEX_DONT_FOUND : _PmcAddressRange[_Index];
        }

        /// <summary>
        /// Restituisce l'indice in base all'indirizzo.
        /// </summary>
        /// <param name="_Address">Indirizzo selezionato.</param>
        /// <returns>Indice.</returns>
        public override int GetIndexByAddress(ushort _Address)
        {
            // ===========================
            // SE NON CI SONO DEFINIZIONI
            if (!IsAddressesDefined()) return CNCConstantsData.INDEX_DONT_FOUND;

            // ===========================
            // SE FUORI DAL RANGE DEGLI INDIRIZZI
            if (_Address > GetMaximum() || _Address < GetMinimum()) return CNCConstantsData.INDEX_DONT_FOUND;

            int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());
            List<int> _AllAddreses = PmcAddressRangeInfo.SelectMany(c => c.GetRangeAddressesDefined(_NumberAddressForType)).ToList();

            // Returns the first match. If ranges overlap, a duplicate address maps to its first
            // position.
            int _Index = _AllAddreses.IndexOf(_Address);

            // ===========================
            // SE NON TROVATO
            if (_Index == CNCConstantsData.INDEX_DONT_FOUND)
            {
                // An address that falls inside the overall bounds but is not defined, such as a
                // gap between ranges or an odd address for a 2-byte step, is mapped to the nearest
                // defined address. When two addresses are equally near, the later one wins because
                // the comparison uses strict less-than.
                int _NearestAddress = _AllAddreses.Aggregate((current, next) => Math.Abs(current - _Address) < Math.Abs(next - _Address) ? current : next);

                _Index = _AllAddreses.IndexOf(_NearestAddress);
            }

            // ===========================
            // PER RICERCA NEL DATAGRID DEL CNCPARTSMAINTENANCE
            return _Index;
        }

        /// <summary>
        /// Restituisce il minimo parametro schedato.
        /// </summary>
        /// <returns>Minimo.</returns>
        public override int GetMinimum()
        {
            // ===========================
            // SE NON CI SONO DEFINIZIONI
            if (!IsAddressesDefined()) return CNCConstantsData.INDEX_DONT_FOUND_EXCEPTION;

            // ===========================
            // SE CI SONO LE DEFINIZIONI
            int _MinimumAddress = CNCConstantsData.INDEX_DONT_FOUND_EXCEPTION;

            try
            {
                int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());
                // Min() throws on a range that yields no addresses. The exception is caught, and
                // the INDEX_DONT_FOUND_EXCEPTION value is returned.
                _MinimumAddress = PmcAddressRangeInfo.Min(c => c.GetRangeAddressesDefined(_NumberAddressForType).Min());
            }
            catch (Exception)
            {
                // DO NOTHING SE NON TROVATI
                // ===========================
            }

            return _MinimumAddress;
        }

        /// <summary>
        /// Restituisce il massimo parametro schedato.
        /// </summary>
        /// <returns>Massimo.</returns>
        public override int GetMaximum()
        {
            // ===========================
            // SE NON CI SONO DEFINIZIONI
            if (!IsAddressesDefined()) return CNCConstantsData.INDEX_DONT_FOUND_EXCEPTION;

            // ===========================
            // SE CI SONO LE DEFINIZIONI
            int _MaximumAddress = CNCConstantsData.INDEX_DONT_FOUND_EXCEPTION;

            try
            {
                int _NumberAddressForType = GetNumberOctetForDataType(GetDataType());
                // Max() throws on a range that yields no addresses. The exception is caught, and
                // the INDEX_DONT_FOUND_EXCEPTION value is returned.
                _MaximumAddress = PmcAddressRangeInfo.Max(c => c.GetRangeAddressesDefined(_NumberAddressForType).Max());
            }
            catch (Exception)
            {
                // DO NOTHING SE NON TROVATI
                // ===========================
            }

            return _MaximumAddress;
        }

        /// <summary>
        /// Restituisce l'altezza delle righe in base all'indice.
        /// </summary>
        /// <param name="_Index">Indice.</param>
        /// <returns>Altezza riga.</returns>
        public override int GetHeightItemByIndex(int _Index)
        {
            // Every row has the same fixed height, whatever the index.
            return (int)CncDataParameterBase.DEFAULT_HEIGHT_PARAMETER;
        }

        /// <summary>
        /// Imposto il datagrid.
        /// </summary>
        /// <param name="_GroupsDataTable">Gruppi della tabella.</param>
        public void SetGroupDataTable(List<PmcGroupDataTable> _GroupsDataTable)
        {
            int _MyHashCode = GetMyHashCode(Place.GetNumberOfCurrentPlace(), _GroupsDataTable);
        }

        #endregion Methods
    }
}

/*
 * Builds and serves a catalogue of CNC parameters for one machine. Initialize collects axis and
 * spindle elements from the machine's path infos. It then runs ReadInfo on a background task,
 * which pages parameter descriptions through ReadInformation, creates one parameter object per new
 * number and records the previous, current and next numbers in a sorted set. That sorted set and
 * the dictionary keyed by parameter number are the shared state behind index-to-address lookups,
 * row heights and range reads. GetData reads values by data type and, by arrange type, makes one
 * plain read, one main-path read or one read per matching element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Holders;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Managers
{
   public abstract partial class CncParameterManagerBase : CncDataManagerBase
   {
      #region Fields

      /// <summary>
      /// Lower bound, upper bound and total count are loaded in the constructor; the total drives
      /// GetNumberElements and so the number of pages ReadInfo requests.
      /// </summary>
      protected int m_Minimum;
      protected int m_Maximum;
      protected int m_TotalNubmer;

      /// <summary>
      /// Ordered, duplicate-free set of every parameter number seen in infos, neighbours included;
      /// its ascending order defines the index used by GetAddressByIndex and GetIndexByAddress.
      /// </summary>
      private SortedSet<int> m_SortedList;
      /// <summary>
      /// Parameters keyed by number, added once per number by ReadInfo and cleared when the schema
      /// property changes or on Dispose.
      /// </summary>
      private Dictionary<int, CncDataParameterBase> m_DictionaryCncDataValues;
      private Machine m_Machine;
      /// <summary>
      /// Axis and spindle elements rebuilt by Initialize; they are counted for row heights and
      /// drive one read each in GetElementData.
      /// </summary>
      private readonly List<ElementParameterBase> m_Elements;

      #endregion

      #region Abstract Methods

      protected abstract int GetMaximumToRead();

      protected abstract void InitializeInfo();

      protected abstract List<global::TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters.CncParameterInfoBase> ReadInformation(ushort _FocasHandle, short _Number, short _NumberToRead);

      protected abstract CncParameterBase CreateParameterData(ushort _ParameterNumber);

      #endregion

      #region Constructor

      /// <summary>
      /// Only allocates containers and loads limits; elements and parameters stay empty until
      /// Initialize runs.
      /// </summary>
      protected CncParameterManagerBase(Machine _Machine)
      {
         m_Machine = _Machine;
         m_DictionaryCncDataValues = new Dictionary<int, CncDataParameterBase>();
         m_SortedList = new SortedSet<int>();
         m_Minimum = ResourceBlobReader.ReadInt32(13432);
         m_Maximum = ResourceBlobReader.ReadInt32(13436);
         m_TotalNubmer = ResourceBlobReader.ReadInt32(13440);
         m_Elements = new List<ElementParameterBase>();
      }

      #endregion

      #region Protected Properties

      protected Dictionary<int, CncDataParameterBase> DictionaryCncDataValues { get => m_DictionaryCncDataValues; set => m_DictionaryCncDataValues = value; }

      #endregion

      #region Events

      /// <summary>
      /// En función del esquema de lectura, borra los datos que estuvieran almacenados... y así forzar el que los dats sean releídos las próximas veces que se soliciten
      /// </summary>
      private void CncDataPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
      {
         if (UtilitiesProperty.CheckPropertyName(_EventArgs.PropertyName, PublicNameString.NAME_PROP_STR_SCHEMA))
         {
            DeleteDictionaryValues();
         }
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Order matters: elements are rebuilt before InitializeInfo and the background ReadInfo,
      /// because ReadInfo counts them when sizing axis and spindle rows.
      /// </summary>
      public override void Initialize()
      {
         Active = ResourceBlobReader.ReadInt32(13224) != 0;
         if (Machine != null)
         {
            Machine.MachineInfo.Configuration.RefreshEnabled = ResourceBlobReader.ReadInt32(13228) != 0;

            // Clearing first keeps repeated Initialize calls from duplicating elements.
            Elements.Clear();

            foreach (PathInfos pathInfo in Machine.MachineInfo.PathInfos)
            {
               foreach (AxisInfos AxisInfo in pathInfo.AxesInfos)
               {
                  Elements.Add(new AxisParameter
                  {
                     FocasAxisNumber = AxisInfo.FocasAxisNumber,
                     FocasPath = AxisInfo.FocasPath,
                     PathNumber = pathInfo.Path,
                  });
               }

               // Spindles store their spindle number in FocasAxisNumber, so GetElementData
               // addresses both kinds through the same axis field.
               foreach (SpindleInfos SpindleInfo in pathInfo.SpindlesInfos)
               {
                  Elements.Add(new SpindleParameter
                  {
                     FocasAxisNumber = SpindleInfo.FocasSpindleNumber,
                     FocasPath = SpindleInfo.FocasPath,
                     PathNumber = pathInfo.Path,
                  });
               }
            }
         }

         InitializeInfo();

         // Initialize returns at once while ReadInfo runs on a pool thread; Available and Active
         // are set only in the continuation, which runs whether ReadInfo finished or threw, so
         // lookups made before then take their not-available paths.
         Task.Factory.StartNew(ReadInfo)
             .ContinueWith(_Task =>
            {
               Available = ResourceBlobReader.ReadInt32(13420) != 0;
               Active = ResourceBlobReader.ReadInt32(13424) != 0;
            });
      }

      /// <summary>
      /// A number reported as previous by one info and as current or next by another is stored
      /// once.
      /// </summary>
      protected void AddParameterNumber(int _Number)
      {
         if (!m_SortedList.Contains(_Number))
         {
            bool x = m_SortedList.Add(_Number);
         }
      }

      /// <summary>
      /// Paging starts at MinimumNumber, and each page begins at the last info's NextNumber; the
      /// page count is the total divided by the page size plus a configured extra, e.g. total 1000
      /// and page size 100 give 10 plus that extra.
      /// </summary>
      protected void ReadInfo()
      {
         short toRead = (short)MaximumToRead;
         var iterationNumber = GetNumberElements() / toRead + ResourceBlobReader.ReadInt32(13232);
         int lastAxisNumber = MinimumNumber;
         ushort handle = ConnectionInfo.FocasLibraryHandle;

         for (int i = 0; i < iterationNumber; i++)
         {
            var infos = ReadInformation(handle, (short)lastAxisNumber, toRead);

            // A null page stops reading entirely; parameters already stored stay available.
            if (infos == null)
            {
               return;
            }

            foreach (global::TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters.CncParameterInfoBase info in infos)
            {
               // Numbers already in the dictionary are skipped, so overlapping pages or repeated
               // runs add nothing twice.
               if (!DictionaryCncDataValues.ContainsKey(info.Number))
               {
                  // Neighbour numbers enter the sorted set even without an entry of their own,
                  // which is why GetHeightItemByIndex handles addresses missing from the
                  // dictionary.
                  AddParameterNumber(info.PreviousNumber);
                  AddParameterNumber(info.Number);
                  AddParameterNumber(info.NextNumber);

                  var cncParameter = (CncParameterBase)CreateParameter(info.DataType, info.Number);
                  cncParameter.Description = info.Description;
                  cncParameter.ValueType = info.DataType;
                  cncParameter.Info = info;

                  // Two specific parameter numbers of one schema get the default height. Axis and
                  // spindle parameters get one row unit per element on the main path, e.g. three
                  // main-path axes give three units. Other parameters keep the height they were
                  // created with.
                  if ((int)cncParameter.SchemaType == ResourceBlobReader.ReadInt32(13240) &&
                     (cncParameter.ParameterNumber == ResourceBlobReader.ReadInt32(13244) ||
                      cncParameter.ParameterNumber == ResourceBlobReader.ReadInt32(13248)))
                  {
                     cncParameter.InternalHeight = (int)CncDataParameterBase.DEFAULT_HEIGHT_PARAMETER;
                  }
                  else if (info.ArrangeType == EnumParameterArrangeType.Axis ||
                           info.ArrangeType == EnumParameterArrangeType.Spindle)
                  {
                     // Without a machine there are no elements to count, so a fixed height is
                     // used.
                     if (Machine == null)
                     {
                        cncParameter.InternalHeight = ResourceBlobReader.ReadInt32(13260);
                     }
                     else
                     {
                        var elements = Elements.Count(_Element => _Element.PathNumber == Machine.MachineInfo.MainPath &&
                                                                 _Element.ArrangeType == info.ArrangeType);
                        cncParameter.InternalHeight = ResourceBlobReader.ReadInt32(13264) * elements;
                     }
                  }

                  DictionaryCncDataValues.Add(info.Number, cncParameter);
               }
            }

            // The next page starts after this one; Last requires the page to be non-empty.
            lastAxisNumber = infos.Last().NextNumber;
            // When the remaining span up to ParameterNumbertToRead exceeds the page size, the page
            // grows to cover it plus a margin; e.g. limit 5000, last 1000 and page 100 give a span
            // of 4000, so the next request asks for 4000 plus the margin.
            if (ParameterNumbertToRead - lastAxisNumber > toRead)
            {
               toRead = (short)(ParameterNumbertToRead - lastAxisNumber + ResourceBlobReader.ReadInt32(13268));
            }
         }
      }

      /// <summary>
      /// Base disposal runs first, then cached parameters and elements are dropped, so a later
      /// Initialize starts from empty state.
      /// </summary>
      public override void Dispose()
      {
         base.Dispose();
         DictionaryCncDataValues.Clear();
         Elements.Clear();
      }

      #endregion

      #region Public Properties

      public Machine Machine { get => m_Machine; set => m_Machine = value; }

      public List<ElementParameterBase> Elements => m_Elements;

      #endregion

      #region CncDataManagerBase Members

      /// <summary>
      /// Both element counts return the same configured total.
      /// </summary>
      public override int GetNumberElements()
      {
         return m_TotalNubmer;
      }

      public override int GetNumberElementsOctet()
      {
         return m_TotalNubmer;
      }

      /// <summary>
      /// Whole-table reads are not offered; callers use GetRangeDatas.
      /// </summary>
      public override List<CncDataParameterBase> GetAllDatas(bool _MustBeRefreshed = false)
      {
         throw new NotSupportedException();
      }

      public override List<CncDataParameterBase> GetRangeDatas(ushort _ParameterNumber, ushort _NumberOfElements, bool _MustBeRefreshed = false)
      {
         // Fast path: unless a refresh is forced, if every number in the sorted set has a stored
         // parameter with a value, all of them are returned in number order, regardless of the
         // requested start and count.
         if (!_MustBeRefreshed)
         {
            if (m_SortedList.All(_Data => this.DictionaryCncDataValues.ContainsKey(_Data) &&
                                       this.DictionaryCncDataValues[_Data].CncData != null))
            {
               return m_SortedList.Select(data => this.DictionaryCncDataValues[data]).ToList();
            }
         }

         List<CncParameterBase> cncParameters = new List<CncParameterBase>();

         // Walks the chain from the start number through each info's NextNumber, so the count is
         // of existing parameters, not consecutive numbers; it stops early when the factory
         // returns null.
         ushort listIndex = _ParameterNumber;
         for (int i = 0; i < _NumberOfElements; i++)
         {
            CncParameterBase cncParameter = CreateParameterData(listIndex);
            if (cncParameter == null)
            {
               break;
            }
            cncParameters.Add(cncParameter);
            listIndex = cncParameter.Info.NextNumber;
         }

         short path = Machine.MachineInfo.MainPath;
         List<CncDataParameterBase> cncResultPrameters = new List<CncDataParameterBase>();
         foreach (CncParameterBase cncItem in cncParameters)
         {
            // Parameters without a value, or every parameter when a refresh is forced, are read
            // from the controller.
            if (cncItem.CncData == null || _MustBeRefreshed)
            {
               cncResultPrameters.Add(GetData(cncItem));
               continue;
            }

            // For the three configured arrange types, a stored element value is reused only if it
            // belongs to the current main path; otherwise, or if it is not an element value, it is
            // read again. All other parameters reuse their stored value.
            if ((int)cncItem.Info.ArrangeType == ResourceBlobReader.ReadInt32(13284) ||
               (int)cncItem.Info.ArrangeType == ResourceBlobReader.ReadInt32(13288) ||
               (int)cncItem.Info.ArrangeType == ResourceBlobReader.ReadInt32(13292))
            {
               var cncValue = cncItem.CncData as CncElementParameterValueBase;

               if (cncValue != null)
               {
                  if (cncValue.IsPathNumber(path))
                  {
                     cncResultPrameters.Add(cncItem);
                  }
                  else
                  {
                     cncResultPrameters.Add(GetData(cncItem));
                  }
               }
               else
               {
                  cncResultPrameters.Add(GetData(cncItem));
               }
            }
            else
            {
               cncResultPrameters.Add(cncItem);
            }
         }

         return cncResultPrameters;
      }

      public override int GetMaximum()
      {
         return m_Maximum;
      }

      /// <summary>
      /// Maps the index to a number and falls back to a fixed height for the sentinel or for
      /// neighbour numbers without an entry. Otherwise it recomputes the height with ReadInfo's
      /// rules and stores it on the item, so changes in element count are picked up.
      /// </summary>
      public override int GetHeightItemByIndex(int _Index)
      {
         int number = GetAddressByIndex(_Index);
         if (number == ResourceBlobReader.ReadInt32(13296) || !DictionaryCncDataValues.ContainsKey(number))
         {
            return ResourceBlobReader.ReadInt32(13300);
         }

         var cncItem = DictionaryCncDataValues[number];

         if ((int)cncItem.SchemaType == ResourceBlobReader.ReadInt32(13304) &&
            (cncItem.ParameterNumber == ResourceBlobReader.ReadInt32(13308) ||
             cncItem.ParameterNumber == ResourceBlobReader.ReadInt32(13312)))
         {
            cncItem.InternalHeight = (int)CncDataParameterBase.DEFAULT_HEIGHT_PARAMETER;
         }
         else
         {
            var cncParameter = cncItem as CncParameterBase;
            if (cncParameter != null)
            {
               var info = cncParameter.Info;
               if (info.ArrangeType == EnumParameterArrangeType.Axis ||
                  info.ArrangeType == EnumParameterArrangeType.Spindle)
               {
                  if (Machine == null)
                  {
                     return ResourceBlobReader.ReadInt32(13324);
                  }
                  var elements = Elements.Count(_Element => _Element.PathNumber == Machine.MachineInfo.MainPath &&
                                                           _Element.ArrangeType == info.ArrangeType);
                  cncItem.InternalHeight = ResourceBlobReader.ReadInt32(13328) * elements;
               }
            }
         }

         return cncItem.InternalHeight;
      }

      /// <summary>
      /// The sorted set is copied to a list on every call; indexes follow ascending number order.
      /// </summary>
      public override int GetAddressByIndex(int _Index)
      {
         if (!Available)
         {
            return ResourceBlobReader.ReadInt32(13332);
         }

         var keys = m_SortedList.ToList();

         if (_Index < keys.Count)
         {
            return keys.ElementAt(_Index);
         }

         return ResourceBlobReader.ReadInt32(13336);
      }

      /// <summary>
      /// Calls made before Available is set, and addresses outside MinimumNumber to
      /// ParameterNumbertToRead, return configured codes.
      /// </summary>
      public override int GetIndexByAddress(ushort _Address)
      {
         if (!Available)
         {
            return ResourceBlobReader.ReadInt32(13340);
         }

         if (_Address > ParameterNumbertToRead ||
             _Address < MinimumNumber)
         {
            return ResourceBlobReader.ReadInt32(13344);
         }

         var keys = m_SortedList.ToList();
         int index = keys.FindIndex(item => item == _Address);

         // An absent address resolves to the nearest stored number, and the strict comparison
         // makes a tie keep the later, higher one; e.g. keys 10 and 20 with address 15 are both 5
         // away, so the index of 20 is returned.
         if (index == -1)
         {
            int x = keys.Aggregate((item1, item2) => Math.Abs(item1 - _Address) < Math.Abs(item2 - _Address) ?
                                                                                item1 : item2);
            return keys.FindIndex(item => item == x);
         }

         return index;
      }

      /// <summary>
      /// Both bounds are inclusive.
      /// </summary>
      public override bool CheckParameter(int _ParameterNumber)
      {
         return _ParameterNumber >= MinimumNumber && _ParameterNumber <= ParameterNumbertToRead;
      }


      public override int GetMinimum()
      {
         return m_Minimum;
      }

      /// <summary>
      /// Builds a fresh parameter from the factory and reads it; returns null for numbers the
      /// factory does not produce.
      /// </summary>
      public CncParameterBase GetData(ushort _ParameterNumber)
      {
         CncParameterBase kk = CreateParameterData(_ParameterNumber);
         if (kk == null)
         {
            return null;
         }
         return GetData(kk);
      }

      public CncParameterBase GetData(CncParameterBase _Parameter)
      {
         // The two special parameters given the default height are returned without being read.
         if ((int)_Parameter.SchemaType == ResourceBlobReader.ReadInt32(13360) &&
            (_Parameter.ParameterNumber == ResourceBlobReader.ReadInt32(13364) ||
             _Parameter.ParameterNumber == ResourceBlobReader.ReadInt32(13368)))
         {
            return _Parameter;
         }

         EnumPmcDataType cncType = _Parameter.Info.DataType;

         CncParameterValueBase kk = null;
         switch (cncType)
         {
            // Byte parameters are read unsigned when Element is set and signed otherwise; Bool is
            // read as a byte.
            case EnumPmcDataType.Byte:
               if (_Parameter.Element)
               {
                  kk = GetDataValue<byte>(_Parameter);
               }
               else
               {
                  kk = GetDataValue<sbyte>(_Parameter);
               }
               break;
            case EnumPmcDataType.Bool:
               kk = GetDataValue<byte>(_Parameter);
               break;
            case EnumPmcDataType.Word:
               kk = GetDataValue<short>(_Parameter);
               break;
            case EnumPmcDataType.Long:
               kk = GetDataValue<int>(_Parameter);
               break;
            case EnumPmcDataType.Real:
               kk = GetDataValue<double>(_Parameter);
               break;
            // Any other data type throws, so each supported type needs a case here.
            default:
               throw new ArgumentOutOfRangeException();
         }

         // The read value is merged into the parameter's CncData with a configured flag; a null
         // result, from an unlisted arrange type or a missing machine, leaves it untouched.
         if (kk != null)
         {
            _Parameter.CncData.SetValue(kk, ResourceBlobReader.ReadInt32(13376) != 0);
         }

         return _Parameter;
      }

      /// <summary>
      /// Bool is sent to the reader as Byte. None makes one read without a path, Path makes one
      /// read at the machine's main path, and Axis and Spindle defer to GetElementData; any other
      /// arrange type returns null.
      /// </summary>
      public CncParameterValueBase GetDataValue<T>(CncParameterBase _Parameter) where T : IConvertible
      {
         CncParameterValueBase result = null;

         EnumPmcDataType type = _Parameter.ValueType;
         if (type == EnumPmcDataType.Bool)
         {
            type = EnumPmcDataType.Byte;
         }

         switch (_Parameter.Info.ArrangeType)
         {
            case EnumParameterArrangeType.None:
               var none = new CncData();
               none.SchemaTypeInt = (short)_Parameter.ParameterNumber;
               none.Handle = FocasHandle;
               none.Type = type;
               none.Number = (ushort)ResourceBlobReader.ReadInt32(13388);
               none.Axis = (short)ResourceBlobReader.ReadInt32(13392);
               none.Direction = _Parameter.Element;
               T data = CncParameterProcessing.Read<T>(none);
               result = new CncParameterValue<T> { Value = data };

               // Ensures a container of the matching generic type exists, so GetData's SetValue
               // has a target.
               if (_Parameter.CncData == null)
               {
                  _Parameter.CncData = new CncParameterValue<T>();
               }

               break;
            case EnumParameterArrangeType.Path:
               short path = Machine.MachineInfo.MainPath;
               var bit0 = new CncData();
               bit0.SchemaTypeInt = (short)_Parameter.ParameterNumber;
               bit0.Handle = FocasHandle;
               bit0.Type = type;
               bit0.Number = (ushort)ResourceBlobReader.ReadInt32(13396);
               bit0.Axis = (short)ResourceBlobReader.ReadInt32(13400);
               bit0.Path = path;
               bit0.Direction = _Parameter.Element;
               T dataBit0 = CncParameterProcessing.Read<T>(bit0);

               result = new CncParameterValue<T> { Value = dataBit0 };
               if (_Parameter.CncData == null)
               {
                  _Parameter.CncData = new CncParameterValue<T>();
               }
               break;
            case EnumParameterArrangeType.Axis:
            case EnumParameterArrangeType.Spindle:
               result = GetElementData<T>(_Parameter, _Parameter.Info.ArrangeType);
               break;
         }

         return result;
      }

      /// <summary>
      /// Reuses the parameter's element value when its generic type matches, otherwise starts a new
      /// one, then adds one read per element on the main path with the given arrange type. The axis
      /// sent is the element number shifted by a configured offset; with no machine the result is
      /// null.
      /// </summary>
      public CncParameterValueBase GetElementData<T>(CncParameterBase _Parameter, EnumParameterArrangeType _Type) where T : IConvertible
      {
         if (Machine == null)
         {
            return null;
         }

         short pathNumber = Machine.MachineInfo.MainPath;

         EnumPmcDataType type = _Parameter.Info.DataType;
         if (type == EnumPmcDataType.Bool)
         {
            type = EnumPmcDataType.Byte;
         }

         CncElementParameterValue<ElementParameterBase, T> value = null;

         if (_Parameter.CncData != null)
         {
            value = _Parameter.CncData as CncElementParameterValue<ElementParameterBase, T>;
         }

         if (value == null)
         {
            value = new CncElementParameterValue<ElementParameterBase, T>(_Type);
         }

         // Stamping the path lets GetRangeDatas later tell whether this value still matches the
         // main path.
         value.PathNumber = pathNumber;
         var elements = Elements.Where(_Element => _Element.PathNumber == pathNumber &&
                                                  _Element.ArrangeType == _Type);
         foreach (var element in elements)
         {
            var none = new CncData();
            none.SchemaTypeInt = (short)_Parameter.ParameterNumber;
            none.Handle = FocasHandle;
            none.Type = type;
            none.Number = (ushort)ResourceBlobReader.ReadInt32(13412);
            none.Path = pathNumber;
            none.Axis = (short)(element.FocasAxisNumber + ResourceBlobReader.ReadInt32(13416));
            T data = CncParameterProcessing.Read<T>(none);
            value.AddAxisValue(element, data);
         }

         if (_Parameter.CncData == null)
         {
            _Parameter.CncData = new CncElementParameterValue<ElementParameterBase, T>(_Type);
         }
         return value;
      }

      #endregion
   }
}

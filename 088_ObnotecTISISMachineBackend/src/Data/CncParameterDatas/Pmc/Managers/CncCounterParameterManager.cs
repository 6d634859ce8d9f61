/*
 * Reads and writes PMC counter parameters in the C address area, where each counter holds a preset
 * value and a current counter value. The constructor registers the data types that the base class
 * will accept. GetData and GetDatas first normalise the counter's basic data type and set the
 * least-bit field to the element size in bits. They then read a list of elements through
 * CncParameterProcessing and pair them into counter values. SetData takes the basic type from the
 * parameter, clears the least bit and writes a counter/preset pair back.
 */
using System.Collections.Generic;

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Managers
{
  public partial class CncCounterParameterManager : CncPmcParameterManagerBase
  {
    /// <summary>
    /// Binds the manager to the C address type through the base constructor.
    /// </summary>
    public CncCounterParameterManager ( )
      : base ( EnumPmcAddressType.AddressC )
    {
      // Word is the primary valid type, and Byte and Long are registered together as additional
      // types.
      base.AddValidDataType ( EnumPmcDataType.Word );
      List<EnumPmcDataType> _AdditionalDataTypes = new List<EnumPmcDataType> ( );
      _AdditionalDataTypes.Add ( EnumPmcDataType.Byte );
      _AdditionalDataTypes.Add ( EnumPmcDataType.Long );
      base.AddValidAdditionalDataType ( _AdditionalDataTypes );
    }

    /// <summary>
    /// Only Word yields an IntCncPmcCounterParameter and every other type yields null; every call
    /// in this file passes Word.
    /// </summary>
    protected override CncDataParameterBase GetInstance ( EnumPmcDataType _ValueType , ushort _ParameterNumber )
    {
      if ( _ValueType == EnumPmcDataType.Word )
        return new IntCncPmcCounterParameter ( _ParameterNumber );
      else if ( _ValueType == EnumPmcDataType.Word )
        return new IntCncPmcCounterParameter ( _ParameterNumber );
      else
        return null;
    }

    /// <summary>
    /// Byte and Word map to themselves and Long maps to Word, so a Long counter is read as 16-bit
    /// words; any other value throws the data type error.
    /// </summary>
    private EnumPmcDataType BasicDataTypeToEnumPmcDataType ( EnumPmcDataType _BasicDataType )
    {
      switch ( _BasicDataType )
      {
        case EnumPmcDataType.Byte:
          return EnumPmcDataType.Byte;
        case EnumPmcDataType.Word:
          return EnumPmcDataType.Word;
        case EnumPmcDataType.Long:
          return EnumPmcDataType.Word;
        default:
          throw CreateException ( sErrorDataType , _BasicDataType );
      }
    }

    protected override CncDataParameterBase GetData<T> ( CncData _CncData )
    {
      // The type is normalised before the size is queried, so the least bit reflects the mapped
      // type; a 2-byte element, for example, gives 2 * 8 = 16.
      CncData.SetPmcCounterBasicDataType ( _CncData , BasicDataTypeToEnumPmcDataType ( CncData.GetPmcCounterBasicDataType ( _CncData ) ) );
      CncData.SetPmcAddressLeastBit ( _CncData , (ushort)( CncData.GetPmcCounterBasicDataSize ( _CncData ) * 8 ) );
      switch ( CncData.GetPmcCounterBasicDataType ( _CncData ) )
      {
        case EnumPmcDataType.Byte:
          List<byte> _Bytes = CncParameterProcessing.ReadMultiple<byte> ( _CncData );
          // With too few bytes to reach the counter, a parameter is returned without any value
          // assigned.
          if ( _Bytes.Count < ( _PmcPreSetStepLength / 2 + _PmcCounterStepLength ) )
          {
            return GetInstance ( EnumPmcDataType.Word, CncData.GetPmcAddressByteNumber(_CncData));
          }
          else
          {
            CncDataParameterBase _Result = GetInstance ( EnumPmcDataType.Word, CncData.GetPmcAddressByteNumber(_CncData));
            CncPmcCounterValue<byte> _CncPmcCounterValue = new CncPmcCounterValue<byte> ( );
            // In the byte layout the preset index is half the preset step length; if that length
            // were 4, the preset would be element 2 and the counter element 3.
            _CncPmcCounterValue.PreSetValue = _Bytes [ _PmcPreSetStepLength / 2 + 0 ];
            _CncPmcCounterValue.CounterValue = _Bytes [ _PmcPreSetStepLength / 2 + 1 ];
            CncPmcCounterValue<byte> _CncPmcCounterValueTemp = _CncPmcCounterValue;
            ( _Result as CncPmcCounterParameter<byte> ).Value = _CncPmcCounterValueTemp;
            return _Result;
          }
        case EnumPmcDataType.Word:
          List<short> _Shorts = CncParameterProcessing.ReadMultiple<short> ( _CncData );
          // The word layout indexes by the full preset step length, without halving it.
          if ( _Shorts.Count < ( _PmcPreSetStepLength + _PmcCounterStepLength ) )
          {
            return GetInstance ( EnumPmcDataType.Word, CncData.GetPmcAddressByteNumber(_CncData));
          }
          else
          {
            CncDataParameterBase _Result = GetInstance ( EnumPmcDataType.Word , CncData.GetPmcAddressByteNumber ( _CncData ) );
            CncPmcCounterValue<short> _CncPmcCounterValue = new CncPmcCounterValue<short> ( );
            // The preset comes first in the read list and the counter immediately follows it.
            _CncPmcCounterValue.PreSetValue = _Shorts [ _PmcPreSetStepLength + 0 ];
            _CncPmcCounterValue.CounterValue = _Shorts [ _PmcPreSetStepLength + 1 ];
            CncPmcCounterValue<short> _CncPmcCounterValueTemp = _CncPmcCounterValue;
            ( _Result as CncPmcCounterParameter<int> ).Value = _CncPmcCounterValueTemp;
            return _Result;
          }
      }
      // Only a normalised type other than Byte or Word reaches this point.
      throw CreateException ( sErrorDataType , CncData.GetPmcCounterBasicDataType ( _CncData ) );
    }

    /// <summary>
    /// Walks the read list in strides of the preset step plus the counter step, building one
    /// parameter from the first two elements of each stride. If the stride is 2 and five elements
    /// are read, i takes the values 0 and 2, which gives two parameters, and the fifth element is
    /// left over.
    /// </summary>
    protected override List<CncDataParameterBase> GetDatas<T> ( CncData _CncData )
    {
      CncData.SetPmcCounterBasicDataType ( _CncData , BasicDataTypeToEnumPmcDataType ( CncData.GetPmcCounterBasicDataType ( _CncData ) ) );
      CncData.SetPmcAddressLeastBit ( _CncData , (ushort)( CncData.GetPmcCounterBasicDataSize ( _CncData ) * 8 ) );
      EnumPmcDataType _DataType = CncData.GetPmcCounterBasicDataType ( _CncData );
      ushort _CncDataAddress = CncData.GetPmcAddressByteNumber ( _CncData );
      List<CncDataParameterBase> _Result = new List<CncDataParameterBase> ( );
      int _Step;
      switch ( _DataType )
      {
        case EnumPmcDataType.Byte:
          List<byte> _Bytes = CncParameterProcessing.ReadMultiple<byte> ( _CncData );
          _Step = EnumPmcDataTypeManager.GetDataTypeLength ( EnumPmcDataType.Byte );
          // The condition ensures that a full stride fits before indexing, so a trailing partial
          // stride produces no parameter.
          for ( int i = 0 ; i + _PmcPreSetStepLength + _PmcCounterStepLength - 1 < _Bytes.Count ; i += _PmcPreSetStepLength + _PmcCounterStepLength )
          {
            CncDataParameterBase _CncParameter = GetInstance ( EnumPmcDataType.Word, _CncDataAddress);
            CncPmcCounterValue<byte> _CncPmcCounterValue = new CncPmcCounterValue<byte> ( );
            _CncPmcCounterValue.PreSetValue = _Bytes [ i ];
            _CncPmcCounterValue.CounterValue = _Bytes [ i + 1 ];
            CncPmcCounterValue<byte> _CncPmcCounterValueTemp = _CncPmcCounterValue;
            ( _CncParameter as CncPmcCounterParameter<byte> ).Value = _CncPmcCounterValueTemp;
            _Result.Add ( _CncParameter );
            // The address advances by one element length for each parameter, not by the stride
            // length.
            _CncDataAddress += (ushort)_Step;
          }
          break;
        case EnumPmcDataType.Word:
          List<short> _Shorts = CncParameterProcessing.ReadMultiple<short> ( _CncData );
          _Step = EnumPmcDataTypeManager.GetDataTypeLength ( EnumPmcDataType.Word );
          // This loop uses the same stride rule as the byte loop, measured in 16-bit elements.
          for ( int i = 0 ; i + _PmcPreSetStepLength + _PmcCounterStepLength - 1 < _Shorts.Count ; i += _PmcPreSetStepLength + _PmcCounterStepLength )
          {
            CncDataParameterBase _CncParameter = GetInstance ( EnumPmcDataType.Word , _CncDataAddress );
            CncPmcCounterValue<short> _CncPmcCounterValue = new CncPmcCounterValue<short> ( );
            _CncPmcCounterValue.PreSetValue = _Shorts [ i ];
            _CncPmcCounterValue.CounterValue = _Shorts [ i + 1 ];
            CncPmcCounterValue<short> _CncPmcCounterValueTemp = _CncPmcCounterValue;
            ( _CncParameter as CncPmcCounterParameter<int> ).Value = _CncPmcCounterValueTemp;
            _Result.Add ( _CncParameter );
            _CncDataAddress += (ushort)_Step;
          }
          break;
        default:
          throw CreateException ( sErrorDataType , CncData.GetPmcCounterBasicDataType ( _CncData ) );
      }
      return _Result;
    }

    /// <summary>
    /// Returns 0 when CheckValidData rejects the parameter's type, or when the parameter or its
    /// value does not match the expected generic type. Returns 1 after a pair has been written.
    /// </summary>
    protected override int SetData<T> ( CncData _CncData , CncDataParameterBase _CncParameter )
    {
      if ( !CheckValidData ( _CncParameter.ValueType ) )
        return 0;
      EnumPmcDataType _DataType = _CncParameter.ValueType;
      // The basic type is taken straight from the parameter, without the Long-to-Word mapping that
      // reads apply.
      CncData.SetPmcCounterBasicDataType ( _CncData , _DataType );
      // Writes clear the least bit, whereas reads set it to the element size in bits.
      CncData.SetPmcAddressLeastBit ( _CncData , 0 );
      switch ( _DataType )
      {
        case EnumPmcDataType.Byte:
          CncPmcCounterParameter<short> _ByteParameter = _CncParameter as CncPmcCounterParameter<short>;
          if ( _ByteParameter == null )
            break;
          CncPmcCounterValue<byte> _ByteValue = _ByteParameter.Value as CncPmcCounterValue<byte>;
          if ( _ByteValue == null )
            break;
          List<byte> _Bytes = new List<byte> ( );
          // The counter value is written before the preset, which is the reverse of the order in
          // which GetData reads them.
          _Bytes.Add ( _ByteValue.CounterValue );
          _Bytes.Add ( _ByteValue.PreSetValue );
          List<byte> _BytesTemp = _Bytes;
          int _Result = CncParameterProcessing.WriteMultiple<byte> ( _CncData , _BytesTemp );
          // IsChanged is cleared once WriteMultiple returns, whatever count it reports.
          _ByteValue.IsChanged = false;
          return 1;
        case EnumPmcDataType.Word:
          CncPmcCounterParameter<int> _ShortParameter = _CncParameter as CncPmcCounterParameter<int>;
          if ( _ShortParameter == null )
            break;
          CncPmcCounterValue<short> _ShortValue = _ShortParameter.Value as CncPmcCounterValue<short>;
          if ( _ShortValue == null )
            break;
          List<short> _Shorts = new List<short> ( );
          // The word path keeps the same counter-then-preset order as the byte path.
          _Shorts.Add ( _ShortValue.CounterValue );
          _Shorts.Add ( _ShortValue.PreSetValue );
          List<short> _ShortsTemp = _Shorts;
          int _Result2 = CncParameterProcessing.WriteMultiple<short> ( _CncData , _ShortsTemp );
          _ShortValue.IsChanged = false;
          return 1;
      }
      // Reached when a cast in either branch comes back null, or when the type is neither Byte nor
      // Word.
      return 0;
    }
  }
}

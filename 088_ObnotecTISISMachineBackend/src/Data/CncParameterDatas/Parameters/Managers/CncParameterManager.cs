using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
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
    /// <summary>
    /// Administrador de parámetros CNC.
    /// </summary>
    public partial class CncParameterManager : CncParameterManagerBase
    {
        /// <summary>
        /// Construye la clase <see cref="CncParameterManager"/>.
        /// </summary>
        public CncParameterManager(Machine _Machine) :
            base(_Machine)
        {
            // This sets the data type so the base manager treats these entries as CNC parameters.
            TypeParameter = EnumCncDataType.Parameter;
        }

        /// <summary>
        /// Crea la información de un parámetro.
        /// </summary>
        /// <param name="_ParameterNumber">Número del parámetro a crear.</param>
        /// <returns>Información del parámetro.</returns>
        protected override CncParameterBase CreateParameterData(ushort _ParameterNumber)
        {
            // Cached parameters are returned before any controller call is made, so each parameter
            // number is built at most once per manager.
            if (dctParametersCache.ContainsKey(_ParameterNumber)) return dctParametersCache[_ParameterNumber];

            //Obtener dirección
            var lngAddress = MonitorWrapper.GetParamPointer(MonitorWrapper.GetMaxNumberParameters(), (short)_ParameterNumber);

            //Si no existe la dirección,
            if (lngAddress == null) return null;

            //Actualizar los límites.
            UpdateLimits(lngAddress.NumberOfElements);
            UpdateLimits(lngAddress.GetParameterNumberToRead());
            UpdateLimits(lngAddress.ParameterNumber);

            //Crear parámetro.
            var objCncParameter = CreateParameterData(lngAddress.GetInformation(), lngAddress.GetParameterNumberToRead());
            // The axis number, data type and address information must be set before caching.
            // SetData later reads them back to build the write request.
            objCncParameter.AddAxisNumber(lngAddress.AxisNumber);
            objCncParameter.SetPmcDataType(lngAddress.GetInformation());
            objCncParameter.SetInformation(lngAddress);

            //Guardar en la caché.
            dctParametersCache.Add(_ParameterNumber, objCncParameter);

            //Devolver el parámetro.
            return objCncParameter;
        }

        /// <summary>
        /// Inicializa la información.
        /// </summary>
        protected override void InitializeInfo()
        {
            //Obtener el máximo número de parámetros.
            ushort shtMaxNumber = MonitorWrapper.GetMaxNumberParameters();

            //Inicializar.
            m_Minimum = MonitorWrapper.GetAvaliableMinimunParameter(shtMaxNumber);
            m_Maximum = MonitorWrapper.GetAvaliableMaximunParameter(shtMaxNumber);
            // The total is taken from the same maximum as the minimum and maximum, so all three
            // limits refer to the same parameter range.
            m_TotalNubmer = MonitorWrapper.GetMaxNumberParameters(shtMaxNumber);
        }

        /// <summary>
        /// Lee la información de un grupo de parámetros consecutivos.
        /// </summary>
        /// <param name="_FocasHandle">Manejador Focas.</param>
        /// <param name="_Number">Número mínimo del parámetro a leer.</param>
        /// <param name="_NumberToRead">Número máximo de los parámetros a leer.</param>
        protected override List<CncParameterInfoBase> ReadInformation(ushort _FocasHandle, short _Number, short _NumberToRead)
        {
            // Each pointer returned by the wrapper is cast to the base info type. An element of
            // any other type would throw InvalidCastException here.
            return MonitorWrapper.GetParamPointer(_FocasHandle, _Number, _NumberToRead).Cast<CncParameterInfoBase>().ToList();
        }

        /// <summary>
        /// Obtiene el máximo número de parámetros a leer al mismo tiempo.
        /// </summary>
        protected override int GetMaximumToRead()
        {
            return GeneralConstants.MaximumParametersToRead;
        }

        /// <summary>
        /// Devuelve el tipo de parámetro.
        /// </summary>
        protected override CncDataParameterBase GetInstance(EnumPmcDataType _ValueType, ushort _ParameterNumber)
        {
            switch (_ValueType)
            {
                case EnumPmcDataType.Byte:
                // Boolean parameters are stored in a byte-sized object, which matches the
                // BOYLEAN-to-BYTE folding done when writing.
                case EnumPmcDataType.Bool:
                    return new ByteCncParameter(_ParameterNumber);
                case EnumPmcDataType.Word:
                    return new ShortCncParameter(_ParameterNumber);
                case EnumPmcDataType.Long:
                    return new IntCncParameter(_ParameterNumber);
                case EnumPmcDataType.Real:
                    return new RealCncParameter(_ParameterNumber);
                default:
                    // Types that are not listed give null, so the caller has to handle parameters
                    // it cannot represent.
                    return null;
            }
        }

        /// <summary>
        /// Escribe el parámetro.
        /// </summary>
        /// <param name="_CncParameter">parámetro que escribir.</param>
        public override bool SetData(CncDataParameterBase _CncParameter)
        {
            //Obtener el parámetro adecuado.
            var objCncParameter = _CncParameter as CncParameterBase;

            //Si el parámetro es correcto,
            if (objCncParameter != null)
            {
                //Obtener el tipo de información del PMC adecuado (si es booleano, entonces es BYTE).
                var enmPmcDataType = objCncParameter.GetInformation().GetInformation();
                // Boolean parameters have no write branch of their own, so they are folded into
                // BYTE here. Without this line a BOOLEAN value would match no case in the switches
                // below and nothing would be written.
                if (enmPmcDataType == EnumPmcDataType.Bool) enmPmcDataType = EnumPmcDataType.Byte;

                //Guardar según la forma de guardado.
                var struAddress = objCncParameter.GetInformation();

                switch (struAddress.Type)
                {
                    case EnumParameterArrangeType.Independent:
                    case EnumParameterArrangeType.MachineGroup:

                        //Establecer los datos.
                        var cdtPmcWrite = new CncData();
                        cdtPmcWrite.SetAxisNumber(objCncParameter.AxisNumber);
                        cdtPmcWrite.SetParameterType(objCncParameter.Name);
                        cdtPmcWrite.SetPmcDataType(enmPmcDataType);
                        cdtPmcWrite.SetAddress(objCncParameter.Address);
                        cdtPmcWrite.SetOffset((short)objCncParameter.Offset);

                        //Dependiendo del tipo de parámetro, guardar el nuevo valor.
                        switch (enmPmcDataType)
                        {
                            case EnumPmcDataType.Byte:
                                Write<byte>(cdtPmcWrite, _CncParameter);
                                break;
                            case EnumPmcDataType.Word:
                                Write<short>(cdtPmcWrite, _CncParameter);
                                break;
                            case EnumPmcDataType.Long:
                                Write<int>(cdtPmcWrite, _CncParameter);
                                break;
                        }
                        break;

                    case EnumParameterArrangeType.Axis:
                    case EnumParameterArrangeType.Spindle:

                        // Axis-arranged parameters need the machine to know how many axes there
                        // are. Without a machine handler this method returns false, and that is
                        // the only path that does.
                        if (HandlerMachine == null) return false;

                        //Obtener los elementos.
                        var shtAxisNumber = HandlerMachine.GetAxisDatas().Convert2NumCNC();

                        //Guardar el parámetro para cada eje.
                        foreach (var objElement in GetElements().Where(_p => _p.GetAxisNumber() == shtAxisNumber && _p.GetNumberCNC() == objCncParameter.GetInformation().Type))
                        {
                            switch (enmPmcDataType)
                            {
                                case EnumPmcDataType.Byte:
                                    Write<byte>(_CncParameter, objElement);
                                    break;
                                case EnumPmcDataType.Word:
                                    Write<short>(_CncParameter, objElement);
                                    break;
                                case EnumPmcDataType.Long:
                                    Write<int>(_CncParameter, objElement);
                                    break;
                            }
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Escribe la información en la PMC.
        /// </summary>
        /// <typeparam name="T">Tipo de información.</typeparam>
        /// <param name="_CncData">Información CNC.</param>
        /// <param name="_CncParameter">Valor del parámetro.</param>
        private int Write<T>(CncData _CncData, CncDataParameterBase _CncParameter) where T : IConvertible
        {
            //Si el valor no ha cambiado, salir.
            if (!_CncParameter.Value.IsChanged) return 0;

            //Obtener el valor como parámetro.
            if (_CncParameter is CncParameterBase cncParameter)
            {
                //Transformar a parámetro correcto.
                if (cncParameter.Value is CncParameterValue<T> cncParameterValue)
                {
                    //Guardar el nuevo valor.
                    CncParameterProcessing.Write<T>(_CncData, cncParameterValue.Value);

                    //Establecer el valor como no modificado.
                    cncParameterValue.IsChanged = false;
                    return 2;
                }
            }
            return 1;
        }

        /// <summary>
        /// Escribe la información en la PMC.
        /// </summary>
        /// <typeparam name="T">Tipo de información.</typeparam>
        /// <param name="_CncParameter">Parámetro a guardar.</param>
        /// <param name="_CncElementParameter">Elemento del parámetro que escribir.</param>
        private int Write<T>(CncDataParameterBase _CncParameter, ElementParameterBase _CncElementParameter) where T : IConvertible
        {
            //Si el valor del parámetro no ha cambiado, salir.
            if (_CncParameter.Value != null && !_CncParameter.Value.IsChanged) return 1;

            //Obtener el tipo de información del PMC adecuado (si es booleano, entonces es BYTE).
            var objPmcDataType = _CncParameter.GetPmcDataType();
            if (objPmcDataType == EnumPmcDataType.Bool) objPmcDataType = EnumPmcDataType.Byte;

            //Obtener el valor como parámetro.
            var cncParameter = _CncParameter as CncParameterBase;

            if (cncParameter != null)
            {
                // This cast only succeeds when the value holds one entry per element with type T.
                // A single plain value falls through and returns 1 without writing anything.
                if (cncParameter.Value is CncElementParameterValue<ElementParameterBase, T> values)
                {
                    //Si el elemento del parámetro tiene valores.
                    if (values.Values.ContainsKey(_CncElementParameter))
                    {
                        //Obtener el valor del elemento del parámetro,
                        var objCncValueParameterElement = values.Values[_CncElementParameter];

                        //Si el elemento ha cambiado,
                        if (objCncValueParameterElement.IsChanged)
                        {
                            //Establecer los datos.
                            var cdtPmcWrite = new CncData();
                            cdtPmcWrite.SetAxisNumber(cncParameter.AxisNumber);
                            cdtPmcWrite.SetAddress(cncParameter.Address);
                            cdtPmcWrite.SetParameterType(cncParameter.Name);
                            cdtPmcWrite.SetPmcDataType(objPmcDataType);
                            // The element offset is added to the parameter's base offset, so each
                            // axis element is written at its own place inside the parameter. For
                            // example, a base offset of 4 and an element offset of 2 gives an
                            // offset of 6.
                            cdtPmcWrite.SetOffset((short)(_CncElementParameter.GetOffset() + cncParameter.Offset));

                            //Guardar el nuevo valor.
                            CncParameterProcessing.Write<T>(cdtPmcWrite, objCncValueParameterElement.Value);

                            objCncValueParameterElement.IsChanged = false;
                        }
                    }
                    //Establecer el valor como no modificado.
                    values.IsChanged = false;
                    return 2;
                }
            }
            return 1;
        }
    }
}

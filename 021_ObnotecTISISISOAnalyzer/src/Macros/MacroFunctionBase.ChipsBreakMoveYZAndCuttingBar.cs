using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Clase base para las funciones especiales.
    /// </summary>
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Cincelar (Chips Break).
        /// </summary>
        /// <param name="_Feed"></param>
        /// <param name="_Increment"></param>
        /// <param name="_Dwell"></param>
        /// <param name="_Retract"></param>
        /// <param name="_StartPositionY"></param>
        /// <param name="_FinalPositionY"></param>
        /// <param name="_StartPositionZ"></param>
        /// <param name="_FinalPositionZ"></param>
        /// <param name="_PercentFastReapproach">Porcentaje que ha desplazarse rápidamente, y el resto a la velocidad de cincelar.</param>
        public void ChipsBreakMoveYZ(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionY, double _FinalPositionY, double _StartPositionZ, double _FinalPositionZ, double _PercentFastReapproach = 80d)
        {
            int _NumMove = 0;                                               //Contador de Número de desplazamiento efectuados en la operación.
            double _DistYInit_Final = _FinalPositionY - _StartPositionY;    //Distancia Inicial a Final en Y.
            double _DistZInit_Final = _FinalPositionZ - _StartPositionZ;    //Distancia Inicial a Final en Z.
            short _SignY = (short)_DistYInit_Final.Sign();                  //Signo del desplazamiento en Y.
            short _SignZ = (short)_DistZInit_Final.Sign();                  //Signo del desplazamiento en Z.
            // Pass count is the straight-line distance over the step, rounded up, less the first
            // bite and the closing move: a 10 by 0 path with a 3 step gives ceil(3.33) - 2 = 2
            // loop passes.
            int _NMoveChipsBreak = (int)Math.Ceiling((_DistYInit_Final * _DistYInit_Final + _DistZInit_Final * _DistZInit_Final).Sqrt().Abs() / _Increment) - 2;     //Número de desplazamientos toral
            // Both distances go in as absolute values, so the angle stays between 0 and 90 degrees
            // and direction is carried only by the two signs.
            double _Tangent = Math.Atan2(_DistZInit_Final.Abs(), _DistYInit_Final.Abs());   //Tangente entre los dos puntos; Proporcional de Z a X
            double _XIncrement = Math.Cos(_Tangent) * _Increment;                           //Cuanto se desplaza en X;
            double _YIncrement = Math.Sin(_Tangent) * _Increment;                          //Cuanto se desplaza en Y;
            double _XRetract = Math.Cos(_Tangent) * _Retract;                               //Distancia de retracción en X;
            double _YRetract = Math.Sin(_Tangent) * _Retract;                               //Distancia de retracción en Y;
            // Only this share of the retract is won back at rapid; the remaining 20% with the
            // default is covered at feed inside the next bite, so the tool never rapids into the
            // face it has just cut.
            double _XRTRFast = _XRetract / 100d * _PercentFastReapproach;
            double _YRTRFast = _YRetract / 100d * _PercentFastReapproach;

            DataLaunchRequest();

            SetG94();

            // First bite is taken outside the loop, so the path always holds at least one cut, one
            // retract and one dwell, even when the loop runs zero times.
            MoveYZ(V: _XIncrement * _SignY, W: _YIncrement * _SignZ, F: _Feed);
            RapidMoveYZ(V: _XRetract * (_SignY * -1), W: _YRetract * (_SignZ * -1));
            Dwell(_Dwell);

            // The counter starts at zero and is not reset elsewhere, so the loop runs exactly the
            // pass count.
            for (; _NumMove < _NMoveChipsBreak; _NumMove++)
            {
                RapidMoveYZ(V: _XRTRFast * _SignY, W: _YRTRFast * _SignZ);
                // The feed move adds back the slow part of the retract, so each cycle still
                // advances the tool by one full step along the path.
                MoveYZ(V: (_XIncrement + (_XRetract - _XRTRFast)) * _SignY, W: (_YIncrement + (_YRetract - _YRTRFast)) * _SignZ, F: _Feed);
                RapidMoveYZ(V: _XRetract * (_SignY * -1), W: _YRetract * (_SignZ * -1));
                Dwell(_Dwell);
            }

            // Closes the last retract at rapid, then the final feed move goes to the absolute end
            // point, which covers the shortfall left by the rounded pass count.
            RapidMoveYZ(V: _XRTRFast * _SignY, W: _YRTRFast * _SignZ);
            MoveYZ(Y: _FinalPositionY, Z: _FinalPositionZ, F: _Feed);

            // Launch data is handed over before the program is closed; the call is skipped when no
            // handler is attached.
            OnTransferLaunchData?.Invoke(this);
            CloseProgram();
        }

        /// <summary>
        /// Corte con cinta
        /// </summary>
        public void CuttingBar()
        {
            // Every configured position falls back to 0 when the rule gives no value.
            double _BarExitX = Rule.AnalyNumber(this, "FANALY2:ULLAÇADA SORTIDA CINTA%X", 0, true, true) ?? 0;
            double _BarExitY = Rule.AnalyNumber(this, "FANALY2:ULLAÇADA SORTIDA CINTA%Y", 0, true, true) ?? 0;
            double _BarExitZ = Rule.AnalyNumber(this, "FANALY2:ULLAÇADA SORTIDA CINTA%Z", 0, true, true) ?? 0;

            double _SafePositionYCut = Rule.AnalyNumber(this, "FANALY2:TORNATGE SEGURETAT SOBRE CINTA_Y", 0, true, true) ?? 0;
            double _SafePositionZCut = Rule.AnalyNumber(this, "FANALY2:TORNATGE SEGURETAT SOBRE CINTA_Z", 0, true, true) ?? 0;
            double _SafePositionXCut = Rule.AnalyNumber(this, "FANALY2:TORNATGE SEGURETAT SOBRE CINTA_X", 0, true, true) ?? 0;

            double _EndCutPositionY = Rule.AnalyNumber(this, "CINTA ACABAR CORTE FINAL_Y", 0, true, true) ?? 0;
            double _EndCutPositionZ = Rule.AnalyNumber(this, "CINTA ACABAR CORTE FINAL_Z", 0, true, true) ?? 0;


             // When no tool is loaded this only writes a warning comment and the cut still goes
             // ahead.
             CurrentToolExist();

            this.SetG95();
            this.SetG7();
            // A zero Z end position means no Z end is set up, so only Y is driven; otherwise Y is
            // reached at the safe Z height first and Z is driven in afterwards.
            if (_EndCutPositionZ != 0)
            {
                this.MoveYZ(AbsoluteOrIncrement: 1, Y: _EndCutPositionY, Z: _SafePositionZCut);
                this.MoveYZ(AbsoluteOrIncrement: 1, Y: _EndCutPositionY, Z: _EndCutPositionZ);
            }
            else
            {
                this.MoveYZ(AbsoluteOrIncrement: 1, Y: _EndCutPositionY);
            }
        }

        /// <summary>
        /// (ONLY TISIS CODE)   Obtiene la herramienta y verifica que haya una cargada.
        /// </summary>
        protected void CurrentToolExist()
        {
            // COMPROVEM QUE LA EINA ESTA CARREGADA O NO
            if (!GeneratedCycle.MachineOperating.Tools.ContainsKey(CurrentTool()))
            {
                // Passing null as the arguments writes the resource text as it is.
                WriteComment(DncLibResources.String(_TISIS.NO_TOOL_LOADED), null);
            }
        }

        /// <summary>
        /// (ONLY TISIS CODE)   Obtiene la herramienta indicada y verifica que esté cargada.
        /// </summary>
        protected void ToolExist(int _ToolNumber, int _CorrectorNumber)
        {
            // COMPROVEM QUE LA EINA ESTA CARREGADA O NO
            if (!GeneratedCycle.MachineOperating.Tools.ContainsKey(_ToolNumber * 100000 + _CorrectorNumber))
            {
                // Tool key is tool number times 100000 plus corrector, so tool 3 with corrector 2
                // looks up 300002.
                List<object> _Args = new List<object>();
                _Args.Add(string.Concat(new string[] { DncLibResources.String(_TISIS.NO_TOOL_LOADED), _ToolNumber.ToString(), " ; ", _CorrectorNumber.ToString(), DncLibResources.String(_TISIS.IS_NOT_LOADED) }));
                WriteComment("{0}", _Args);
            }
        }

        /// <summary>
        /// Setear los datos del eje deseado para trabajar la función.
        /// </summary>
        /// <param name="_UsualName">Nombre del eje a cambiar pero el nombre que este usualmente conocido.</param>
        /// <param name="_Direction">Dirección de mecanizado en el eje deseado.</param>
        /// <returns></returns>
        protected Axis SetUsableAxis(string _UsualName, EnumAxisDirection _Direction)
        {
            Tuple<int, Axis> _UsualAxis = SearchAxis(_UsualName);   //Busqueda del canal y del eje en los canales de la máquina.

            if (_UsualAxis == null)
            {
                WriteComment("ERROR: Desconocido eje ISIS: ", null);
                return null;
            }

            // The axis is marked as used on the current channel, even when it was found on another
            // channel.
            GeneratedCycle.MachineOperating.Channel[GeneratedCycle.CurrentChannel].AddUsedAxis(_UsualAxis.Item2);

            // The check keeps each axis in the list only once when the same name is set more than
            // once.
            if (!GeneratedCycle.AxisToCalc.Contains(_UsualAxis.Item2))        //Si el eje encontrado no está entre los ejes a mecanizar, entonces metemos el eje en la lista.
            {
                GeneratedCycle.AxisToCalc.Add(_UsualAxis.Item2);
            }

            return _UsualAxis.Item2;
        }

        /// <summary>
        /// Busca el eje relacionado del nombre que se testea.
        /// </summary>
        /// <param name="_UsualName"></param>
        /// <returns></returns>
        protected Tuple<int, Axis> SearchAxis(string _UsualName)
        {
            Axis _Axis = null;
            // Channel stays 1 only while nothing is found; on a miss null is returned, so that
            // value never leaks out.
            int _Channel = 1;

            foreach (KeyValuePair<int, Channel> _ChannelPair in GeneratedCycle.MachineOperating.Channel)
            {
                foreach (KeyValuePair<string, Axis> _EixPair in _ChannelPair.Value.AvailableAxis)
                {
                    if (_EixPair.Value.UsualName == _UsualName)
                    {
                        _Axis = _EixPair.Value;
                        _Channel = _ChannelPair.Key;
                        // The first match wins; later channels or axes with the same usual name
                        // are never looked at.
                        break;
                    }
                }

                if (_Axis != null)
                {
                    break;
                }
            }
            if (_Axis == null)
            {
                return null;
            }

            return new Tuple<int, Axis>(_Channel, _Axis);
        }
    }
}

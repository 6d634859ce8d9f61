using Obnotec.TISIS.MachineBackend.Wrapper;

namespace TISIS.MachineBackend.Access.Alarm
{
    /// <summary>
    ///     Noms sous lesquels le décodage des alarmes lit et écrit une alarme.
    /// </summary>
    public partial class FanucAlarm
    {
        public long Num { get => this.Number; set => this.Number = value; }
        public string Text { get => this.Message; set => this.Message = value; }
        public string TypeText { get => this.Type_Str; set => this.Type_Str = value; }

        public string GetTypeText(EnumAlarmType _AlarmType) => this.GetAlarmType_Text(_AlarmType);

        public bool IsEqual(FanucAlarm _Alarm) => this.equals(_Alarm);
    }

    /// <summary>
    ///     Noms sous lesquels AlarmAccess remplit la liste des alarmes d'un canal.
    /// </summary>
    public partial class FanucAlarmList
    {
        public void InitListAlarm() => this.StartDecodeAlarm();

        /// <summary>
        ///     Alarmes CNC du canal (l'état arrêt n'est pas utilisé par le décodage).
        /// </summary>
        public void FillFanucAlarmList(FocasWrapper.ODBALMMSG2 _ListAlarm, int _NbAlm, short _Channel, bool _IsStop)
        {
            this.DecodeAlarm(_ListAlarm, _NbAlm, _Channel);
        }

        /// <summary>
        ///     Messages opérateur du canal (l'état arrêt n'est pas utilisé par le décodage).
        /// </summary>
        public void FillFanucOperatorMessageList(FocasWrapper.OPMSG3 _Msg, short _Channel, int _NumberDecodeAlarm, bool _IsStop)
        {
            this.DecodeMsg(_Msg, _Channel, _NumberDecodeAlarm);
        }
    }
}

/*
 * Holds the data of one CNC alarm, and the event argument that carries a list of such alarms to
 * subscribers. FanucAlarm is a plain record of number, type, type text, message, channel and date,
 * and EventArgsAlarm only wraps a List<FanucAlarm>. Two alarms are matched with equals on their
 * identifying fields. GetAlarmType_Text turns an EnumAlarmType into a text code, and nothing here
 * sets Type_Str.
 */
using System;
using System.Collections.Generic;
using TISIS.MachineBackend.Common;

namespace TISIS.MachineBackend.Access.Alarm
{
    /// <summary>
    /// Définition du paquet EventArgsAlarm permettant de transmettre aux clients le message associé à l'événement 
    /// </summary>
    public class EventArgsAlarm : EventArgs
    {
        /// <summary>
        /// Variable membre interne
        /// </summary>
        private List<FanucAlarm> m_EventAlarmList;

        /// <summary>
        /// Variable retournée en lecture
        /// </summary>
        public List<FanucAlarm> EventAlarmList
        {
            get { return m_EventAlarmList; }
            set { m_EventAlarmList = value; }
        }


        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_EventAlarmList">Message associé à l'événement</param>
        public EventArgsAlarm(List<FanucAlarm> _EventAlarmList)
            : base()
        {
            // The caller's list instance is stored as a reference, not copied, so later changes to
            // that list show through EventAlarmList.
            this.EventAlarmList = _EventAlarmList;
        }
    }

    /// <summary>
    /// Description de l'alarme
    /// </summary>
    public partial class FanucAlarm
    {

        /// <summary>
        /// Variable membre interne
        /// </summary>
        private long m_Number;
        private EnumAlarmType m_Type;
        /// <summary>
        /// Independent of m_Type: changing Type does not update it, and GetAlarmType_Text returns a
        /// code without assigning it here.
        /// </summary>
        private string m_Type_Str;
        private string m_Message;
        private short m_Channel;
        /// <summary>
        /// Date takes no part in equals, so the same alarm seen at two different times still
        /// matches.
        /// </summary>
        private DateTime m_Date;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public FanucAlarm()
        {
        }

        /// <summary>
        /// Variable retournée en lecture
        /// </summary>
        public long Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        public EnumAlarmType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string Type_Str
        {
            get { return m_Type_Str; }
            set { m_Type_Str = value; }
        }

        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }

        public short Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }

        public DateTime Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        /// <summary>
        /// The lower-case name makes this a separate method rather than an override of
        /// Object.Equals, so collections relying on Equals or hashing do not call it. A null
        /// argument throws NullReferenceException at the first field access.
        /// </summary>
        public bool equals(FanucAlarm _Alarm)
        {
            if (this.Number == _Alarm.Number
                && this.Message == _Alarm.Message
                && this.Type == _Alarm.Type
                && this.Channel == _Alarm.Channel)
            {
                return true;
            }
            return false;
        }

        //Récupération du type de l'alarme
        public string GetAlarmType_Text(EnumAlarmType _AlarmType)
        {
            // Each of the 22 listed types maps to its own code, in sequence from T00062 to T00083.
            // Any other value, such as an undefined integer cast to the enum, returns an empty
            // string. The method reads no instance state.
            switch (_AlarmType)
            {
                case EnumAlarmType.OT: return "T00062";
                case EnumAlarmType.SW: return "T00063";
                case EnumAlarmType.PW: return "T00064";
                case EnumAlarmType.IO: return "T00065";
                case EnumAlarmType.PS: return "T00066";
                case EnumAlarmType.PC: return "T00067";
                case EnumAlarmType.SP: return "T00068";
                case EnumAlarmType.DS: return "T00069";
                case EnumAlarmType.IE: return "T00070";
                case EnumAlarmType.BG: return "T00071";
                case EnumAlarmType.SR: return "T00072";
                case EnumAlarmType.RT: return "T00073";
                case EnumAlarmType.MC: return "T00074";
                case EnumAlarmType.EX: return "T00075";
                case EnumAlarmType.SU: return "T00076";
                case EnumAlarmType.SV: return "T00077";
                case EnumAlarmType.OH: return "T00078";
                case EnumAlarmType.DR: return "T00079";
                case EnumAlarmType.AX: return "T00080";
                case EnumAlarmType.SY: return "T00081";
                case EnumAlarmType.PB: return "T00082";
                case EnumAlarmType.MT: return "T00083";
                default:
                    return "";
            }
        }
    }
}

/*
 * Tracks the alarms and operator messages read from a FOCAS controller and works out which ones
 * appeared or cleared between two polls. A poll starts with StartDecodeAlarm, which moves the
 * current list into AlarmListOld and empties AlarmList. DecodeAlarm, DecodeMsg or the public
 * AddAlarm then refill AlarmList. MakeRaiseUpList and MakeRaiseDownList compare the two lists with
 * FanucAlarm.IsEqual, so they only give meaningful results after that sequence has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;


namespace TISIS.MachineBackend.Access.Alarm
{
    public partial class FanucAlarmList
    {
        /// <summary>
        /// The four lists are created before ClearAlarm runs, because ClearAlarm calls Clear on
        /// AlarmList and would fail on a null list.
        /// </summary>
        public FanucAlarmList()
        {
            AlarmList = new List<FanucAlarm>();
            AlarmListOld = new List<FanucAlarm>();
            AlarmListRaiseUp = new List<FanucAlarm>();
            AlarmListRaiseDown = new List<FanucAlarm>();
            ClearAlarm();
        }

        /// <summary>
        /// Alarms collected during the current poll.
        /// </summary>
        public List<FanucAlarm> AlarmList { get; set; }
        /// <summary>
        /// Snapshot of AlarmList taken by StartDecodeAlarm, used as the previous state for
        /// comparison.
        /// </summary>
        public List<FanucAlarm> AlarmListOld { get; set; }
        /// <summary>
        /// Filled by MakeRaiseUpList with alarms present now but absent from the previous poll.
        /// </summary>
        public List<FanucAlarm> AlarmListRaiseUp { get; set; }
        /// <summary>
        /// Filled by MakeRaiseDownList with alarms present in the previous poll but absent now.
        /// </summary>
        public List<FanucAlarm> AlarmListRaiseDown { get; set; }

        /// <summary>
        /// Linear scan of AlarmList using IsEqual. It returns false when the list is empty.
        /// </summary>
        public bool AlarmExist(FanucAlarm _NewAlm)
        {
            bool Result = false;

            foreach (FanucAlarm alm in AlarmList)
            {
                if (alm.IsEqual(_NewAlm))
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }
        public void ClearAlarm()
        {
            AlarmList.Clear();
        }
        /// <summary>
        /// Builds a FanucAlarm from raw controller fields, stamps it with the current time and
        /// appends it to AlarmList.
        /// </summary>
        private void AddAlarm(short _Num, long _Date, EnumAlarmType _Type, string _Text, short _lenText, bool _InChinese = false)
        {
            string s = _Text.Replace("ALARM*", "");

            // Text is cut to _lenText characters only when it is longer and _lenText is nonzero,
            // so a length of zero keeps the whole string.
            if (s.Length > _lenText)
            {
                if (_lenText != 0)
                {
                    s = s.Substring(0, _lenText);
                }
            }

            // The text is re-encoded to bytes with one named encoding and decoded with another.
            // Both names must resolve through Encoding.GetEncoding.
            if (_InChinese)
            {
                s = Encoding.GetEncoding("[Ch_").GetString(Encoding.GetEncoding("]").GetBytes(s));
            }


            FanucAlarm msg = new FanucAlarm();
            msg.Num = _Date;
            msg.Type = _Type;
            msg.TypeText = msg.GetTypeText(_Type);
            msg.Text = s;
            msg.Channel = _Num;

            // The date records when this poll saw the alarm, not when the controller raised it.
            msg.Date = DateTime.Now;
            AlarmList.Add(msg);
        }

        /// <summary>
        /// Appends an already built alarm after stripping "ALARM*" from its text. Null or empty
        /// text is left as is.
        /// </summary>
        public void AddAlarm(FanucAlarm _Alarm)
        {
            if (!string.IsNullOrEmpty(_Alarm.Text))
            {
                _Alarm.Text = _Alarm.Text.Replace("ALARM*", "");
            }

            AlarmList.Add(_Alarm);
        }

        /// <summary>
        /// Must be called before decoding a new poll. Without it, the current list keeps growing
        /// and the raise lists compare against stale data.
        /// </summary>
        public void StartDecodeAlarm()
        {
            AlarmListOld.Clear();
            
            foreach (FanucAlarm almsg in AlarmList)
            {
                AlarmListOld.Add(almsg);
            }

            ClearAlarm();
        }
        /// <summary>
        /// Adds the first _NbAlm of the fixed fields msg1 to msg10. Zero or a negative count adds
        /// nothing, and any count above 10 still adds only ten.
        /// </summary>
        public void DecodeAlarm(ODBALMMSG2 _ListAlarm, int _NbAlm, short _Channel, bool _InChinese = false)
        {
            if (_NbAlm >= 1)
            {
                AddAlarm(_Channel, _ListAlarm.msg1.alm_no, (EnumAlarmType)_ListAlarm.msg1.type, _ListAlarm.msg1.alm_msg, _ListAlarm.msg1.msg_len, _InChinese);
            }

            if (_NbAlm >= 2)
            {
                AddAlarm(_Channel, _ListAlarm.msg2.alm_no, (EnumAlarmType)_ListAlarm.msg2.type, _ListAlarm.msg2.alm_msg, _ListAlarm.msg2.msg_len, _InChinese);
            }

            if (_NbAlm >= 3)
            {
                AddAlarm(_Channel, _ListAlarm.msg3.alm_no, (EnumAlarmType)_ListAlarm.msg3.type, _ListAlarm.msg3.alm_msg, _ListAlarm.msg3.msg_len, _InChinese);
            }

            if (_NbAlm >= 4)
            {
                AddAlarm(_Channel, _ListAlarm.msg4.alm_no, (EnumAlarmType)_ListAlarm.msg4.type, _ListAlarm.msg4.alm_msg, _ListAlarm.msg4.msg_len, _InChinese);
            }

            if (_NbAlm >= 5)
            {
                AddAlarm(_Channel, _ListAlarm.msg5.alm_no, (EnumAlarmType)_ListAlarm.msg5.type, _ListAlarm.msg5.alm_msg, _ListAlarm.msg5.msg_len, _InChinese);
            }

            if (_NbAlm >= 6)
            {
                AddAlarm(_Channel, _ListAlarm.msg6.alm_no, (EnumAlarmType)_ListAlarm.msg6.type, _ListAlarm.msg6.alm_msg, _ListAlarm.msg6.msg_len, _InChinese);
            }

            if (_NbAlm >= 7)
            {
                AddAlarm(_Channel, _ListAlarm.msg7.alm_no, (EnumAlarmType)_ListAlarm.msg7.type, _ListAlarm.msg7.alm_msg, _ListAlarm.msg7.msg_len, _InChinese);
            }

            if (_NbAlm >= 8)
            {
                AddAlarm(_Channel, _ListAlarm.msg8.alm_no, (EnumAlarmType)_ListAlarm.msg8.type, _ListAlarm.msg8.alm_msg, _ListAlarm.msg8.msg_len, _InChinese);
            }

            if (_NbAlm >= 9)
            {
                AddAlarm(_Channel, _ListAlarm.msg9.alm_no, (EnumAlarmType)_ListAlarm.msg9.type, _ListAlarm.msg9.alm_msg, _ListAlarm.msg9.msg_len, _InChinese);
            }

            if (_NbAlm >= 10)
            {
                AddAlarm(_Channel, _ListAlarm.msg10.alm_no, (EnumAlarmType)_ListAlarm.msg10.type, _ListAlarm.msg10.alm_msg, _ListAlarm.msg10.msg_len, _InChinese);
            }
        }

        /// <summary>
        /// Extracts a number written in square brackets and the text that precedes the bracket. It
        /// returns false and resets both outputs when no valid number is found.
        /// </summary>
        private bool GetPmcm(string _str, int _MinRange, int _MaxRange, out short _Num, out string _Res)
        {
            _Num = 2344;
            _Res = "";

            string s = _str;
            bool ret = false;

            // A bracket at position 0 is rejected, because there would be no preceding text to
            // return.
            int index = s.IndexOf("[");
            if (index > 0)
            {
                string s1 = s.Substring(index);
                ret = Int16.TryParse(s1.Substring(1).Split(']')[0], out _Num);

                if (ret)
                {
                    // The range check here is inclusive at both ends, while DecodeMsg's own datano
                    // check excludes the maximum.
                    if ((_Num >= _MinRange) && (_Num <= _MaxRange))
                    {
                        // Example: for s = "ABC [12] PMCM", s1 is "[12] PMCM" and s1 without its
                        // first character starts at index 5. The method returns Substring(0, 4),
                        // which is "ABC ".
                        _Res = s.Substring(0, s.IndexOf(s1.Remove(0, 1)) - 1);
                    }
                    else
                    {
                        ret = false;
                    }



                }
            }

            // On any failure, including a number out of range, both outputs go back to their
            // defaults so callers never see partial results.
            if (!ret)
            {
                _Num = 2344;
                _Res = "";
            }

            return ret;
        }

        /// <summary>
        /// Turns the five operator message slots into alarms. A slot is used directly when its
        /// datano is in range. Otherwise, if its text contains "PMCM" after the first character,
        /// the number and text are parsed out of it with GetPmcm.
        /// </summary>
        public void DecodeMsg(OPMSG3 _Msg, short _Channel, int _NumberDecodeAlarm, bool _InChinese = false)
        {
            short NumPmcm = 2344;
            string StrMsg = "";

            int MinRangeMessage = 1;
            // Example: with _NumberDecodeAlarm = 10, Min is 1 and Max is 11. Direct datano values
            // 1 to 10 are accepted, while GetPmcm accepts bracketed numbers 1 to 11.
            int MaxRangeMessage = MinRangeMessage + _NumberDecodeAlarm;

            if ((_Msg.msg1.datano >= MinRangeMessage) && (_Msg.msg1.datano < MaxRangeMessage))
            {
                AddAlarm(_Channel, _Msg.msg1.datano, EnumAlarmType.OPERATOR_MSG_TYPE, _Msg.msg1.data, _Msg.msg1.char_num, _InChinese);
            }
            else
            {
                if (_Msg.msg1.char_num > 0)
                {
                    if (_Msg.msg1.data.IndexOf("PMCM") > 0)
                    {
                        if (GetPmcm(_Msg.msg1.data, MinRangeMessage, MaxRangeMessage, out NumPmcm, out StrMsg))
                        {
                            AddAlarm(_Channel, NumPmcm, EnumAlarmType.OPERATOR_MSG_TYPE, StrMsg, (short)(StrMsg.Length), _InChinese);
                        }
                    }
                }
            }


            if ((_Msg.msg2.datano >= MinRangeMessage) && (_Msg.msg2.datano < MaxRangeMessage))
            {
                AddAlarm(_Channel, _Msg.msg2.datano, EnumAlarmType.OPERATOR_MSG_TYPE, _Msg.msg2.data, _Msg.msg2.char_num, _InChinese);
            }
            else if (_Msg.msg2.char_num > 0)
            {
                if (_Msg.msg2.data.IndexOf("PMCM") > 0)
                {
                    if (GetPmcm(_Msg.msg2.data, MinRangeMessage, MaxRangeMessage, out NumPmcm, out StrMsg))
                    {
                        AddAlarm(_Channel, NumPmcm, EnumAlarmType.OPERATOR_MSG_TYPE, StrMsg, (short)(StrMsg.Length), _InChinese);
                    }
                }
            }

            if ((_Msg.msg3.datano >= MinRangeMessage) && (_Msg.msg3.datano < MaxRangeMessage))
            {
                AddAlarm(_Channel, _Msg.msg3.datano, EnumAlarmType.OPERATOR_MSG_TYPE, _Msg.msg3.data, _Msg.msg3.char_num, _InChinese);
            }
            else if ((_Msg.msg3.char_num > 0) && (_Msg.msg3.data.IndexOf("PMCM") > 0))
            {
                if (GetPmcm(_Msg.msg3.data, MinRangeMessage, MaxRangeMessage, out NumPmcm, out StrMsg))
                {
                    AddAlarm(_Channel, NumPmcm, EnumAlarmType.OPERATOR_MSG_TYPE, StrMsg, (short)(StrMsg.Length), _InChinese);
                }
            }

            if ((_Msg.msg4.datano >= MinRangeMessage) && (_Msg.msg4.datano < MaxRangeMessage))
            {
                AddAlarm(_Channel, _Msg.msg4.datano, EnumAlarmType.OPERATOR_MSG_TYPE, _Msg.msg4.data, _Msg.msg4.char_num, _InChinese);
            }
            else if (_Msg.msg4.char_num > 0)
            {
                if ((_Msg.msg4.data.IndexOf("PMCM") > 0) && (GetPmcm(_Msg.msg4.data, MinRangeMessage, MaxRangeMessage, out NumPmcm, out StrMsg)))
                {
                    AddAlarm(_Channel, NumPmcm, EnumAlarmType.OPERATOR_MSG_TYPE, StrMsg, (short)(StrMsg.Length), _InChinese);
                }
            }

            // Slot 5 alone has an extra first case: type 255 with datano 0 is added under number
            // 9999, keeping its own type and always taking the re-encoding path.
            if ((_Msg.msg5.type == 255) && (_Msg.msg5.datano == 0))
            {
                AddAlarm(_Channel, 9999, (EnumAlarmType)_Msg.msg5.type, _Msg.msg5.data, _Msg.msg5.char_num, true);
            }
            else
            if ((_Msg.msg5.datano >= MinRangeMessage) && (_Msg.msg5.datano < MaxRangeMessage))
            {
                AddAlarm(_Channel, _Msg.msg5.datano, EnumAlarmType.OPERATOR_MSG_TYPE, _Msg.msg5.data, _Msg.msg5.char_num, _InChinese);

            }
            else
            if (_Msg.msg5.char_num > 0)
            {
                if (_Msg.msg5.data.IndexOf("PMCM") > 0)
                {
                    if (GetPmcm(_Msg.msg5.data, MinRangeMessage, MaxRangeMessage, out NumPmcm, out StrMsg))
                    {
                        AddAlarm(_Channel, NumPmcm, EnumAlarmType.OPERATOR_MSG_TYPE, StrMsg, (short)(StrMsg.Length), _InChinese);
                    }
                }
            }
        }

        /// <summary>
        /// An alarm counts as raised when no entry in AlarmListOld is IsEqual to it. The method
        /// returns how many were found.
        /// </summary>
        public int MakeRaiseUpList()
        {
            AlarmListRaiseUp.Clear();

            foreach (FanucAlarm almsg in AlarmList)
            {
                bool Found = false;

                foreach (FanucAlarm almsgO in AlarmListOld)
                {
                    if (almsg.IsEqual(almsgO))
                    {
                        Found = true;
                        break;
                    }
                }

                if (!Found)
                {
                    AlarmListRaiseUp.Add(almsg);
                }
            }

            return AlarmListRaiseUp.Count();
        }

        /// <summary>
        /// Reverse of MakeRaiseUpList: each old alarm with no IsEqual match in AlarmList is
        /// collected, and the method returns the count.
        /// </summary>
        public int MakeRaiseDownList()
        {
            AlarmListRaiseDown.Clear();

            foreach (FanucAlarm almsgO in AlarmListOld)
            {
                bool Found = false;



                foreach (FanucAlarm almsg in AlarmList)
                {
                    if (almsg.IsEqual(almsgO))
                    {
                        Found = true;
                        break;
                    }
                }

                if (!Found)
                {
                    // The old alarm's Date is overwritten with the time the clearance was
                    // detected.
                    almsgO.Date = DateTime.Now;
                    AlarmListRaiseDown.Add(almsgO);
                }
            }

            return AlarmListRaiseDown.Count();
        }
    }
}

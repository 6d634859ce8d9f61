/*
 * Three setup routines on the initialization-program class read controller values through the
 * context obtained for this instance and write derived settings back through it.
 * InitializeDatasForM60 evaluates a selector and three numbers, then writes one of three groups of
 * settings chosen by the selector, or reports a message when no group matches.
 * CheckCorrectGuidebush turns a guide-bush state into exactly one setting write, with the
 * conical-collet flag deciding the write for state 3. InitializeMachineOptions runs only when
 * options are present: it scans each channel's spindles and then each channel's axes for named
 * entries, derives two flags, and finally stores three values. Nothing here keeps state between
 * calls.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using Channel = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel;
using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G900_C1_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Each of the four values comes from a QueueHolder.Evaluate call whose arguments are all
        /// read from embedded data, so this method reads no caller input. The selector picks the
        /// branch.
        /// </summary>
        protected void InitializeDatasForM60()
        {
            int sign = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191324),
                EmbeddedDataReader.ReadDouble(191328),
                EmbeddedDataReader.ReadInt32(191336) != 0, EmbeddedDataReader.ReadInt32(191340) != 0);

            // The inner Evaluate result is passed as the value argument of the outer call, so
            // hundredths is derived in two stages. If the outer result is fractional, the int cast
            // drops the fraction toward zero, so 12.7 becomes 12 and -12.7 becomes -12.
            int hundredths = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191344),
                QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191348),
                    EmbeddedDataReader.ReadDouble(191352),
                    EmbeddedDataReader.ReadInt32(191360) != 0, EmbeddedDataReader.ReadInt32(191364) != 0),
                EmbeddedDataReader.ReadInt32(191368) != 0, EmbeddedDataReader.ReadInt32(191372) != 0);

            // nomOpp and nomValue are declared double but go through an int cast first, so any
            // fractional part is already gone before they are used below.
            double nomOpp = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191376),
                EmbeddedDataReader.ReadDouble(191380),
                EmbeddedDataReader.ReadInt32(191388) != 0, EmbeddedDataReader.ReadInt32(191392) != 0);
            double nomValue = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191396),
                EmbeddedDataReader.ReadDouble(191400),
                EmbeddedDataReader.ReadInt32(191408) != 0, EmbeddedDataReader.ReadInt32(191412) != 0);

            // Zero is the only literal selector value. The other two accepted values are read from
            // embedded data, and any other selector reaches the report branch.
            if (sign == 0)
            {
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191416), EmbeddedDataReader.ReadInt32(191420), EmbeddedDataReader.ReadInt32(191424), null);
                // The same hundredths value is wrapped separately for each of the two value
                // arguments of this one SetValue call.
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191428), ValueConverter.ToValue(this, Holder31.Wrap(hundredths)), InstanceHolder0464.BindValue(this, Holder31.Wrap(hundredths)), null);
                TokenHolder17.SetStatus(this, EmbeddedDataReader.ReadInt32(191432), EmbeddedDataReader.ReadInt32(191436), null);

                // Only the zero branch writes a setting from nomOpp, and it is followed by a
                // second status update. The other two branches each make one status update.
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191440), StaticHolder011.WrapParameter(this, PenRack.Abs(nomOpp)), Zinnia.BindAxis(this, PenRack.Abs(nomOpp)), null);
                TokenHolder17.SetStatus(this, EmbeddedDataReader.ReadInt32(191444), EmbeddedDataReader.ReadInt32(191448), null);
            }
            else if (sign == EmbeddedDataReader.ReadInt32(191452))
            {
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191456), EmbeddedDataReader.ReadInt32(191460), EmbeddedDataReader.ReadInt32(191464), null);
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191468), ValueConverter.ToValue(this, Holder31.Wrap(hundredths)), InstanceHolder0464.BindValue(this, Holder31.Wrap(hundredths)), null);
                TokenHolder17.SetStatus(this, EmbeddedDataReader.ReadInt32(191472), EmbeddedDataReader.ReadInt32(191476), null);
            }
            else if (sign == EmbeddedDataReader.ReadInt32(191480))
            {
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191484), EmbeddedDataReader.ReadInt32(191488), EmbeddedDataReader.ReadInt32(191492), null);
                // This branch writes from nomValue through spindle-oriented wrappers instead of
                // using hundredths. nomValue is used nowhere else.
                InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191496), Holder78.WrapSpindle(this, PenRack.Abs(nomValue)), SpindleBinder.BindSpindle(this, PenRack.Abs(nomValue)), null);
                TokenHolder17.SetStatus(this, EmbeddedDataReader.ReadInt32(191500), EmbeddedDataReader.ReadInt32(191504), null);
            }
            else
            {
                // On this path no setting or status is written; only the message held in string
                // resource 12811 is reported.
                Holder53.Report(this, StringResources.ReadString(12811), null);
            }
        }

        /// <summary>
        /// conicalCollet defaults to false, so callers that omit it get the second of the two
        /// writes for state 3.
        /// </summary>
        protected void CheckCorrectGuidebush(bool conicalCollet = false)
        {
            // The state is read once and tested against cases 0 through 5. Only when it is outside
            // that range is it compared with the embedded-data value in the default branch.
            int guidebush = Sentinel7.ReadState(this);
            switch (guidebush)
            {
                case 0:
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191512), EmbeddedDataReader.ReadInt32(191516), EmbeddedDataReader.ReadInt32(191520), null);
                    break;
                case 1:
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191524), EmbeddedDataReader.ReadInt32(191528), EmbeddedDataReader.ReadInt32(191532), null);
                    break;
                case 2:
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191536), EmbeddedDataReader.ReadInt32(191540), EmbeddedDataReader.ReadInt32(191544), null);
                    break;
                case 3:
                    if (conicalCollet)
                    {
                        InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191548), EmbeddedDataReader.ReadInt32(191552), EmbeddedDataReader.ReadInt32(191556), null);
                    }
                    else
                    {
                        InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191560), EmbeddedDataReader.ReadInt32(191564), EmbeddedDataReader.ReadInt32(191568), null);
                    }
                    break;
                case 4:
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191572), EmbeddedDataReader.ReadInt32(191576), EmbeddedDataReader.ReadInt32(191580), null);
                    break;
                case 5:
                    InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191584), EmbeddedDataReader.ReadInt32(191588), EmbeddedDataReader.ReadInt32(191592), null);
                    break;
                default:
                    // A state outside 0 through 5 that also differs from this embedded value
                    // writes nothing, leaving earlier settings as they were.
                    if (guidebush == EmbeddedDataReader.ReadInt32(191508))
                    {
                        InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191596), EmbeddedDataReader.ReadInt32(191600), EmbeddedDataReader.ReadInt32(191604), null);
                    }
                    break;
            }
        }

        /// <summary>
        /// When HasOptions is false, nothing is scanned or stored.
        /// </summary>
        protected void InitializeMachineOptions()
        {
            if (InstanceHolder57.HasOptions(this))
            {
                // Both flags start from embedded-data defaults. If the scans find no matching
                // spindle or axis, those defaults decide the status and backStop values.
                bool hasTsx = EmbeddedDataReader.ReadInt32(191608) != 0;
                bool hasCmp = EmbeddedDataReader.ReadInt32(191612) != 0;

                // The outer loop goes over all channels; each break below leaves only the inner
                // loop, so the scan continues with the next channel.
                IEnumerator<KeyValuePair<int, Channel>> channels = SelfHolder1092.GetChannels(Rue.GetChannelTable(InstanceHolder0515.GetChannelMap(InstanceHolder0392.GetContext(this))));
                try
                {
                    while (InstanceHolder0964.MoveNext(channels))
                    {
                        KeyValuePair<int, Channel> channel = ChannelCurrent.GetCurrentChannel(channels);
                        IEnumerator<KeyValuePair<string, Spindle>> spindles = RegistryHolder.GetSpindles(InstanceHolder224.GetChannelSpindles(Cinder2.GetValueRef(ref channel)));
                        try
                        {
                            while (InstanceHolder0964.MoveNext(spindles))
                            {
                                KeyValuePair<string, Spindle> spindle = InstanceHolder173.GetCurrentSpindle(spindles);
                                // A spindle whose key equals resource 9025 replaces hasTsx and
                                // ends that channel's scan, so the match in the last channel that
                                // has one wins. Once hasTsx is true, a non-matching spindle ends a
                                // channel's scan early. For example, after channel 1 sets the flag
                                // true, channel 2 stops at its first spindle unless that spindle
                                // matches and overwrites the flag.
                                if (InstanceHolder992.AreEqual(SingletonHolder0084.GetKey(TokenHolder7.GetSpindleKey(ref spindle)), StringResources.ReadString(9025)))
                                {
                                    hasTsx = InstanceHolder574.ReadSpindleKey(TokenHolder7.GetSpindleKey(ref spindle));
                                    break;
                                }
                                else if (hasTsx)
                                {
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            // The finally block disposes every spindle enumerator, even when an
                            // exception leaves the loop.
                            if (spindles != null)
                            {
                                InstanceHolder794.DisposeEnumerator(spindles);
                            }
                        }
                    }
                }
                finally
                {
                    if (channels != null)
                    {
                        InstanceHolder794.DisposeEnumerator(channels);
                    }
                }
                // Only the final hasTsx value matters here; it picks one of two embedded-data
                // values.
                int status = hasTsx ? EmbeddedDataReader.ReadInt32(191620) : EmbeddedDataReader.ReadInt32(191616);

                // A fresh channel enumerator is needed because the first one was disposed above.
                channels = SelfHolder1092.GetChannels(Rue.GetChannelTable(InstanceHolder0515.GetChannelMap(InstanceHolder0392.GetContext(this))));
                try
                {
                    while (InstanceHolder0964.MoveNext(channels))
                    {
                        KeyValuePair<int, Channel> channel = ChannelCurrent.GetCurrentChannel(channels);
                        IEnumerator<KeyValuePair<string, Axis>> axes = InstanceHolder313.GetAxes(SingletonHolder83.GetChannelAxes(Cinder2.GetValueRef(ref channel)));
                        try
                        {
                            while (InstanceHolder0964.MoveNext(axes))
                            {
                                KeyValuePair<string, Axis> axis = InstanceHolder0918.GetCurrentAxis(axes);
                                // The axis scan follows the same pattern as the spindle scan,
                                // matching the name in resource 40495 and updating hasCmp in place
                                // of hasTsx.
                                if (InstanceHolder992.AreEqual(SingletonHolder0084.GetKey(InstanceHolder0034.GetAxisKey(ref axis)), StringResources.ReadString(40495)))
                                {
                                    hasCmp = SelfHolder1222.ReadAxisKey(InstanceHolder0034.GetAxisKey(ref axis));
                                    break;
                                }
                                else if (hasCmp)
                                {
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            // Axis enumerators are disposed per channel, just like the spindle
                            // enumerators.
                            if (axes != null)
                            {
                                InstanceHolder794.DisposeEnumerator(axes);
                            }
                        }
                    }
                }
                finally
                {
                    if (channels != null)
                    {
                        InstanceHolder794.DisposeEnumerator(channels);
                    }
                }
                int backStop = hasCmp ? EmbeddedDataReader.ReadInt32(191628) : EmbeddedDataReader.ReadInt32(191624);

                // This starts from an embedded-data default and is replaced only when a register
                // is found under resource 40495, the same name the axis scan matches.
                double Spindle1FrontSign = EmbeddedDataReader.ReadDouble(191632);
                AxisRegister axi = SelfHolder0322.FindAxisRegister(InstanceHolder0392.GetContext(this), StringResources.ReadString(40495));
                if (axi != null)
                {
                    Spindle1FrontSign = InstanceHolder525.ReadRegisterValue(SelfHolder023.GetRegisterValue(axi));
                }

                // The three values are stored only after both scans have finished, so they reflect
                // the final flags and the register lookup.
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191640), status);
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191644), backStop);
                InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191648), Spindle1FrontSign);
            }
        }
    }
}

/*
 * Writes the post-processor report lines for every M-code group of a generator result into the
 * matching PostProcessorCode entries of postProcessorResult. The format strings are read once at
 * the start, and a line number is derived from the program. An optional preamble is written first.
 * Then the groups are visited in key order, and the entries inside each group are visited in
 * weight order. Each group gets a header, one line per entry and a closing Z line with a
 * separator. Each append is paired with InstanceHolder086 on a table entry from
 * SingletonHolder041, and postProcessorResult's short counter is bumped once per header.
 */
using System.Collections.Generic;
using System.Linq;
using App.Holders;
using TISIS.Generator.Data;

namespace TISIS.Generator
{
    public partial class Generator
    {
        /// <summary>
        /// Builds on generatorResult's grouped collection (InstanceHolder142) and on the per-key
        /// table that SingletonHolder041 returns for this generator. Adds missing group keys to
        /// postProcessorResult as it goes, so the result is changed in place.
        /// </summary>
        private void AppendPostProcessorReport(Obnotec.DNCLib.Part.Data.Program program, GeneratorResult generatorResult, PostProcessorResult postProcessorResult)
        {
            // All format strings are fetched up front and reused for every group and entry, so a
            // change to one resource string changes every matching line.
            string frmOffset = EmbeddedStringReader.ReadString(324);
            string frmZ = EmbeddedStringReader.ReadString(385);
            string frmF = EmbeddedStringReader.ReadString(416);
            string frmS = EmbeddedStringReader.ReadString(455);
            string frmHSC = EmbeddedStringReader.ReadString(504);
            string frmAux = EmbeddedStringReader.ReadString(569);
            string frmAux2 = EmbeddedStringReader.ReadString(636);
            string line = EmbeddedStringReader.ReadString(727);

            // A linear mapping of the program value: multiplier times program value plus offset.
            // For example, a multiplier of 10, an offset of 5 and a program value of 3 give 35.
            // The same line_n is passed to every offset append below, in the preamble and in each
            // group.
            int line_n = SingletonHolder1022.Invoke(program) * EmbeddedResourceReader.ReadInt32(220) + EmbeddedResourceReader.ReadInt32(224);

            // The preamble is written only when SingletonHolder127 returns zero for the grouped
            // collection and at least one of the two generatorResult values passes its threshold.
            // If either test fails, only the per-group output follows.
            if (SingletonHolder127.Invoke(InstanceHolder142.Invoke(generatorResult)) == 0)
            {
                if (SingletonHolder109.Invoke(SingletonHolder070.Invoke(generatorResult)) > EmbeddedResourceReader.ReadInt32(228) || SelfHolder111.Invoke(InstanceHolder032.Invoke(generatorResult)) > EmbeddedResourceReader.ReadInt32(232))
                {
                    // The preamble uses the code entry stored under a fixed resource key. It is
                    // looked up directly, with no presence check like the one the group loop
                    // makes.
                    PostProcessorCode huecoCode = SingletonHolder1042.Invoke(SelfHolder078.Invoke(postProcessorResult), EmbeddedResourceReader.ReadInt32(236));

                    // The offset line goes in first, so the preamble opens the same way as each
                    // group header further down.
                    FormattedCodeAppender.Invoke(SingletonHolder061.Invoke(huecoCode), frmOffset, line_n);
                    InstanceHolder082.Invoke(SingletonHolder041.Invoke(GeneratorInstanceAccess.Call(this), EmbeddedResourceReader.ReadInt32(240)));

                    // The array length and every index and value come from the resource. Those
                    // resource values must agree, or the assignments below throw
                    // IndexOutOfRangeException.
                    object[] auxArgs = new object[EmbeddedResourceReader.ReadInt32(244)];
                    auxArgs[EmbeddedResourceReader.ReadInt32(248)] = EmbeddedResourceReader.ReadInt32(252);
                    auxArgs[EmbeddedResourceReader.ReadInt32(256)] = EmbeddedResourceReader.ReadInt32(260);
                    auxArgs[EmbeddedResourceReader.ReadInt32(264)] = EmbeddedResourceReader.ReadInt32(268);
                    auxArgs[EmbeddedResourceReader.ReadInt32(272)] = EmbeddedResourceReader.ReadInt32(276);
                    SingletonHolder052.Invoke(SingletonHolder061.Invoke(huecoCode), frmAux, auxArgs);
                    InstanceHolder086.Invoke(SingletonHolder041.Invoke(GeneratorInstanceAccess.Call(this), EmbeddedResourceReader.ReadInt32(280)));

                    // Bumps the counter on postProcessorResult by a resource-defined step. The
                    // cast back to short truncates to 16 bits, so a sum past short.MaxValue wraps
                    // unless checked arithmetic is enabled.
                    PostProcessorResult ppr = postProcessorResult;
                    short lastId = SingletonHolder1262.Invoke(ppr);
                    SelfHolder064.Invoke(ppr, (short)(lastId + EmbeddedResourceReader.ReadInt32(284)));

                    // Writes a Z line from a generatorResult value scaled by a resource factor.
                    // The same call with different resource offsets closes every group.
                    InstanceHolder027.Invoke(SingletonHolder061.Invoke(huecoCode), frmZ, (int)IntConverter.Call(InstanceHolder107.Invoke(generatorResult) * EmbeddedResourceReader.ReadDouble(288)), EmbeddedResourceReader.ReadInt32(296));
                    InstanceHolder086.Invoke(SingletonHolder041.Invoke(GeneratorInstanceAccess.Call(this), EmbeddedResourceReader.ReadInt32(300)));

                    // The separator line closes the preamble, matching the line appended at the
                    // end of each group.
                    SingletonHolder1382.Invoke(SingletonHolder061.Invoke(huecoCode), line);
                }
            }

            // Generar los códigos.
            IEnumerator<KeyValuePair<int, List<MCodeInformation>>> emEnum = SelfHolder046.Invoke(
                Enumerable.OrderBy<KeyValuePair<int, List<MCodeInformation>>, int>(InstanceHolder142.Invoke(generatorResult), DelegateCache.Instance.GetMCodeGroupKey));

            // The finally block runs InstanceHolder006 on the group enumerator even when an append
            // throws partway through a group.
            try
            {
                // SingletonHolder049 advances the enumerator. Groups come in ascending key order,
                // and since OrderBy is stable, duplicate keys keep their source order.
                while (SingletonHolder049.Invoke(emEnum))
                {
                    KeyValuePair<int, List<MCodeInformation>> em = SelfHolder065.Invoke(emEnum);

                    // Adds an entry from SingletonHolder1102 when the key is absent. This
                    // guarantees the lookup two lines down finds a code object for every group
                    // key.
                    if (!SingletonHolder123.Invoke(SelfHolder078.Invoke(postProcessorResult), SelfHolder049.Call(ref em)))
                    {
                        SingletonHolder044.Invoke(SelfHolder078.Invoke(postProcessorResult), SelfHolder049.Call(ref em), SingletonHolder1102.Call());
                    }

                    // Buscar el código de posprocesador asociado al código M.
                    PostProcessorCode mPostProcessorCode = SingletonHolder1042.Invoke(SelfHolder078.Invoke(postProcessorResult), SelfHolder049.Call(ref em));
                    // The table entry is fetched once per group and shared by every
                    // InstanceHolder082 and InstanceHolder086 call for that group.
                    TableChannelSizePto culPostProcessorInfo = SingletonHolder041.Invoke(GeneratorInstanceAccess.Call(this), SelfHolder049.Call(ref em));

                    // The group header is the offset line followed by a frmAux line of resource
                    // constants. It has the same shape as the preamble, but the preamble uses a
                    // fixed key and this uses the group key.
                    FormattedCodeAppender.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmOffset, line_n);
                    InstanceHolder082.Invoke(culPostProcessorInfo);

                    object[] headerArgs = new object[EmbeddedResourceReader.ReadInt32(304)];
                    headerArgs[EmbeddedResourceReader.ReadInt32(308)] = EmbeddedResourceReader.ReadInt32(312);
                    headerArgs[EmbeddedResourceReader.ReadInt32(316)] = EmbeddedResourceReader.ReadInt32(320);
                    headerArgs[EmbeddedResourceReader.ReadInt32(324)] = EmbeddedResourceReader.ReadInt32(328);
                    headerArgs[EmbeddedResourceReader.ReadInt32(332)] = EmbeddedResourceReader.ReadInt32(336);
                    SingletonHolder052.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmAux, headerArgs);
                    InstanceHolder086.Invoke(culPostProcessorInfo);

                    // Each group header bumps the same short counter once, so it grows by one step
                    // per group plus one for the preamble.
                    PostProcessorResult ppr2 = postProcessorResult;
                    short lastId2 = SingletonHolder1262.Invoke(postProcessorResult);
                    SelfHolder064.Invoke(ppr2, (short)(lastId2 + EmbeddedResourceReader.ReadInt32(340)));

                    // Resets lastZPoint for each group, so the Z spacing check only compares
                    // entries within one group. OrderBy sorts by weight, and equal weights keep
                    // their list order.
                    double lastZPoint = EmbeddedResourceReader.ReadDouble(344);
                    IEnumerator<MCodeInformation> mCodeEnum = SelfHolder137.Invoke(
                        Enumerable.OrderBy<MCodeInformation, double>(InstanceHolder072.Call(ref em), DelegateCache.Instance.GetMCodeWeight));

                    try
                    {
                        while (SingletonHolder049.Invoke(mCodeEnum))
                        {
                            MCodeInformation mCodeInfo = InstanceHolder030.Invoke(mCodeEnum);

                            // Enforces a minimum spacing between consecutive Z values. When an
                            // entry is closer to the previous one than the first resource offset
                            // allows, it is rewritten through InstanceHolder077 to the previous
                            // value plus the second offset.
                            if (InstanceHolder021.Invoke(mCodeInfo) < lastZPoint + EmbeddedResourceReader.ReadDouble(352))
                            {
                                InstanceHolder077.Invoke(mCodeInfo, lastZPoint + EmbeddedResourceReader.ReadDouble(360));
                            }

                            // Walks a chain with InstanceHolder097 from the value
                            // InstanceHolder098 returns. The depth where the chain first yields
                            // null (one, two or deeper) decides how many formatted values the line
                            // carries.
                            if (InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))) is null)
                            {
                                // With a one-value chain, a SingletonHolder031 value above the
                                // threshold selects the frmF line, which appends a scaled integer
                                // after Z and the value. Otherwise the shorter frmZ line is used.
                                if (SingletonHolder031.Invoke(SingletonHolder125.Invoke(mCodeInfo)) > EmbeddedResourceReader.ReadDouble(368))
                                {
                                    int xFeedValue = (int)IntConverter.Call(SingletonHolder031.Invoke(SingletonHolder125.Invoke(mCodeInfo)) * EmbeddedResourceReader.ReadDouble(376));

                                    SentinelFb.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmF,
                                        (int)IntConverter.Call(InstanceHolder021.Invoke(mCodeInfo) * EmbeddedResourceReader.ReadDouble(384)),
                                        ValueFormatter.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))),
                                        xFeedValue);
                                    InstanceHolder086.Invoke(culPostProcessorInfo);
                                }
                                else
                                {
                                    InstanceHolder027.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmZ,
                                        (int)IntConverter.Call(InstanceHolder021.Invoke(mCodeInfo) * EmbeddedResourceReader.ReadDouble(392)),
                                        ValueFormatter.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))));
                                    InstanceHolder086.Invoke(culPostProcessorInfo);
                                }
                            }
                            else if (InstanceHolder097.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)))) is null)
                            {
                                // With a two-value chain, the same threshold test picks between
                                // frmHSC and frmS. frmHSC repeats the scaled integer after each
                                // formatted value, and frmS carries just the two values.
                                if (SingletonHolder031.Invoke(SingletonHolder125.Invoke(mCodeInfo)) > EmbeddedResourceReader.ReadDouble(400))
                                {
                                    // Scaled once and stored in hscArgs twice, so both slots
                                    // always hold the same integer.
                                    int correctedSpindle = (int)IntConverter.Call(SingletonHolder031.Invoke(SingletonHolder125.Invoke(mCodeInfo)) * EmbeddedResourceReader.ReadDouble(408));

                                    // Slot indices and the array size come from the resource, so
                                    // they must match the five assignments here.
                                    object[] hscArgs = new object[EmbeddedResourceReader.ReadInt32(416)];
                                    hscArgs[EmbeddedResourceReader.ReadInt32(420)] = (int)IntConverter.Call(InstanceHolder021.Invoke(mCodeInfo) * EmbeddedResourceReader.ReadDouble(424));
                                    hscArgs[EmbeddedResourceReader.ReadInt32(432)] = ValueFormatter.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)));
                                    hscArgs[EmbeddedResourceReader.ReadInt32(436)] = correctedSpindle;
                                    hscArgs[EmbeddedResourceReader.ReadInt32(440)] = ValueFormatter.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))));
                                    hscArgs[EmbeddedResourceReader.ReadInt32(444)] = correctedSpindle;
                                    SingletonHolder052.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmHSC, hscArgs);
                                    InstanceHolder086.Invoke(culPostProcessorInfo);
                                }
                                else
                                {
                                    SentinelFb.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmS,
                                        (int)IntConverter.Call(InstanceHolder021.Invoke(mCodeInfo) * EmbeddedResourceReader.ReadDouble(448)),
                                        ValueFormatter.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))),
                                        ValueFormatter.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)))));
                                    InstanceHolder086.Invoke(culPostProcessorInfo);
                                }
                            }
                            else if (SingletonHolder031.Invoke(SingletonHolder125.Invoke(mCodeInfo)) > EmbeddedResourceReader.ReadDouble(456))
                            {
                                // With three or more chain levels, the scaled integer is placed
                                // after each of the three formatted values in frmAux2. Chain
                                // levels past the third are not written.
                                int correctedSpindle = (int)IntConverter.Call(SingletonHolder031.Invoke(SingletonHolder125.Invoke(mCodeInfo)) * EmbeddedResourceReader.ReadDouble(464));

                                object[] aux2Args = new object[EmbeddedResourceReader.ReadInt32(472)];
                                aux2Args[EmbeddedResourceReader.ReadInt32(476)] = (int)IntConverter.Call(InstanceHolder021.Invoke(mCodeInfo) * EmbeddedResourceReader.ReadDouble(480));
                                aux2Args[EmbeddedResourceReader.ReadInt32(488)] = ValueFormatter.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)));
                                aux2Args[EmbeddedResourceReader.ReadInt32(492)] = correctedSpindle;
                                aux2Args[EmbeddedResourceReader.ReadInt32(496)] = ValueFormatter.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))));
                                aux2Args[EmbeddedResourceReader.ReadInt32(500)] = correctedSpindle;
                                aux2Args[EmbeddedResourceReader.ReadInt32(504)] = ValueFormatter.Invoke(InstanceHolder097.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)))));
                                aux2Args[EmbeddedResourceReader.ReadInt32(508)] = correctedSpindle;
                                SingletonHolder052.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmAux2, aux2Args);
                                InstanceHolder086.Invoke(culPostProcessorInfo);
                            }
                            else
                            {
                                // With three or more chain levels and the threshold not passed,
                                // this reuses frmAux, the format of the header lines, now filled
                                // with Z and the three formatted values.
                                object[] auxArgs = new object[EmbeddedResourceReader.ReadInt32(512)];
                                auxArgs[EmbeddedResourceReader.ReadInt32(516)] = (int)IntConverter.Call(InstanceHolder021.Invoke(mCodeInfo) * EmbeddedResourceReader.ReadDouble(520));
                                auxArgs[EmbeddedResourceReader.ReadInt32(528)] = ValueFormatter.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)));
                                auxArgs[EmbeddedResourceReader.ReadInt32(532)] = ValueFormatter.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo))));
                                auxArgs[EmbeddedResourceReader.ReadInt32(536)] = ValueFormatter.Invoke(InstanceHolder097.Invoke(InstanceHolder097.Invoke(InstanceHolder098.Invoke(SingletonHolder125.Invoke(mCodeInfo)))));
                                SingletonHolder052.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmAux, auxArgs);
                                InstanceHolder086.Invoke(culPostProcessorInfo);
                            }

                            // Reads Z after any rewrite above, so the next entry's spacing check
                            // uses the adjusted position rather than the original one.
                            lastZPoint = InstanceHolder021.Invoke(mCodeInfo);
                        }
                    }
                    finally
                    {
                        // The null check guards the InstanceHolder006 call. It runs even when a
                        // formatter or append throws inside the entry loop.
                        if (mCodeEnum != null)
                        {
                            InstanceHolder006.Invoke(mCodeEnum);
                        }
                    }

                    // After the entries, each group ends with a Z line from the same
                    // generatorResult value that the preamble uses, followed by the separator
                    // line.
                    InstanceHolder027.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), frmZ, (int)IntConverter.Call(InstanceHolder107.Invoke(generatorResult) * EmbeddedResourceReader.ReadDouble(540)), EmbeddedResourceReader.ReadInt32(548));
                    InstanceHolder086.Invoke(culPostProcessorInfo);
                    SingletonHolder1382.Invoke(SingletonHolder061.Invoke(mPostProcessorCode), line);
                }
            }
            finally
            {
                // Runs InstanceHolder006 on the outer enumerator after the last group, or after an
                // exception from any group.
                if (emEnum != null)
                {
                    InstanceHolder006.Invoke(emEnum);
                }
            }
        }
    }
}

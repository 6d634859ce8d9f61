/*
 * Builds a ToolHolderPackage from a text file. Header values (author, date, machine type, subtype
 * and unit) come from regex matches over the whole file content, and then the file is read again
 * line by line. Each line is classed as a model, rule or preset line. Model lines build the
 * holder, fixation point and attachment point tree, keyed by the NNN, EFN and EAN numbers. Rule
 * lines put a Tool on an existing attachment point, and preset lines add presetter settings and
 * offsets, so they only take effect after the model line that created their nodes.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;



using Obnotec.DNCLib.ThpArticleModel.Data;

namespace Obnotec.DNCLib.ThpArticleModel.Parser
{
    public abstract partial class DNCParserBase
    {
        /// <summary>
        /// The patterns are static, so each is compiled once for the type from a localized string
        /// and shared by every parser instance. The code reads the named groups type, subtype,
        /// unit, author, date, toolModelDefinitionFile, params, name and value, so each pattern
        /// must define the groups used with it.
        /// </summary>
        protected static Regex s_MachineTypeRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_MachineTypeRegex));
        protected static Regex s_MachineSubTypeRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_MachineSubTypeRegex));
        protected static Regex s_UnitRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_UnitRegex));
        protected static Regex s_AuthorRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_AuthorRegex));
        protected static Regex s_DateRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_DateRegex));
        protected static Regex s_ArticleModelLineRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_ArticleModelLineRegex));
        protected static Regex s_ArticleRuleLineRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_ArticleRuleLineRegex));
        protected static Regex s_ArticlePresetLineRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_ArticlePresetFileRegex));
        /// <summary>
        /// Applied with Matches to the params group of a line, this yields every name/value pair on
        /// that line in order of appearance.
        /// </summary>
        protected static Regex s_ParamRegex = new Regex(Localizer.GetCleanTranslation(TID.DNCParserBase_ParamRegex));

        /// <summary>
        /// Virtual, so a derived parser can replace the whole reading step. The package starts as
        /// UNKNOWN, None, MM and an empty string, and the header getters then overwrite these
        /// fields, each with its own fallback.
        /// </summary>
        public virtual ToolHolderPackage GetToolHolderPackage(string _FileName)
        {
            // The full text is needed here because the header regexes search the whole content,
            // not a single line.
            string fileContent = DNCParserBase.ReedFile(_FileName);

            ToolHolderPackage package = new ToolHolderPackage(
                EnumMachineType.UNKNOWN, 
                EnumMachineSubtype.None, 
                EnumUnit.MM, 
                String.Empty
                );

            package.Author = GetAuthor(fileContent);
            package.Date = GetDate(fileContent);
            package.MachineType = GetMachineTypeForContent(fileContent);
            package.MachineSubtype = GetMachineSubType(fileContent);
            package.Unit = GetUnit(fileContent);

            // A second, independent read of the same file, which drives the line-by-line build of
            // the holder tree.
            using (StreamReader sr = new StreamReader(_FileName))
            {
                String line;


                while ((line = sr.ReadLine()) != null)
                {
                    Match m;
                    // The three line kinds are tried in a fixed order, so a line that matches the
                    // model regex is never checked against the rule or preset regexes.
                    if ((m = s_ArticleModelLineRegex.Match(line)).Success)
                    {
                        // Any number missing from the line stays 0, so such a line lands on
                        // holder, fixation point or attachment point number 0.
                        int toolHolderNumber = 0;
                        int fixationPointNumber = 0;
                        int attachmentPointNumber = 0;

                        double effectiveRadius = 0;
                        
                        double moduleRotationOffset = 0.0 ;

                        double segmentLocalRotationOrigin = 0;
                        double effectiveRotationZero = 0.0;
                        double moduleRotationZero = 0.0;

                        // Set only by GK or GP below. A model line without either marks its
                        // fixation point as non-master, even if an earlier line had marked it as
                        // master.
                        bool isMasterFixationPoint = false;

                        string toolModelDefinitionFile = m.Groups["toolModelDefinitionFile"].Value;

                        var pars = s_ParamRegex.Matches(m.Groups["params"].Value);

                        foreach (Match par in pars)
                        {
                            string parName = par.Groups["name"].Value;
                            string parValue = par.Groups["value"].Value;

                            // CompareTo gives 0 only for an exact, case-sensitive match of the
                            // name. Unknown names are ignored.
                            if (parName.CompareTo("NNN") == 0)
                            {
                                // A failed TryParse writes 0 into the variable, so a malformed
                                // value such as "abc" resets the number to 0 rather than keeping
                                // the default.
                                Int32.TryParse(parValue, out toolHolderNumber);
                            }
                            else if (parName.CompareTo("EFN") == 0)
                            {
                                Int32.TryParse(parValue, out fixationPointNumber);
                            }
                            else if (parName.CompareTo("EAN") == 0)
                            {
                                Int32.TryParse(parValue, out attachmentPointNumber);
                            }
                            else if (parName.CompareTo("C1X") == 0)
                            {
                                // Double.TryParse uses the current culture, so the decimal
                                // separator expected in the file follows the machine's regional
                                // settings.
                                Double.TryParse(parValue, out effectiveRadius);
                            }
                            else if (parName.CompareTo("C2X") == 0)
                            {
                                Double.TryParse(parValue, out moduleRotationOffset);
                            }
                            else if (parName.CompareTo("C3X") == 0)
                            {
                                Double.TryParse(parValue, out segmentLocalRotationOrigin);
                            }
                            else if (parName.CompareTo("GK") == 0)
                            {
                                // GK and GP each set their own rotation zero. Either one, or both,
                                // also marks the fixation point as master.
                                Double.TryParse(parValue, out effectiveRotationZero);
                                isMasterFixationPoint = true;
                            }
                            else if (parName.CompareTo("GP") == 0)
                            {
                                Double.TryParse(parValue, out moduleRotationZero);
                                isMasterFixationPoint = true;
                            }

                        }

                        // Find-or-create keeps holder numbers unique within the package. The
                        // definition file is taken only from the first line that creates a holder,
                        // and later lines for the same NNN do not change it.
                        ToolHolder toolHolder = package.ToolHolders.Find(x => x.Number == toolHolderNumber);
                        if (toolHolder == null)
                        {
                            toolHolder = new ToolHolder(toolHolderNumber, toolModelDefinitionFile);
                            package.ToolHolders.Add(toolHolder);

                        }
                        ToolHolderFixationPoint fixationPoint = toolHolder.FixationPoints.Find(x => x.Number == fixationPointNumber);
                        if (fixationPoint == null)
                        {
                            // Fixation points are unique per holder by EFN.
                            fixationPoint = new ToolHolderFixationPoint(fixationPointNumber);
                            toolHolder.FixationPoints.Add(fixationPoint);
                        }
                        // If the attachment point already exists, its radius, offset and origin
                        // from the first line are kept. Only the two rotation zeros below are
                        // replaced by this line's values.
                        ToolHolderAttachmentPoint attachmentPoint = fixationPoint.AttachmentPoints.Find(x => x.Number == attachmentPointNumber);
                        if (attachmentPoint == null)
                        {
                            attachmentPoint = new ToolHolderAttachmentPoint(attachmentPointNumber, effectiveRadius, moduleRotationOffset, segmentLocalRotationOrigin);
                            fixationPoint.AttachmentPoints.Add(attachmentPoint);
                        }

                        attachmentPoint.EffectiveRotationZero = effectiveRotationZero;
                        attachmentPoint.ModuleRotationZero = moduleRotationZero;
                        // The latest model line for a fixation point decides its master flag.
                        fixationPoint.IsMasterFixationPoint = isMasterFixationPoint;


                    }
                    else if ((m = s_ArticleRuleLineRegex.Match(line)).Success)
                    {
                        int toolHolderNumber = 0;
                        int fixationPointNumber = 0;
                        int attachmentPointNumber = 0;

                        double D = 0.0;

                        // FUSE_POWER starts false and can be set later from the description text.
                        // SWITCHING is always true for tools built here.
                        bool FUSE_POWER = false;
                        bool SWITCHING = true;
                        
                        double X_bzs = 0.0;
                        double Y_bzs = 0.0;
                        // Unlike the other coordinates, Z_bzs is parsed as an integer, so a value
                        // such as "2.5" fails and gives 0.
                        int Z_bzs = 0;
                        string toolDescription = "";

                        var pars = s_ParamRegex.Matches(m.Groups["params"].Value);

                        foreach (Match par in pars)
                        {
                            string parName = par.Groups["name"].Value;
                            string parValue = par.Groups["value"].Value;

                            if (parName.CompareTo("NNN") == 0)
                            {
                                Int32.TryParse(parValue, out toolHolderNumber);
                            }
                            else if (parName.CompareTo("EFN") == 0)
                            {
                                Int32.TryParse(parValue, out fixationPointNumber);
                            }
                            else if (parName.CompareTo("EAN") == 0)
                            {
                                Int32.TryParse(parValue, out attachmentPointNumber);
                            }
                            else if (parName.CompareTo("D") == 0)
                            {
                                Double.TryParse(parValue, out D);
                            }
                            else if (parName.CompareTo("X_bzs") == 0)
                            {
                                Double.TryParse(parValue, out X_bzs);
                            }
                            else if (parName.CompareTo("Y_bzs") == 0)
                            {
                                Double.TryParse(parValue, out Y_bzs);
                            }
                            else if (parName.CompareTo("Z_bzs") == 0)
                            {
                                Int32.TryParse(parValue, out Z_bzs);
                            }
                            else if (parName.CompareTo("BEZ") == 0)
                            {
                                toolDescription = parValue;
                            }
                            else if (parName.CompareTo("MD") == 0)
                            {
                                // MD writes into X_bzs, so whichever of X_bzs and MD comes later
                                // on the line wins. For example, "X_bzs=3 MD=7" gives 7, and "MD=7
                                // X_bzs=3" gives 3.
                                Double.TryParse(parValue, out double temp);
                                X_bzs = temp;
                            }
                        }

                        // A rule line is dropped unless a model line earlier in the file has
                        // already created this holder, fixation point and attachment point.
                        ToolHolder toolHolder = package.ToolHolders.Find(x => x.Number == toolHolderNumber);
                        if (toolHolder == null)
                        {
                            continue;
                        }
                        ToolHolderFixationPoint fixationPoint = toolHolder.FixationPoints.Find(x => x.Number == fixationPointNumber);
                        if (fixationPoint == null)
                        {
                            continue;
                        }
                        ToolHolderAttachmentPoint attachmentPoint = fixationPoint.AttachmentPoints.Find(x => x.Number == attachmentPointNumber);
                        if (attachmentPoint == null)
                        {
                            continue;
                        }

                        // Built from Z_bzs, D, X_bzs and Y_bzs plus fixed values for the remaining
                        // constructor arguments.
                        Tool tool = new Tool(Z_bzs, D, X_bzs, Y_bzs, 1.0, 1.0, 1.0, FUSE_POWER, 1, 1.0);
                        tool.ToolName = toolDescription;
                        tool.Switching = SWITCHING;

                       

                        // Any 'q' or 'Q' anywhere in the description turns on FusePower. For
                        // example, "Aq12" gives true and "A12" keeps it false.
                        if (!String.IsNullOrEmpty(toolDescription))
                        {
                            string tmp = toolDescription;
                            int start = 0;

                            while (start < tmp.Length)
                            {
                                char extractedChar = tmp[start];

                                if (extractedChar == 'q')
                                {
                                    tool.FusePower = true;
                                }
                                else if (extractedChar == 'Q')
                                {
                                    tool.FusePower = true;
                                }
                                start += 1;
                            }
                        }

                        // Replaces any tool set by an earlier rule line, so the last rule line for
                        // an attachment point decides its tool.
                        attachmentPoint.Tool = tool;
                    }
                    else if ((m = s_ArticlePresetLineRegex.Match(line)).Success)
                    {

                        int toolHolderNumber = 0;
                        int fixationPointNumber = 0;
                        int attachmentPointNumber = 0;
                        // A missing or malformed value for any of these leaves 0.
                        double GSPMV = 0.0;
                        double X_KK = 0;
                        double Y_KK = 0;
                        int FRH = 0;
                        int MFBN = 0;
                        int MFBF = 0;

                        var pars = s_ParamRegex.Matches(m.Groups["params"].Value);

                        foreach (Match par in pars)
                        {
                            string parName = par.Groups["name"].Value;
                            string parValue = par.Groups["value"].Value;

                            if (parName.CompareTo("NNN") == 0)
                            {
                                Int32.TryParse(parValue, out toolHolderNumber);
                            }
                            else if (parName.CompareTo("EFN") == 0)
                            {
                                Int32.TryParse(parValue, out fixationPointNumber);
                            }
                            else if (parName.CompareTo("EAN") == 0)
                            {
                                Int32.TryParse(parValue, out attachmentPointNumber);
                            }
                            else if (parName.CompareTo("GSPMV") == 0)
                            {
                                Double.TryParse(parValue, out GSPMV);
                            }
                            else if (parName.CompareTo("X_KK") == 0)
                            {
                                Double.TryParse(parValue, out X_KK);
                            }
                            else if (parName.CompareTo("Y_KK") == 0)
                            {
                                Double.TryParse(parValue, out Y_KK);
                            }
                            else if (parName.CompareTo("FRH") == 0)
                            {
                                Int32.TryParse(parValue, out FRH);
                            }
                            else if (parName.CompareTo("MFBN") == 0)
                            {
                                Int32.TryParse(parValue, out MFBN);
                            }
                            else if (parName.CompareTo("MFBF") == 0)
                            {
                                Int32.TryParse(parValue, out MFBF);
                            }
                        }

                        // Preset lines are also skipped when their holder, fixation point or
                        // attachment point was not created by an earlier model line.
                        ToolHolder toolHolder = package.ToolHolders.Find(x => x.Number == toolHolderNumber);
                        if (toolHolder == null)
                        {
                            continue;
                        }
                        ToolHolderFixationPoint fixationPoint = toolHolder.FixationPoints.Find(x => x.Number == fixationPointNumber);
                        if (fixationPoint == null)
                        {
                            continue;
                        }
                        ToolHolderAttachmentPoint attachmentPoint = fixationPoint.AttachmentPoints.Find(x => x.Number == attachmentPointNumber);
                        if (attachmentPoint == null)
                        {
                            continue;
                        }

                        PresetterConfig presetterConfig = new PresetterConfig();
                        // FRH doubles as the bound flag and the target holder number. For example,
                        // FRH=3 gives a bound config for holder 3, and FRH=0 or an absent FRH
                        // gives an unbound config.
                        presetterConfig.PresetterBound = FRH != 0;
                        presetterConfig.ToolHolderNumber = FRH;
                        presetterConfig.FixationPointnumber = MFBN;
                        presetterConfig.AttachmentPointNumber = MFBF;

                        // The config belongs to the fixation point, so a later preset line for
                        // another attachment point on the same fixation point replaces it.
                        fixationPoint.PresetterConfig = presetterConfig;

                        Tool tool = attachmentPoint.GetTool();
                        if (tool != null)
                        {
                            // GSPMV goes to PresetOffsetY and Y_KK goes to PresetOffsetZ, so the
                            // file names do not line up with the axes one to one.
                            tool.PresetOffsetY = GSPMV;
                            tool.PresetOffsetX = X_KK;
                            tool.PresetOffsetZ = Y_KK;
                        }

                        // Writes back whatever GetTool returned. The offsets above are applied
                        // only when a tool is returned.
                        attachmentPoint.Tool = tool;
                    }
                }
            }


            return package;
        }

        /// <summary>
        /// Static entry point that reads the file and needs no parser instance.
        /// </summary>
        public static EnumMachineType GetMachineType(string _Filename)
        {
            return GetMachineTypeForContent(ReedFile(_Filename));
        }

        public static EnumMachineType GetMachineTypeForContent(string _FileContent)
        {
            // Only the first match in the content is used.
            Match m = s_MachineTypeRegex.Match(_FileContent);
            if (m.Success)
            {
                EnumMachineType parsedResult;
                // Enum.TryParse is case-sensitive here, and it also accepts numeric text, so a
                // digit string yields that numeric value.
                if (Enum.TryParse(m.Groups["type"].Value, out parsedResult))
                {
                    return parsedResult;
                }
            }
            // Covers both a missing header and a type name that does not parse.
            return EnumMachineType.UNKNOWN;
        }

        /// <summary>
        /// Each derived parser supplies its own machine type through this method.
        /// </summary>
        protected abstract EnumMachineType GetMachineType();
        public EnumMachineSubtype GetMachineSubType(string _FileContent)
        {
            // Same pattern as the machine type. A missing or unparseable subtype gives None.
            Match m = s_MachineSubTypeRegex.Match(_FileContent);
            if (m.Success)
            {
                EnumMachineSubtype parsedResult;
                if (Enum.TryParse(m.Groups["subtype"].Value, out parsedResult))
                {
                    return parsedResult;
                }
            }
            return EnumMachineSubtype.None;
        }

        EnumUnit GetUnit(string _FileContent)
        {
            // A missing or unknown unit falls back to MM, the same value the package is created
            // with.
            Match m = s_UnitRegex.Match(_FileContent);
            if (m.Success)
            {
                EnumUnit parsedResult;
                if (Enum.TryParse(m.Groups["unit"].Value, out parsedResult))
                {
                    return parsedResult;
                }

            }
            return EnumUnit.MM;
        }

        string GetAuthor(string _FileContent)
        {
            // Only the first match is used. With no match the author is an empty string, never
            // null.
            Match m = s_AuthorRegex.Match(_FileContent);
            if (m.Success)
            {
                return m.Groups["author"].Value;
            }
            return "";
        }

        DateTime GetDate(string _FileContent)
        {
            Match m = s_DateRegex.Match(_FileContent);
            if (m.Success)
            {
                DateTime parsedResult;
                // The text must match the format exactly, with two-digit day and month and a
                // 24-hour time separated by colons. Any other layout fails.
                if (DateTime.TryParseExact(m.Groups["date"].Value, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedResult))
                {
                    return parsedResult;
                }
            }
            // The fallback is the time of parsing, so two reads of the same file without a valid
            // date give different results.
            return DateTime.Now;
        }
        

    }
}

/*
 * Gathers the diagnostics recorded on every program of an editor document into one flat list of
 * error entries that a caller can show, each tied to a program, a channel, a line and the source
 * text involved. ExtractDocumentError walks each program's ISO analyzer output, generator result
 * and postprocessor result. It groups positioned diagnostics by the text their segment covers, and
 * it takes the text and line number from that channel's editor document. Items from the error
 * lists go into the returned list at once, while items from the warning and remark lists are held
 * back and appended last. The instance members give one error entry its level, location and
 * message text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>
        /// Level of the entry; ExtractDocumentError reads each value from a numbered resource
        /// entry, and postprocessor remarks leave it unset.
        /// </summary>
        public EnumErrorLevel ErrorLevel { get; set; }
        /// <summary>
        /// Source text covered by the diagnostic's segment; ExtractDocumentError uses it as the
        /// grouping key.
        /// </summary>
        public string Code { get; set; }
        public Program Program { get; set; }
        /// <summary>
        /// Channel ID taken from the analyzer channel result or the generator exception, not the
        /// channel's position in the program.
        /// </summary>
        public int Channel { get; set; }
        /// <summary>
        /// Line number reported by the channel document's GetLineByOffset for the segment's start
        /// offset.
        /// </summary>
        public int Line { get; set; }
        /// <summary>
        /// The setter goes through SetErrorMessage rather than writing m_ErrorMessage, so the
        /// getter returns whatever that method stores.
        /// </summary>
        public virtual string ErrorMessage { get { return m_ErrorMessage; } set { SetErrorMessage(value); } }
        /// <summary>
        /// Per-item details; SingleErrorMessage prefers the first of these over ErrorMessage.
        /// </summary>
        public abstract System.Collections.ObjectModel.ObservableCollection<ErrorDetail> ErrorDetails { get; }
        /// <summary>
        /// Subclasses may override this; the base answer comes from a numbered resource entry, true
        /// when it reads nonzero.
        /// </summary>
        public virtual bool AllowSingleErrorMessage
        {
            get { return ResourceReader.ReadInt32(18356) != 0; }
        }
        public string SingleErrorMessage
        {
            get
            {
                // Falls back to ErrorMessage when the collection is null, empty, or starts with a
                // null element, because FirstOrDefault returns null in each case.
                if (this.ErrorDetails?.FirstOrDefault() != null)
                {
                    return this.ErrorDetails.First().ErrorMessage;
                }

                return this.ErrorMessage;
            }
        }

        /// <summary>
        /// Returns a new collection on every call and never changes the document. _WithWarning adds
        /// the warning and remark lists, and _WithSuccessionError adds a PTO document's own error
        /// list. The entries come in a fixed order: for each program, the ISO error entries channel
        /// by channel, then generator error entries, then postprocessor remarks. Next come the
        /// succession errors, and the collected warning entries come last. An empty
        /// ProgramCollection yields an empty list, apart from succession errors.
        /// </summary>
        public static ObservableCollection<ProgramingErrorBase> ExtractDocumentError(Document.ProgramDocumentBase _Document, bool _WithWarning = true, bool _WithSuccessionError = false)
        {
            // Receives error-list entries, postprocessor remarks and succession errors in the
            // order they are found.
            var programingErrorList = new ObservableCollection<ProgramingErrorBase>();
            // Holds entries from warning and remark lists; it is appended to programingErrorList
            // only at the very end, so these entries always follow every other entry.
            var generatorErrorList = new ObservableCollection<ProgramingErrorBase>();

            using (var viewModelEnumerator = _Document.ProgramCollection.GetEnumerator())
            {
                while (viewModelEnumerator.MoveNext())
                {
                    ProgramViewModel programVM = viewModelEnumerator.Current;

                    #region ISO Analyzer Error Manager

                    // A null view model or a missing analyzer output skips the ISO section for
                    // this program without error.
                    var isoResult = programVM?.ISOAnalyzerOutput?.Result;
                    if (isoResult != null)
                    {
                        using (var isoChannelResultIterator =
                            programVM.ISOAnalyzerOutput.Result.GetEnumerator())
                        {
                            while (isoChannelResultIterator.MoveNext())
                            {
                                var isoChannelResult = isoChannelResultIterator.Current;

                                // Despite the name, this map is filled from WarningList below; its
                                // entries end up in generatorErrorList.
                                var errors =
                                    new Dictionary<string, List<ISIS.ISOAnalyzer.Data.Exceptions.
                                        ISOAnalyzerException>>();

                                // Filled from ErrorList below; its entries go straight into
                                // programingErrorList.
                                var warning = new Dictionary<string, List<ISIS.ISOAnalyzer.Data.Exceptions.
                                    ISOAnalyzerException>>();
                                // Shared by both maps and recreated per channel result, so
                                // grouping never merges text from two channels of the analyzer
                                // output.
                                var lineNumbers = new Dictionary<string, int>();
                                // Warnings are only read when requested; otherwise the errors map
                                // stays empty.
                                if (_WithWarning)
                                {
                                    using (var isoError = isoChannelResult.WarningList.GetEnumerator())
                                    {
                                        while (isoError.MoveNext())
                                        {
                                            var error = new
                                            {
                                                isoWarningError = isoError.Current
                                            };

                                            try
                                            {
                                                // Matches on the channel's ID; a diagnostic whose
                                                // channel is not in the program is dropped silently.
                                                var matchingChannel = programVM.Program.Channels.FirstOrDefault(x =>
                                                    x.ID == isoChannelResult.ChannelID);
                                                if (matchingChannel != null)
                                                {
                                                    // Looks up the view model holding the same Program
                                                    // instance and reads the segment's text from the
                                                    // channel document at matchingChannel.Index. That
                                                    // text becomes the grouping key, so identical source
                                                    // text on one channel collapses into one entry.
                                                    var key = _Document.ProgramCollection
                                                        .First(x => ReferenceEquals(x.Program, programVM.Program))
                                                        .ChannelCollection[matchingChannel.Index].Document
                                                        .GetText(error.isoWarningError.Segment.Offset,
                                                            error.isoWarningError.Segment.Length);

                                                    // Resolves the line from the segment's start offset
                                                    // in the same channel document.
                                                    var line = _Document.ProgramCollection
                                                        .First(x => ReferenceEquals(x.Program, programVM.Program))
                                                        .ChannelCollection[matchingChannel.Index].Document
                                                        .GetLineByOffset(error.isoWarningError.Segment.Offset).LineNumber;

                                                    // A new key first gets an empty list; the Any test
                                                    // below is then false, so every list in the map
                                                    // holds at least one item.
                                                    if (!errors.ContainsKey(key))
                                                    {
                                                        errors.Add(key,
                                                            new List<ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException>());
                                                    }

                                                    // De-duplicates by message within a key: two
                                                    // warnings on "G01 X10" with message A and one with
                                                    // message B give one entry whose Exceptions are [A,
                                                    // B].
                                                    if (!errors[key]
                                                        .Any(x => x.Message == error.isoWarningError.Message))
                                                    {
                                                        errors[key].Add(error.isoWarningError);
                                                    }

                                                    // Overwritten on every hit, so the entry reports the
                                                    // line of the last item with that text.
                                                    lineNumbers[key] = line;
                                                }

                                            }
                                            catch (ArgumentOutOfRangeException ex)
                                            {
                                                // Logs with resource-read event data; the channel,
                                                // text lookup or offsets did not fit the current
                                                // document.
                                                Logger.TCPLogger.Error(System.Reflection.MethodInfo.GetCurrentMethod(), ex,
                                                    (short)ResourceReader.ReadInt32(18360),
                                                    (System.Diagnostics.EventLogEntryType)ResourceReader.ReadInt32(18364),
                                                    ResourceReader.ReadInt32(18368));
                                                // Stops reading the rest of this channel's warning
                                                // list; entries already grouped are still emitted
                                                // below.
                                                break;
                                            }

                                        }
                                    }
                                }

                                // Always read, whatever _WithWarning says.
                                using (var isoError = isoChannelResult.ErrorList.GetEnumerator())
                                {
                                    while (isoError.MoveNext())
                                    {
                                        var error = new
                                        {
                                            isoWarningError = isoError.Current
                                        };

                                        try
                                        {
                                            var matchingChannel = programVM.Program.Channels.FirstOrDefault(x =>
                                                x.ID == isoChannelResult.ChannelID);
                                            if (matchingChannel != null)
                                            {
                                                // Same grouping key as for warnings, taken from the
                                                // segment text of the channel's editor document.
                                                var key = _Document.ProgramCollection
                                                    .First(x => ReferenceEquals(x.Program, programVM.Program))
                                                    .ChannelCollection[matchingChannel.Index].Document
                                                    .GetText(error.isoWarningError.Segment.Offset,
                                                        error.isoWarningError.Segment.Length);

                                                var line = _Document.ProgramCollection
                                                    .First(x => ReferenceEquals(x.Program, programVM.Program))
                                                    .ChannelCollection[matchingChannel.Index].Document
                                                    .GetLineByOffset(error.isoWarningError.Segment.Offset).LineNumber;

                                                if (!warning.ContainsKey(key))
                                                {
                                                    warning.Add(key,
                                                        new List<ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException>());
                                                }

                                                // Same message de-duplication per key as for the
                                                // warning list.
                                                if (!warning[key]
                                                    .Any(x => x.Message == error.isoWarningError.Message))
                                                {
                                                    warning[key].Add(error.isoWarningError);
                                                }

                                                // This list runs after the warning list, so when a
                                                // text appears in both, the line recorded here wins
                                                // for both entries.
                                                lineNumbers[key] = line;
                                            }

                                        }
                                        catch (ArgumentOutOfRangeException ex)
                                        {
                                            // Same handling as for warnings: the error is logged,
                                            // and the break abandons the remaining errors of this
                                            // channel only.
                                            Logger.TCPLogger.Error(System.Reflection.MethodInfo.GetCurrentMethod(), ex,
                                                (short)ResourceReader.ReadInt32(18372),
                                                (System.Diagnostics.EventLogEntryType)ResourceReader.ReadInt32(18376),
                                                ResourceReader.ReadInt32(18380));
                                            break;
                                        }

                                    }
                                }


                                // Warning groups become ProgramError entries held back in
                                // generatorErrorList.
                                if (_WithWarning)
                                {
                                    using (var errorEnumerator = errors.GetEnumerator())
                                    {
                                        while (errorEnumerator.MoveNext())
                                        {
                                            var warningError = errorEnumerator.Current;
                                            // Channel comes from the analyzer channel result and
                                            // Line from the shared lineNumbers map for the same
                                            // key.
                                            generatorErrorList.Add(new ProgramError
                                            {
                                                Program = programVM.Program,
                                                Channel = isoChannelResult.ChannelID,
                                                Line = lineNumbers[warningError.Key],
                                                Exceptions = warningError.Value,
                                                Code = warningError.Key,
                                                ErrorLevel = (EnumErrorLevel)ResourceReader.ReadInt32(18384)
                                            });
                                        }
                                    }
                                }

                                // Error groups are added to the result list straight away.
                                using (var errorEnumerator = warning.GetEnumerator())
                                {
                                    while (errorEnumerator.MoveNext())
                                    {
                                        var warningError = errorEnumerator.Current;
                                        programingErrorList.Add(new ProgramError
                                        {
                                            Program = programVM.Program,
                                            Channel = isoChannelResult.ChannelID,
                                            Line = lineNumbers[warningError.Key],
                                            Exceptions = warningError.Value,
                                            Code = warningError.Key,
                                            ErrorLevel = (EnumErrorLevel)ResourceReader.ReadInt32(18388)
                                        });
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    #region Generator Error Manager

                    // Generator output is read per program, independently of the ISO section
                    // above.
                    if (programVM?.GeneratorResult != null)
                    {
                        // Generator maps are created once per program, not per channel, so the
                        // same text on two channels merges into one entry.
                        var errors = new Dictionary<string, List<global::TISIS.Generator.Exception.GeneratorException>>();
                        var warning = new Dictionary<string, List<global::TISIS.Generator.Exception.GeneratorException>>();
                        // Shared by both generator maps, with the same last-write-wins rule as in
                        // the ISO section.
                        var lineNumbers = new Dictionary<string, int>();

                        // Remarks are only read when warnings are requested.
                        if (_WithWarning)
                        {
                            using (var genError = programVM.GeneratorResult.RemarkList.GetEnumerator())
                            {
                                while (genError.MoveNext())
                                {
                                    // Keeps the raw item and its GeneratorException form; the cast
                                    // gives null for any other remark type.
                                    var error = new
                                    {
                                        genWarningError = genError.Current,
                                        localError = genError.Current as global::TISIS.Generator.Exception.GeneratorException
                                    };


                                    // Remarks that are not GeneratorException have no channel, so
                                    // they are added at once with a translated, formatted message
                                    // and no Code or Line.
                                    if (error.localError == null)
                                    {
                                        // The message is translated, and the remark's Parameters
                                        // are then filled into it with string.Format.
                                        generatorErrorList.Add(new GeneratorError
                                        {
                                            Program = programVM.Program,
                                            Message = string.Format(
                                                LocalizationManager.Translate(error.genWarningError.Message,
                                                    ResourceReader.ReadInt32(18392) != 0),
                                                error.genWarningError.Parameters),
                                            ErrorLevel = (EnumErrorLevel)ResourceReader.ReadInt32(18396)
                                        });
                                        continue;
                                    }

                                    try
                                    {
                                        // The channel comes from the exception's own ChannelID,
                                        // because the generator result is not split by channel.
                                        var matchingChannel = programVM.Program.Channels.FirstOrDefault(x =>
                                            x.ID == error.localError.ChannelID);
                                        if (matchingChannel != null)
                                        {
                                            // Same grouping key as in the ISO section, taken from
                                            // the segment text in the matched channel's document.
                                            var key = _Document.ProgramCollection
                                                .First(x => ReferenceEquals(x.Program, programVM.Program))
                                                .ChannelCollection[matchingChannel.Index].Document
                                                .GetText(error.genWarningError.Segment.Offset,
                                                    error.genWarningError.Segment.Length);

                                            var line = _Document.ProgramCollection
                                                .First(x => ReferenceEquals(x.Program, programVM.Program))
                                                .ChannelCollection[matchingChannel.Index].Document
                                                .GetLineByOffset(error.genWarningError.Segment.Offset).LineNumber;

                                            if (!errors.ContainsKey(key))
                                            {
                                                errors.Add(key,
                                                    new List<global::TISIS.Generator.Exception.GeneratorException>());
                                            }

                                            if (!errors[key]
                                                .Any(x => x.Message == error.genWarningError.Message))
                                            {
                                                // Stores the cast form so the group list keeps the
                                                // exception's ChannelID for later use.
                                                errors[key].Add(error.localError);
                                            }

                                            // Like the ISO section, the last item with this text
                                            // decides the line.
                                            lineNumbers[key] = line;
                                        }

                                    }
                                    catch (ArgumentOutOfRangeException ex)
                                    {
                                        // Logs the exception, and the break then abandons the rest
                                        // of the remark list for this program.
                                        Logger.TCPLogger.Error(System.Reflection.MethodInfo.GetCurrentMethod(), ex,
                                            (short)ResourceReader.ReadInt32(18400),
                                            (System.Diagnostics.EventLogEntryType)ResourceReader.ReadInt32(18404),
                                            ResourceReader.ReadInt32(18408));
                                        // Remark groups collected before the break are still
                                        // emitted below.
                                        break;
                                    }
                                }
                            }
                        }

                        // Generator errors are read whether or not warnings are requested.
                        using (var genError = programVM.GeneratorResult.ErrorList.GetEnumerator())
                        {
                            while (genError.MoveNext())
                            {
                                var error = new
                                {
                                    genError = genError.Current,
                                    localError = genError.Current as global::TISIS.Generator.Exception.GeneratorException
                                };


                                // Errors that are not GeneratorException go straight into the
                                // result list with no channel or line.
                                if (error.localError == null)
                                {
                                    programingErrorList.Add(new GeneratorError
                                    {
                                        Program = programVM.Program,
                                        Message = string.Format(
                                            LocalizationManager.Translate(error.genError.Message,
                                                ResourceReader.ReadInt32(18412) != 0),
                                            error.genError.Parameters),
                                        ErrorLevel = (EnumErrorLevel)ResourceReader.ReadInt32(18416)
                                    });
                                    continue;
                                }

                                try
                                {
                                    var matchingChannel = programVM.Program.Channels.FirstOrDefault(x =>
                                        x.ID == error.localError.ChannelID);
                                    if (matchingChannel != null)
                                    {
                                        // Same segment-text key as for remarks, but stored in the
                                        // second map.
                                        var key = _Document.ProgramCollection
                                            .First(x => ReferenceEquals(x.Program, programVM.Program))
                                            .ChannelCollection[matchingChannel.Index].Document
                                            .GetText(error.genError.Segment.Offset,
                                                error.genError.Segment.Length);

                                        var line = _Document.ProgramCollection
                                            .First(x => ReferenceEquals(x.Program, programVM.Program))
                                            .ChannelCollection[matchingChannel.Index].Document
                                            .GetLineByOffset(error.genError.Segment.Offset).LineNumber;

                                        if (!warning.ContainsKey(key))
                                        {
                                            warning.Add(key,
                                                new List<global::TISIS.Generator.Exception.GeneratorException>());
                                        }

                                        // Same message de-duplication per key as for remarks.
                                        if (!warning[key]
                                            .Any(x => x.Message == error.genError.Message))
                                        {
                                            warning[key].Add(error.localError);
                                        }

                                        // Error lines overwrite remark lines for shared text
                                        // because this loop runs second.
                                        lineNumbers[key] = line;
                                    }

                                }
                                catch (ArgumentOutOfRangeException ex)
                                {
                                    Logger.TCPLogger.Error(System.Reflection.MethodInfo.GetCurrentMethod(), ex,
                                        (short)ResourceReader.ReadInt32(18420),
                                        (System.Diagnostics.EventLogEntryType)ResourceReader.ReadInt32(18424),
                                        ResourceReader.ReadInt32(18428));
                                    // Logs the exception and abandons the remaining errors of this
                                    // program.
                                    break;
                                }

                            }
                        }


                        if (_WithWarning)
                        {
                            using (var errorEnumerator = errors.GetEnumerator())
                            {
                                while (errorEnumerator.MoveNext())
                                {
                                    var warningError = errorEnumerator.Current;
                                    // First() cannot fail, since each key gets an item when it is
                                    // created. When text merged across channels, the entry reports
                                    // the channel of its first exception.
                                    generatorErrorList.Add(new GeneratorError
                                    {
                                        Program = programVM.Program,
                                        Channel = warningError.Value.First().ChannelID,
                                        Line = lineNumbers[warningError.Key],
                                        Code = warningError.Key,
                                        Exceptions = warningError.Value,
                                        ErrorLevel = (EnumErrorLevel)ResourceReader.ReadInt32(18432)
                                    });
                                }
                            }
                        }

                        // Generator error groups are added straight to the result list.
                        using (var errorEnumerator = warning.GetEnumerator())
                        {
                            while (errorEnumerator.MoveNext())
                            {
                                var warningError = errorEnumerator.Current;
                                programingErrorList.Add(new GeneratorError
                                {
                                    Program = programVM.Program,
                                    Channel = warningError.Value.First().ChannelID,
                                    Line = lineNumbers[warningError.Key],
                                    Exceptions = warningError.Value,
                                    Code = warningError.Key,
                                    ErrorLevel = (EnumErrorLevel)ResourceReader.ReadInt32(18436)
                                });
                            }
                        }
                    }

                    #endregion

                    #region Post Processor Error Manager

                    // Postprocessor remarks are added whatever _WithWarning says, and are not
                    // grouped, de-duplicated or placed on a line.
                    if (programVM?.PostprocessorResult != null)
                    {
                        using (var ppError = programVM.PostprocessorResult.RemarkList.GetEnumerator())
                        {
                            while (ppError.MoveNext())
                            {
                                var warning = ppError.Current;

                                // ErrorLevel is not assigned here, unlike the other entries.
                                programingErrorList.Add(new GeneratorError
                                {
                                    Program = programVM.Program,
                                    Message = string.Format(
                                        LocalizationManager.Translate(warning.Message,
                                            ResourceReader.ReadInt32(18440) != 0),
                                        warning.Parameters)
                                });
                            }
                        }
                    }

                    #endregion
                }
            }

            // Succession errors apply only to PTO documents and are taken over as stored, after
            // all per-program entries.
            if (_WithSuccessionError && _Document is Document.PTODocument ptoDocument)
            {
                using (var errorEnumerator = ptoDocument.ProgramingErrorList.GetEnumerator())
                {
                    while (errorEnumerator.MoveNext())
                    {
                        var error = errorEnumerator.Current;
                        programingErrorList.Add(error);
                    }
                }
            }


            // Appending last places every warning and remark group after the errors, whatever
            // program they came from.
            using (var errorEnumerator = generatorErrorList.GetEnumerator())
            {
                while (errorEnumerator.MoveNext())
                {
                    var error = errorEnumerator.Current;
                    programingErrorList.Add(error);
                }
            }


            // The result is a new collection, so later edits to it do not reach the document's own
            // lists.
            return programingErrorList;
        }
    }
}

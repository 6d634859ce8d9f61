/*
 * Partial ISOLanguageBase members that read the G-code entries of a syntax-analysed block and turn
 * them into settings on spindle function objects. Both methods walk the block's code elements
 * grouped by key, handle only the group whose key equals Ptr.G's name, and strip the ISO delimiter
 * and spaces from each element before looking at it. DecodeStopSpindleFunction maps particular G
 * spellings to a TerminationMode on the StopSpindle object and flags the matched elements for
 * filtering. DecodeActivateSpindleAxisFunction walks the same G entries and is virtual so derived
 * languages can supply their own decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;



namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        /// <summary>
        /// Sets _Function.StopMode from the last matching G element, so if one block holds several
        /// stop codes the later one wins; elements that match nothing leave StopMode and
        /// MarkedToFilter unchanged. _ProgramContext is not read here.
        /// </summary>
        public void DecodeStopSpindleFunction(StopSpindle _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            foreach (var ShaftValue in _SyntaxCodeElements)
            {
                var ShaftName = ShaftValue.Key;
                // Other keys in the dictionary belong to other addresses and are ignored by this
                // method.
                if (ShaftName == Ptr.G.GetName())
                {
                    foreach (var GFunction in ShaftValue.Value.Where(_ => true))
                    {
                        // Removing the delimiter and trimming gives the bare value that is both
                        // parsed as a number and compared by name below.
                        var GFunctionValue = GFunction.Code.Value.Value.Replace(ISOCodeElementBase.IsOISODelimiter, "").Trim();

                        if (null == GFunctionValue) continue;

                        // The value must be plain integer text for int.Parse; only values whose
                        // integer equals the G00 member go on, so several spellings with the same
                        // number (differing only in leading zeros) reach the inner checks.
                        switch (int.Parse(GFunctionValue))
                        {
                            case (int)Lib.PreparatoryFunctions.G00:
                            {
                                // Switching on the final character narrows which full names need
                                // comparing, e.g. a value ending in '2' is compared only with the
                                // G002 and G012 names.
                                switch (GFunctionValue[GFunctionValue.Length - 1])
                                {
                                    case '0':
                                        {
                                            if (GFunctionValue == Lib.PreparatoryFunctions.G000.GetName())
                                            {
                                                _Function.StopMode = TerminationMode.SpindleDeceleration;
                                                // The filter flag is copied from Ptr.G rather than
                                                // set to true, so whether matched codes are filtered
                                                // depends on that setting.
                                                GFunction.MarkedToFilter = Ptr.G.IsMarkedToFilter;
                                            }
                                            else if (GFunctionValue == Lib.PreparatoryFunctions.G010.GetName())
                                            {
                                                _Function.StopMode = TerminationMode.ImmediateStop;
                                                GFunction.MarkedToFilter = Ptr.G.IsMarkedToFilter;
                                            }
                                            break;
                                        }
                                    case '1':
                                        {
                                            if (GFunctionValue == Lib.PreparatoryFunctions.G001.GetName())
                                            {
                                                _Function.StopMode = TerminationMode.SpindleDecelerationStop2;
                                                GFunction.MarkedToFilter = Ptr.G.IsMarkedToFilter;
                                            }

                                            break;
                                        }
                                    case '2':
                                        {
                                            if (GFunctionValue == Lib.PreparatoryFunctions.G002.GetName())
                                            {
                                                _Function.StopMode = TerminationMode.SpindleDecelerationStop;
                                                GFunction.MarkedToFilter = Ptr.G.IsMarkedToFilter;
                                            }
                                            else if (GFunctionValue == Lib.PreparatoryFunctions.G012.GetName())
                                            {
                                                _Function.StopMode = TerminationMode.SpindleDecelerationStop1;
                                                GFunction.MarkedToFilter = Ptr.G.IsMarkedToFilter;
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Walks the G group of the block in the same way as the stop-spindle decoder, stripping
        /// the delimiter from each value; _Function and _ProgramContext are not changed here.
        /// </summary>
        public virtual void DecodeActivateSpindleAxisFunction(ActivationModeSpindleAxisBase _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            foreach (var ShaftValue in _SyntaxCodeElements)
            {
                var ShaftName = ShaftValue.Key;
                if (ShaftName == Ptr.G.GetName())
                {
                    foreach (var GFunction in ShaftValue.Value.Where(_ => true))
                    {
                        var GFunctionValue = GFunction.Code.Value.Value.Replace(ISOCodeElementBase.IsOISODelimiter, "").Trim();

                        if (null == GFunctionValue) continue;
                    }
                }
            }
        }


    }
}

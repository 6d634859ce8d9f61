/*
 * Fills a spindle-indexing function object from syntax elements grouped by key string. The method
 * scans every group but acts only on two keys: one whose command text is parsed as a number into
 * the function's validity parameter, and one whose command is matched against a fixed set of texts
 * to choose the indexing value. For each element it uses, it sets the decoded flag from an
 * embedded setting. A final check replaces the validity parameter if it does not report true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage        
    {
        /// <summary>
        /// Changes _Function and the matched elements in place and returns nothing. Groups whose
        /// key matches neither resource text are skipped.
        /// </summary>
        public void DecodeSpindleIndexing(Functions.Spindle.SpindleIndexing _Function, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {       
            foreach (var _SyntaxCodeElementsEntry in _SyntaxCodeElements)
            {
                if (_SyntaxCodeElementsEntry.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    // Only the first element of the group is read. First() throws
                    // InvalidOperationException if the list is empty.
                    var _CodeElement = _SyntaxCodeElementsEntry.Value.First();

                    _Function.IsValid = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(ServiceLocator.StringResources.GetMessage(4855),
                        Convert.ToDouble(_CodeElement.Command.ToString().ToUpper(), CultureInfo.InvariantCulture),
                        _CodeElement.Command);
                    // Whether the element counts as decoded comes from stored data, with any
                    // nonzero integer meaning true, rather than being fixed here.
                    _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20152) != 0;
                }

                if (_SyntaxCodeElementsEntry.Key == ServiceLocator.StringResources.GetMessage(7801))
                {
                    var _CodeElement = _SyntaxCodeElementsEntry.Value.First();
                    // The command is uppercased once, then compared ordinally with each resource
                    // text in turn, and the first match wins.
                    var _Command = _CodeElement.Command.ToString().ToUpper();

                    // Each recognised command sets its own Indexing text and reads its own
                    // embedded flag. The flag ids rise by four per branch, from 20156 through
                    // 20188.
                    if (_Command == ServiceLocator.StringResources.GetMessage(11162))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9015);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20156) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11169))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9020);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20160) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11176))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9025);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20164) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11185))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9032);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20168) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11194))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9039);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20172) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11203))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9046);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20176) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11212))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9053);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20180) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11221))
                    {
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9060);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20184) != 0;
                    }
                    else if (_Command == ServiceLocator.StringResources.GetMessage(11230))
                    {
                        // If no branch matches, Indexing and IsDecoded stay as they were.
                        _Function.Indexing = ServiceLocator.StringResources.GetMessage(9067);
                        _CodeElement.IsDecoded = ServiceLocator.EmbeddedDataReader.GetInt(20188) != 0;
                    }
                }
            }                       

            // Runs after the loop whether or not the numeric key was found. If ToBoolean gives
            // false, IsValid is rebuilt from the name alone, which drops the parsed value and the
            // command.
            if (!_Function.IsValid.ToBoolean()) _Function.IsValid = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(ServiceLocator.StringResources.GetMessage(4855));
        }        
    }
}

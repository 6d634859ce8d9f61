/*
 * Fills a spindle synchronization function from syntax-analysed code elements grouped by key. A
 * loop over the groups acts on two keys read from string resources: one sets a value on the
 * function built from the group's first element, and the other compares that element's text with
 * eight resource strings and passes the matching resource string to FunctionValueSetter. Each
 * matched element is flagged through BothHolder63.SetFlag, using an embedded integer as the flag.
 * After the loop, a default tool set is passed to Prism.Invoke when the check on BothHolder30's
 * result passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// This class defines the common funcion definistions for the ISO language
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region IISOLanguage Members

        #region Spindle Functions

        #region Synchronization

        /// <summary>
        /// Decodes the spindle synchronization
        /// </summary>                
        /// <param name="_Function">Spindle synchronization function</param>        
        /// <param name="_SyntaxCodeElements">Code lines to process</param>
        /// <param name="_ProgramContext">Program context</param>
        public void DecodeSpindleSynchronization(SpindleSynchronization _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {            
            // Every group is visited, but only the first element of a matched group is read, so a
            // matched list must be non-empty because First() throws InvalidOperationException on
            // an empty list.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _KeyValuePair in _SyntaxCodeElements)
            {                
                // Key matching is an ordinal, case-sensitive string comparison, so a key that
                // differs only in case is ignored.
                if (_KeyValuePair.Key.Equals(StringResources.ReadString(9003)))
                {
                    // The key string 9003 is passed again with the element's value and the result
                    // of DefaultMaterialProvider, so the function gets the same identifier that
                    // selected this group.
                    Prism.Invoke(_Function, InstanceHolder0654.Invoke(StringResources.ReadString(9003), InstanceHolder14.Invoke(InstanceHolder30.Invoke(Fern.Invoke(ParameterValueWrapper.Wrap(_KeyValuePair.Value.First()))), DefaultMaterialProvider.Invoke()), ParameterValueWrapper.Wrap(_KeyValuePair.Value.First())));
                    // The flag is any non-zero embedded integer read as true; zero means false.
                    BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20116) != 0);
                }

                // This test is separate from the one above, not an else-if, so one group could
                // pass both if the two resource strings were equal.
                if (_KeyValuePair.Key.Equals(StringResources.ReadString(7801)))
                {
                    // The element's text is compared by value against each candidate below, and
                    // the first match wins.
                    string _Value = InstanceHolder30.Invoke(Fern.Invoke(ParameterValueWrapper.Wrap(_KeyValuePair.Value.First())));

                    // If the text matches none of the eight candidates, the function's value and
                    // the element's flag stay unchanged.
                    if (_Value == StringResources.ReadString(11094))
                    {
                        // Each branch pairs one candidate string with one function value and one
                        // embedded flag entry.
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9015));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20120) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11101))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9020));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20124) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11108))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9025));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20128) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11117))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9032));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20132) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11126))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9053));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20136) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11135))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9060));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20140) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11144))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9039));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20144) != 0);
                    }
                    else if (_Value == StringResources.ReadString(11153))
                    {
                        FunctionValueSetter.Invoke(_Function, StringResources.ReadString(9046));
                        BothHolder63.SetFlag(_KeyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(20148) != 0);
                    }
                }
            } // F_Each Key/Value

            // This runs once after every group has been seen, so the default is applied only after
            // the whole dictionary has been checked.
            if (!SelfHolder0052.Negate(BothHolder30.Invoke(_Function)))
                Prism.Invoke(_Function, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9003)));
        }

        #endregion

        #endregion

        #endregion
    }
}

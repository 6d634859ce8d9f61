/*
 * Decodes the parameters of two spindle functions from syntax elements grouped by address letter.
 * Each decoded value is stored on the function object, and highlight text is attached to the
 * element it came from. The tapping variant reads F as an integer speed, maps G331 and G332 to a
 * spindle direction and reads numeric S words as the rotation. The plain variant reads F as a
 * double and turns G33, G35, G96 and G97 into direction or mode flags. Both walk the whole
 * dictionary first and only then fill still-unset properties with the language default, and
 * neither reads the program context argument.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Base ISO Language implementation.
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    { 
        #region Spindle
        /// <summary>
        /// Decode: Set spindle rotation speed in tapping function
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        public virtual void DecodeSetSpindleRotationSpeedTappingFunction(SetSpindleRotationSpeedTapping _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Each key is an address letter holding every element written with that letter; keys
            // other than F, G and S are ignored here.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SyntaxCode in _SyntaxCodeElements)
            {
                // Spindle speed
                if ((SyntaxCode.Key == "F"))
                {
                    // Only the first F element is used; any further F words are neither parsed nor
                    // highlighted. The highlight text is built from the parsed value, so a parsed
                    // speed of 200 appends " -> 200" to the label.
                    _Function.SpindleSpeed = this.GetFunctionParameter<int>(SyntaxCode.Key, SyntaxCode.Value.First().ToInstructionString());
                    this.SetEnhancedHighLightData(SyntaxCode.Value.First(), AnalyserStringTableEntries.FSpindleSpeedParameterType + " -> " + _Function.SpindleSpeed.ToString());
                }

                // Functions
                if ((SyntaxCode.Key == "G"))
                {
                    // Only the first G element is compared, against its full instruction text:
                    // G331 gives -1 (counter-clockwise) and G332 gives 1 (clockwise). Any other G
                    // code leaves the direction unset for the defaults below.
                    if ((SyntaxCode.Value.First().ToInstructionString() == "G331"))
                    {
                        _Function.SpindleDirection = -1;
                        this.SetEnhancedHighLightData(SyntaxCode.Value.First(), AnalyserStringTableEntries.SpindleDirectionCounterClock);
                    }

                    if ((SyntaxCode.Value.First().ToInstructionString() == "G332"))
                    {
                        _Function.SpindleDirection = 1;
                        this.SetEnhancedHighLightData(SyntaxCode.Value.First(), AnalyserStringTableEntries.SpindleDirectionClock);
                    }
                }

                // Spindle rotation
                if ((SyntaxCode.Key == "S"))
                {
                    // Every S element is visited, so when several are numeric the last one in list
                    // order decides SpindleRotation.
                    foreach (SyntaxAnalyserCodeElement _Element in SyntaxCode.Value)
                    {
                        // A numeric S word is parsed as the rotation. A keyword-based one is only
                        // highlighted, and its text shows whatever SpindleRotation holds at that
                        // moment, either an earlier numeric S value or what the object held
                        // before, because defaults are applied only after the loop.
                        if (_Element.GetInstructionStringFromChildren().ToInstructionString().IsJustNumber())
                        {
                            _Function.SpindleRotation = this.GetFunctionParameter<int>(SyntaxCode.Key, _Element.ToInstructionString());
                            this.SetEnhancedHighLightData(_Element, AnalyserStringTableEntries.SpindleRotationSpeedParameterType + " -> " + _Function.SpindleRotation.ToString());
                        }
                        else
                        {
                            // Key Word Based
                            this.SetEnhancedHighLightData(_Element, AnalyserStringTableEntries.SpindleRotationSpeedParameterType + " -> " + _Function.SpindleRotation.ToString());
                        }
                    }
                }
            }

            // Default Values
            if ((_Function.IsSpindleDirectionSet() == false))
            {
                // Running after the loop keeps a decoded value from being replaced. Each property
                // is checked on its own, so a block that sets only F still gets a default
                // direction and rotation.
                _Function.SpindleDirection = this.GetFunctionParameter<int>(Constants.Default);
            }

            if ((_Function.IsSpindleRotationSet() == false))
            {
                _Function.SpindleRotation = this.GetFunctionParameter<int>(Constants.Default);
            }

            if ((_Function.IsSpindleSpeedSet() == false))
            {
                _Function.SpindleSpeed = this.GetFunctionParameter<int>(Constants.Default);
            }
        }

        /// <summary>
        /// Decode: Set spindle rotation speed function
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        public void DecodeSetSpindleRotationSpeedFunction(SetSpindleRotationSpeed _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Unlike the tapping variant, S words are not decoded here and only SpindleSpeed
            // receives a default; direction and mode flags stay as they were when no matching G
            // code is present.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxElement in _SyntaxCodeElements)
            {
                // Spindle speed F
                if ((_SyntaxElement.Key == "F"))
                {
                    // Parsed as a double here, whereas the tapping variant parses F as an integer;
                    // again only the first F element counts.
                    _Function.SpindleSpeed = this.GetFunctionParameter<double>("F", _SyntaxElement.Value.First().ToInstructionString());
                    this.SetEnhancedHighLightData(_SyntaxElement.Value.First(), AnalyserStringTableEntries.FSpindleSpeedParameterType + " -> " + _Function.SpindleSpeed.ToString());
                }

                // Functions G
                if ((_SyntaxElement.Key == "G"))
                {
                    // Filter only the relevant functions related to spindle direction 
                    foreach (SyntaxAnalyserCodeElement _Element in _SyntaxElement.Value.Where(_Item => (_Item.ofType(NodeType.FUNCTION))))
                    {
                        // The name is taken from the element's children, and an element whose name
                        // comes back null is skipped.
                        string _FunctionName = _Element.GetInstructionStringFromChildren().ToInstructionString();

                        if (_FunctionName != null)
                        {
                            // The number taken from the name selects the case; numbers other than
                            // those listed fall through the switch with no effect.
                            int _G = _FunctionName.ToInt();

                            switch ((_G))
                            {
                                case 33:
                                case 35:
                                case 33000:
                                case 35000:
                                    {
                                        // Index 0 is the address letter, so index 2 is the second
                                        // character after it. For "G35" that character is '5'.
                                        char _C = _FunctionName.ElementAt(2);

                                        // The character check narrows the case, and the exact
                                        // string comparison then accepts only the two listed
                                        // spellings, for example "G33" or "G33000" for
                                        // counter-clockwise. Any other spelling that reaches this
                                        // case sets nothing.
                                        switch ((_C))
                                        {
                                            case '3':
                                                {
                                                    if ((_FunctionName == "G33") || (_FunctionName == "G33000"))
                                                    {
                                                        _Function.SpindleDirection = -1;
                                                        // Besides the numeric direction, the matching flag
                                                        // is set from the parameter value for "1". The
                                                        // opposite flag is not cleared, so when both G33 and
                                                        // G35 appear, the later element decides
                                                        // SpindleDirection.
                                                        _Function.CounterClock = this.GetFunctionParameter<int>("1");
                                                        this.SetEnhancedHighLightData(_Element, AnalyserStringTableEntries.SpindleDirectionCounterClock);
                                                        break;
                                                    }

                                                    break;
                                                }
                                            case '5':
                                                {
                                                    if ((_FunctionName == "G35") || (_FunctionName == "G35000"))
                                                    {
                                                        _Function.SpindleDirection = 1;
                                                        _Function.Clock = this.GetFunctionParameter<int>("1");
                                                        this.SetEnhancedHighLightData(_Element, AnalyserStringTableEntries.SpindleDirectionClock);
                                                        break;
                                                    }

                                                    break;
                                                }
                                        }

                                        break;
                                    }
                                case 96:
                                case 97:
                                    {
                                        // G96 and G97 set separate flags rather than one mode
                                        // value, so each is recorded independently of the other.
                                        if ((_FunctionName == "G96"))
                                        {
                                            _Function.ConstantSurfaceVelocity = this.GetFunctionParameter<int>("1");
                                            this.SetEnhancedHighLightData(_Element, AnalyserStringTableEntries.G97PGMSpindleConstantSurfaceSpeed);
                                        }

                                        if ((_FunctionName == "G97"))
                                        {
                                            _Function.ConstantRotationSpeed = this.GetFunctionParameter<int>("1");
                                            this.SetEnhancedHighLightData(_Element, AnalyserStringTableEntries.G97PGMSpindleConstantRotationSpeed);
                                        }
                                    }

                                    // Codes 96 and 97 share only this break and never touch the
                                    // spindle direction.
                                    break;
                            }
                        }
                    }
                }
            }

            // Default Values
            if ((_Function.IsSpindleSpeedSet() == false))
            {
                // Only the speed gets a default here, read as a double to match how F is parsed
                // above.
                _Function.SpindleSpeed = this.GetFunctionParameter<double>(Constants.Default);
            }
        }
        #endregion
    }
}

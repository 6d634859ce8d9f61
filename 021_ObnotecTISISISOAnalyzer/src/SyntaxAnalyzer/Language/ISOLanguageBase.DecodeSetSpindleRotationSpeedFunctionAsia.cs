/*
 * Decodes a spindle speed and rotation function for the Asia machine variants by walking the
 * syntax elements grouped by keyword and filling the given function object in place. The speed
 * keyword sets S, and the rotation keyword sets the clockwise or counter-clockwise value depending
 * on the function's runtime subtype. A spindle selector keyword can switch the function to the
 * second spindle. Each matched element also gets a DecodedValue text. After the loop, S and the
 * rotation value fall back to application resource defaults when the function does not report them
 * as specified.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    /// <summary>
    /// Classe que representa la interface d'un llenguatge  ISO7 Bits, amb extensions definides per Obnotec
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region DecodeSetSpindleRotationSpeedFunctionAsia
        /// <summary>
        /// Metode que processa que la funcio M3 y M4
        /// </summary>
        /// <param name="_Function">interface amb aquesta funcio</param>
        /// <param name="_SyntaxCodeElements">Elements sintactics</param>
        /// <param name="_ProgramContext">Contexte del programa</param>
        public void DecodeSetSpindleRotationSpeedFunctionAsia(SetSpindleRotationSpeed _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Each keyword is tested with its own independent if, so a single pass handles any mix
            // of speed, rotation and spindle keywords in dictionary order.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> OneCodeElement in _SyntaxCodeElements)
            {
                if (OneCodeElement.Key == Resources.KEYWORD_GDECODE_SPEED_S)
                {
                    // Only the first element of the list is read, and First throws on an empty
                    // list, so a present speed keyword must carry at least one element.
                    _Function.S = Convert.ToDouble(this.GetFunctionParameter<double>(Resources.KEYWORD_GDECODE_SPEED_S, OneCodeElement.Value.First().Value));
                    // The decoded text here is the SPEED enum name rather than a localized
                    // resource string.
                    OneCodeElement.Value.First().DecodedValue = VariableDataTypeTrace.SPEED.ToString();


                }
                #region Clockwise and counter clockwise
                if (OneCodeElement.Key == Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE)
                {
                    // The pattern match picks the setter by subtype, and any other
                    // SetSpindleRotationSpeed subtype leaves the rotation keyword's value unused.
                    switch (_Function)
                    {
                        case SetSpindleRotationSpeedClockwiseMachineAsia _SetSpindleRotationSpeedClockwiseMachineAsia:
                            _SetSpindleRotationSpeedClockwiseMachineAsia.SetSpindleRotationSpeedClockwise = this.GetFunctionParameter<int>(Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE, OneCodeElement.Value.First().Value);
                            // The description text is looked up in the WPF application resources
                            // under the GENERICERRORS prefix.
                            OneCodeElement.Value.First().DecodedValue = Application.Current.TryFindResource(ConstantsLibraries.Config.GENERICERRORS + "SyntaxDefinition_GenericDescriptionClockWise").ToString();
                            break;
                        case SetSpindleRotationSpeedCounterClockWiseMachineAsia _SetSpindleRotationSpeedCounterClockWiseMachineAsia:
                            _SetSpindleRotationSpeedCounterClockWiseMachineAsia.SetSpindleRotationSpeedCounterClockwise = this.GetFunctionParameter<int>(Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE, OneCodeElement.Value.First().Value);
                            OneCodeElement.Value.First().DecodedValue = Application.Current.TryFindResource(ConstantsLibraries.Config.GENERICERRORS + "SyntaxDefinition_GenericDescription_CounterClockWise").ToString();
                            break;
                        default:
                            break;
                    }
                }

                #endregion

                #region Machines with 2 spindles
                if (OneCodeElement.Key == Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_WITH_LEFT_RIGTH_SPINDLE)
                {
                    // Elements with a null Value are skipped, and only the first non-null one
                    // decides the spindle.
                    if (OneCodeElement.Value.Where(x => x.Value != null).ToList().Count > 0)
                    {
                        string _spindleData = OneCodeElement.Value.Where(x => x.Value != null).ToList()[0].Value.Value.Value;

                        if (!string.IsNullOrWhiteSpace(_spindleData))
                        {
                            // The text is upper-cased before matching, so it is compared to the
                            // keyword constants only in upper-case form.
                            switch (_spindleData.ToUpper())
                            {
                                case Resources.KEYWORD_GDECODE_AXIS_B:
                                case Resources.KEYWORD_GDECODE_AXIS_BB:
                                    // Both B labels select the second spindle, which is the only
                                    // case that changes SpindleId.
                                    _Function.SpindleId = InterpolationType.SPIND2;
                                    OneCodeElement.Value.Where(x => x.Value != null).ToList()[0].DecodedValue = Application.Current.TryFindResource(ConstantsLibraries.Config.GENERICERRORS + "SyntaxDefinition_GenericDescription_SecondarySpindle").ToString();
                                    break;
                                // The default-value keyword and any unknown text leave SpindleId
                                // and DecodedValue as they were.
                                case Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_WITH_LEFT_RIGTH_SPINDLE_DEFAULT_VALUE:
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                #endregion Machines with 2 spindles
            }

            // The defaults are applied after the loop, so they only come into play when the
            // function reports the value as not specified after decoding.
            if (!_Function.SSpecified)
            {
                _Function.S = Convert.ToDouble(Application.Current.TryFindResource(Resources.KEYWORD_GDECODE_SPEED_S));
            }

            // Only the two Asia subtypes get a rotation default, so other function types keep
            // whatever rotation state they had.
            if (_Function is SetSpindleRotationSpeedClockwiseMachineAsia)
            {
                if (!(_Function as SetSpindleRotationSpeedClockwiseMachineAsia).SetSpindleRotationSpeedClockwiseSpecified)
                {
                    (_Function as SetSpindleRotationSpeedClockwiseMachineAsia).SetSpindleRotationSpeedClockwise = Convert.ToInt32(Application.Current.TryFindResource(Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE));
                }
            }
            else

            if (_Function is SetSpindleRotationSpeedCounterClockWiseMachineAsia)
            {
                // The counter-clockwise default reads the same resource key as the clockwise one.
                if (!(_Function as SetSpindleRotationSpeedCounterClockWiseMachineAsia).SetSpindleRotationSpeedCounterClockwiseSpecified)
                {
                    (_Function as SetSpindleRotationSpeedCounterClockWiseMachineAsia).SetSpindleRotationSpeedCounterClockwise = Convert.ToInt32(Application.Current.TryFindResource(Resources.KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE));
                }
            }
        }
        #endregion DecodeSetSpindleRotationSpeedFunctionAsia
    }
}

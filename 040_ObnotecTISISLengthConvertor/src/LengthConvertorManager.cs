/*
 * Converts NC program text, machine variables, tool dimensions and part variables between
 * millimetres and inches, following rules deserialized from an XML file in the executing
 * assembly's folder. The rules are grouped into sectors, and each call keeps only the sectors for
 * one dialect: Optimove or ISO, never Unknown. Each listed code says which fields on a line are
 * scaled, sometimes depending on another variable. ConvertToOtherUnit handles a whole part file:
 * it picks the direction from the current unit, flips that unit and passes each program channel
 * through ConvertISOCode, which rewrites each number through the private Convertor. No state is
 * kept between calls, so the two entry points that need the configuration each load it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.LengthConvertor.Data;

namespace Obnotec.TISIS.LengthConvertor
{
    /// <summary>
    /// Converteit les valeurs numériques des programmes en inch/métrique par rapport à une conversion prédéfinie
    /// </summary>
    public class LengthConvertorManager
    {
        /// <summary>
        /// Relative to the assembly's folder; OpenConfigurationFile splits on the backslash and
        /// recombines, so the path also resolves where the separator differs.
        /// </summary>
        private const string STR_ConfigurationFolder = @"ConfigurationConverter\";
        private const string STR_ConvertedCodesFile = "ConvertedCodesConfiguration.xml";
        /// <summary>
        /// Only ever searched with string.Contains, so a code counts as a motion code when it
        /// appears anywhere in this text, for example both "G1" and "G01".
        /// </summary>
        private const string STR_LinearInterpolationCodes = "G0, G00, G1, G01, G2, G02, G3, G03";

        /// <summary>
        /// Ouvre le fichier de configuration et retourne <see cref="LengthConvertorCodes"/>
        /// </summary>
        /// <param name="_FileName">Nom da la config</param>
        public static LengthConvertorCodes OpenConfigurationFile(string _FileName)
        {
            // Location is the full path of this assembly's file, so the configuration is always
            // looked up beside the binary, whatever the working directory.
            string currentConfigurationsFolderPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var serializer = new XmlSerializer(typeof(LengthConvertorCodes));

            if (currentConfigurationsFolderPath != null) //trouvee
            {
                // Each backslash-separated part of the name becomes its own Path.Combine segment.
                // A missing or unreadable file raises the StreamReader exception to the caller
                // instead of returning null.
                using (var reader = new StreamReader(System.IO.Path.Combine(currentConfigurationsFolderPath, Path.Combine(_FileName.Split('\\')))))
                {
                    return (LengthConvertorCodes)serializer.Deserialize(reader);
                }
            }
            else
            {
                // Callers treat null as "no configuration" and then leave their data as it was.
                return null;
            }
        }

        /// <summary>
        /// Converti les valeurs dans le dictionnaire des machine Variables
        /// </summary>
        /// <param name="_MachineVariables">Dictionnaire a être convertit</param>
        /// <param name="_Optimove">Si True, utilise les secteurs de conversion Optimove</param>
        public static Dictionary<int, double> ConvertMachineVariables(System.Collections.Generic.IDictionary<int, double> _MachineVariables, bool _Optimove)
        {
            // The configuration is read from disk on every call, so edits to the XML are picked up
            // without a restart.
            var LengthConvertorCodes = OpenConfigurationFile(STR_ConfigurationFolder + STR_ConvertedCodesFile);
            // Works on a copy, so the caller's dictionary is never modified and unmatched entries
            // are returned with their original values.
            Dictionary<int, double> VariablesConverted = new Dictionary<int, double>(_MachineVariables);
            if (LengthConvertorCodes != null)
            {
                // Keeps only the sectors for the requested dialect. A sector marked Unknown is
                // never used, even though the equality test alone would exclude it.
                var convertedToInch = LengthConvertorCodes.Convertor
                    .Where(c => c.EnumSectorConvertor != Data.EnumSectorConvertor.Unknown &&
                        c.EnumSectorConvertor == (_Optimove ? Data.EnumSectorConvertor.OPTIMOVE : Data.EnumSectorConvertor.ISO)).ToList();

                foreach (var variable in _MachineVariables)
                {
                    // Machine variables are named in the configuration as "V" followed by the key,
                    // so key 12 is matched against the code "V12".
                    string varString = "V" + variable.Key;

                    foreach (var sector in convertedToInch)
                    {
                        foreach (var isoCode in sector.BeConvertedIsoCode)
                        {
                            if (varString.Equals(isoCode.Code))
                            {
                                if (!VariablesConverted.ContainsKey(variable.Key))
                                {
                                    VariablesConverted.Add(variable.Key, 0);
                                }
                                // Always divides by 25.4, so this only goes from millimetres to
                                // inches, rounded to 4 decimals. For example, 50.8 becomes 2.0.
                                // Because the original value is read each time, a key that matches
                                // several codes is still converted only once.
                                VariablesConverted[variable.Key] = Math.Round((variable.Value / 25.4), 4);
                            }
                        }
                    }
                }
            }
            // When the configuration could not be located, this is an unchanged copy of the input.
            return VariablesConverted;
        }


        /// <summary>
        /// Converti le code <paramref name="_IsoCode"/>
        /// </summary>
        /// <param name="_IsoCode">Code a être convertit</param>
        /// <param name="_Optimove">Si True, utilise les secteurs de conversion Optimove</param>
        /// <param name="_ConvertedToInch">Code convertit en inch?</param>
        /// <param name="_ConversionValue">Valeur pour facteur</param>
        public static string ConvertISOCode(
            string _IsoCode, bool _Optimove, bool _ConvertedToInch, double _ConversionValue, LengthConvertorCodes _LengthConvertorCodes)
        {
            // Each line is handled on its own. The array is rewritten in place and joined again at
            // the end.
            string[] isoCodeToConvert = _IsoCode.Split('\n');

            var convertedToInch = _LengthConvertorCodes.Convertor
                .Where(c => c.EnumSectorConvertor != Data.EnumSectorConvertor.Unknown &&
                    c.EnumSectorConvertor == (_Optimove ? Data.EnumSectorConvertor.OPTIMOVE : Data.EnumSectorConvertor.ISO));
            // Precision follows the target unit: 4 decimals for inches and 3 for millimetres, the
            // same rule ConvertToOtherUnit uses for tool dimensions.
            int precision = !_ConvertedToInch ? 3 : 4; //qdo convertit en metric precision = 3, si en pouces = 4

            // Declared outside the line loop on purpose. It remembers the last motion code (G0 to
            // G03) matched on any earlier line, so a following line that carries only coordinates
            // still has its fields converted.
            BeConvertedIsoCode item = null;
            for (int i = 0; i < isoCodeToConvert.Length; i += 1)
            {
                string isoCode = isoCodeToConvert[i];
                // Lines longer than two characters that start with '%' are copied through
                // untouched; every other line, including short ones, is scanned.
                if (isoCode.Length <= 2 || isoCode[0] != '%') //si la ligne ne commence pas par % alors traiter le cas
                {
                    // Set once any configured code is accepted for this line. It decides whether
                    // the remembered motion code is applied at the end.
                    bool continue1 = false;
                    // Field codes already converted on this line, so a field shared by several
                    // matched codes, such as X under two codes, is scaled only once.
                    List<string> bodies = new List<string>();
                    foreach (var sector in convertedToInch.ToList())
                    {
                        foreach (var beConvertedCode in sector.BeConvertedIsoCode)
                        {
                            if (isoCode.Contains(beConvertedCode.Code))
                            {
                                if (beConvertedCode.Fields.Count() > 0)
                                {
                                    bool continue1a = false;
                                    // Finds longer codes that begin with this one. If, for
                                    // example, the configuration lists both "G1" and "G10" and the
                                    // line contains "G10", the match on "G1" is dropped so the
                                    // longer code governs. The check only runs when the shorter
                                    // code has fields.
                                    var codesWithHigherLength = sector.BeConvertedIsoCode
                                        .Where(c => c.Code != beConvertedCode.Code && c.Code.StartsWith(beConvertedCode.Code)).ToList();
                                    if (codesWithHigherLength.Any())
                                    {
                                        foreach (var codeWithHigherLenght in codesWithHigherLength.ToList())
                                        {
                                            if (isoCode.Contains(codeWithHigherLenght.Code))
                                            {
                                                continue1a = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (continue1a)
                                    {
                                        continue;
                                    }
                                }
                                continue1 = true;
                                // The matched code is a substring of the motion list, so it
                                // becomes the remembered code for later coordinate-only lines.
                                if (STR_LinearInterpolationCodes.Contains(beConvertedCode.Code))
                                {
                                    item = beConvertedCode;
                                }
                                foreach (var convertedAchkIsoCode in beConvertedCode.Fields)
                                {
                                    //pour éviter doublons : ex: X X, X U....
                                    if (isoCode.Contains(convertedAchkIsoCode.Code))
                                    {
                                        if (!bodies.Contains(convertedAchkIsoCode.Code))
                                        {
                                            bodies.Add(convertedAchkIsoCode.Code);

                                            // A dependency on this field replaces the default
                                            // factor with the dependency's own ValueToConvert,
                                            // inverted when converting to inch.
                                            if (beConvertedCode.ParameterDependency.Any(pd => pd.Code.Equals(convertedAchkIsoCode.Code)))
                                            {
                                                var paramterDependency = beConvertedCode.ParameterDependency.FirstOrDefault(pd => pd.Code.Equals(convertedAchkIsoCode.Code));
                                                if (paramterDependency != null)
                                                {
                                                    // Position 0 with no variable name means the
                                                    // dependency is unconditional. Only the text after
                                                    // the matched code is converted, so a field letter
                                                    // that appears earlier in the line is left alone.
                                                    if (paramterDependency.RelativePostion == 0)
                                                    {
                                                        if (string.IsNullOrWhiteSpace(paramterDependency.Variable.Name))
                                                        {
                                                            int indexOf = isoCode.IndexOf(beConvertedCode.Code, StringComparison.CurrentCulture);
                                                            string body = isoCode.Substring(indexOf + beConvertedCode.Code.Length);
                                                            string head = isoCode.Substring(0, indexOf + beConvertedCode.Code.Length);
                                                            body = Convertor(_ConvertedToInch ? 1 / paramterDependency.ValueToConvert : paramterDependency.ValueToConvert,
                                                                body, convertedAchkIsoCode, precision, paramterDependency.JustToConvert);
                                                            isoCode = head + body;
                                                            // Skips the conditional branch below, so the field
                                                            // is not converted a second time.
                                                            continue;
                                                        }
                                                    }
                                                    if (paramterDependency.RelativePostion == 0)
                                                    {
                                                        // Conditional dependency: the value written after
                                                        // the variable name on this line is read. One
                                                        // character after the name is skipped, typically a
                                                        // separator such as '='. The run of digits, '.' and
                                                        // '-' that follows is taken as the value.
                                                        int indexOfVariable = isoCode.IndexOf(paramterDependency.Variable.Name, StringComparison.CurrentCulture);
                                                        string variableValue = isoCode.Substring(indexOfVariable + paramterDependency.Variable.Name.Length + 1);
                                                        int positionValue = 0;
                                                        while (positionValue < variableValue.Length &&
                                                            (char.IsDigit(variableValue[positionValue]) ||
                                                                 variableValue[positionValue] == '.' ||
                                                                 variableValue[positionValue] == '-'))
                                                        {
                                                            positionValue = positionValue + 1;
                                                        }
                                                        variableValue = variableValue.Substring(0, positionValue);
                                                        // The field is converted only when that value equals
                                                        // the configured one within 0.0001. Otherwise the
                                                        // line keeps its original number.
                                                        if (Math.Abs(Convert.ToDouble(variableValue) - paramterDependency.Variable.Value) < 0.0001)
                                                        {
                                                            isoCode = Convertor(_ConvertedToInch ? 1 / paramterDependency.ValueToConvert : paramterDependency.ValueToConvert,
                                                                isoCode, convertedAchkIsoCode, precision, paramterDependency.JustToConvert);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A field without a dependency uses the plain unit
                                                // factor passed in (25.4 or 1/25.4).
                                                isoCode = Convertor(_ConversionValue, isoCode, convertedAchkIsoCode, precision);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The line matched no configured code but an earlier line set a motion code.
                    // The motion code's fields are then converted, unless the line contains '<'.
                    if (!continue1 && item != null)
                    {
                        if (!isoCode.Contains("<"))
                        {
                            foreach (var field in item.Fields)
                            {
                                if (isoCode.Contains(field.Code))
                                {
                                    isoCode = Convertor(_ConversionValue, isoCode, field, precision);
                                }
                            }
                        }
                    }
                    // A line that was converted, or matched nothing, is written back in place.
                    // Skipped '%' lines keep their text because they never reach here.
                    isoCodeToConvert[i] = isoCode;
                }
            }
            string returnedValue = "";
            foreach (var str in isoCodeToConvert)
            {
                // Every line, including the last, is followed by "\n". So "A\nB" comes back as
                // "A\nB\n".
                returnedValue = string.Concat(returnedValue, str, "\n");
            }

            return returnedValue;
        }

        /// <summary>
        /// Rewrites the number that follows one field code, scaled by the factor and rounded to the
        /// given precision. Other fields and surrounding text stay as they are, and the modified
        /// line is returned.
        /// </summary>
        private static string Convertor(double _ConversionValue, string isoCode, TextField convertedAchkIsoCode,
            int _Precision, bool _JustToConvert = false)
        {
            // Stays at int.MaxValue when the line has no ';', so the comment check below then
            // never returns early.
            int startPosition = int.MaxValue;
            string containsDecimalSeparator = isoCode;
            if (containsDecimalSeparator.Any(c => c == ';'))
            {
                startPosition = containsDecimalSeparator.IndexOf(';');
            }

            int position = isoCode.IndexOf(convertedAchkIsoCode.Code);

            // The field occurs after a ';', which on these lines starts a comment, so the text is
            // returned unchanged.
            if (startPosition < position)
            {
                return isoCode;
            }

            string substring = isoCode.Substring(position + convertedAchkIsoCode.Code.Length);
            int positionCode = 0;

            // The value is the run of digits, '.' and '-' that follows the field code. For "X-12.5
            // Y3" and field X, this gives "-12.5".
            while (positionCode < substring.Length &&
                (char.IsDigit(substring[positionCode]) ||
                     substring[positionCode] == '.' ||
                     substring[positionCode] == '-'))
            {
                positionCode = positionCode + 1;
            }

            // When that run is followed by 'R' and at least one more character, the number after
            // the R is read instead. The replacement below then looks for the field code directly
            // followed by that number.
            if ((positionCode + 1 < substring.Length) && substring[positionCode] == 'R') //cas particulier
            {
                substring = substring.Substring(positionCode + 1);
                positionCode = 0;
                while (positionCode < substring.Length &&
                        (char.IsDigit(substring[positionCode]) ||
                         substring[positionCode] == '.' ||
                         substring[positionCode] == '-'))
                {
                    positionCode = positionCode + 1;
                }
            }
            substring = substring.Substring(0, positionCode);

            // An empty run, such as a field letter with no number after it, leaves the line
            // unchanged.
            if (!string.IsNullOrWhiteSpace(substring))
            {
                if (_JustToConvert)
                {
                    // Integer mode: the product is cast back to int, which truncates toward zero.
                    // For example, 100 with factor 1/25.4 gives 3.937, which becomes 3.
                    int value = Convert.ToInt32(substring);
                    int valueConverted = (int)(value * _ConversionValue);

                    isoCode = isoCode.Replace(convertedAchkIsoCode.Code + value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        convertedAchkIsoCode.Code + valueConverted.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    // Math.Round uses banker's rounding here. For example, "X10.5" with factor
                    // 25.4 and precision 3 gives 266.7, so the line reads "X266.7". Every
                    // occurrence of "X10.5" in the line is replaced, not only the first.
                    double d = Math.Round(Convert.ToDouble(substring, System.Globalization.CultureInfo.InvariantCulture) * _ConversionValue, _Precision);
                    isoCode = isoCode.Replace(convertedAchkIsoCode.Code + substring,
                        convertedAchkIsoCode.Code + d.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            return isoCode;
        }

        /// <summary>
        /// Méthode pour convertir des valeurs mémoire dans des inch en métrique et vise-versa
        /// </summary>
        /// <param name="_PartFile">Partfile qui va subir la conversion</param>
        public static void ConvertToOtherUnit(PartFile _PartFile)
        {
            // Nothing is changed, not even the unit, when the configuration cannot be located.
            var LengthConvertorCodes = OpenConfigurationFile(STR_ConfigurationFolder + STR_ConvertedCodesFile);

            if (LengthConvertorCodes != null)
            {
                double conversionValue = 25.4;
                bool convertedToInch = false;
                // Direction comes from the stored unit alone: millimetres go to inches, and any
                // other unit is treated as inches going to millimetres with a factor of 25.4.
                if (_PartFile.Informations.Unit == EnumUnit.MM)
                {
                    conversionValue = 1 / 25.4;
                    convertedToInch = true;
                }
                int precision = convertedToInch ? 4 : 3;

                // Scaled without rounding, unlike the tool dimensions below.
                _PartFile.Informations.IsoCodeStepRoughDepth = _PartFile.Informations.IsoCodeStepRoughDepth * conversionValue; //Obligatoire le changement de champ

                // Switched before the programs are converted. The conversion direction is already
                // captured in convertedToInch and conversionValue, so the new unit does not affect
                // them.
                _PartFile.Informations.Unit = convertedToInch ? EnumUnit.INCH : EnumUnit.MM; //changer l'unité

                foreach (var reseau in _PartFile.Programs)
                {
                    foreach (var canal in reseau.ProgramChannels)
                    {
                        // Each channel uses its own program's dialect, so Optimove and ISO
                        // programs in one part file get their own rules.
                        canal.OriginalText = ConvertISOCode(canal.OriginalText, reseau.IsOptimove, convertedToInch, conversionValue, LengthConvertorCodes);
                    }
                }

                foreach (var pm in _PartFile.ToolCatalogs)
                {
                    foreach (var pa in pm.ToolArticles)
                    {
                        foreach (var ta in pa.Tools)
                        {
                            foreach (var v in ta.ToolGeometries)
                            {
                                // Eight dimensions are scaled and rounded in the same way here,
                                // for holder geometries and for the main geometry. For example, a
                                // 10 mm diameter becomes 0.3937 inch.
                                v.ToolBackCuttingEdgeWidth = Math.Round(v.ToolBackCuttingEdgeWidth * conversionValue, precision);
                                v.ToolBackWidth = Math.Round(v.ToolBackWidth * conversionValue, precision);
                                v.ToolCornerRadius = Math.Round(v.ToolCornerRadius * conversionValue, precision);
                                v.ToolDiameter = Math.Round(v.ToolDiameter * conversionValue, precision);
                                v.ToolEffectiveWidth = Math.Round(v.ToolEffectiveWidth * conversionValue, precision);
                                v.ToolHeigth = Math.Round(v.ToolHeigth * conversionValue, precision);
                                v.ToolLength = Math.Round(v.ToolLength * conversionValue, precision);
                                v.ToolLineWidth = Math.Round(v.ToolLineWidth * conversionValue, precision);
                            }

                            foreach (var v in ta.ToolHolderGeometries)
                            {
                                v.ToolBackCuttingEdgeWidth = Math.Round(v.ToolBackCuttingEdgeWidth * conversionValue, precision);
                                v.ToolBackWidth = Math.Round(v.ToolBackWidth * conversionValue, precision);
                                v.ToolCornerRadius = Math.Round(v.ToolCornerRadius * conversionValue, precision);
                                v.ToolDiameter = Math.Round(v.ToolDiameter * conversionValue, precision);
                                v.ToolEffectiveWidth = Math.Round(v.ToolEffectiveWidth * conversionValue, precision);
                                v.ToolHeigth = Math.Round(v.ToolHeigth * conversionValue, precision);
                                v.ToolLength = Math.Round(v.ToolLength * conversionValue, precision);
                                v.ToolLineWidth = Math.Round(v.ToolLineWidth * conversionValue, precision);
                            }

                            // Corrector offsets are lengths too, so they are scaled by the same
                            // factor.
                            ta.ToolCorrector.X = Math.Round(ta.ToolCorrector.X * conversionValue, precision);
                            ta.ToolCorrector.Y = Math.Round(ta.ToolCorrector.Y * conversionValue, precision);
                            ta.ToolCorrector.Z = Math.Round(ta.ToolCorrector.Z * conversionValue, precision);

                            ta.MainGeometry.ToolBackCuttingEdgeWidth = Math.Round(ta.MainGeometry.ToolBackCuttingEdgeWidth * conversionValue, precision);
                            ta.MainGeometry.ToolBackWidth = Math.Round(ta.MainGeometry.ToolBackWidth * conversionValue, precision);
                            ta.MainGeometry.ToolCornerRadius = Math.Round(ta.MainGeometry.ToolCornerRadius * conversionValue, precision);
                            ta.MainGeometry.ToolDiameter = Math.Round(ta.MainGeometry.ToolDiameter * conversionValue, precision);
                            ta.MainGeometry.ToolEffectiveWidth = Math.Round(ta.MainGeometry.ToolEffectiveWidth * conversionValue, precision);
                            ta.MainGeometry.ToolHeigth = Math.Round(ta.MainGeometry.ToolHeigth * conversionValue, precision);
                            ta.MainGeometry.ToolLength = Math.Round(ta.MainGeometry.ToolLength * conversionValue, precision);
                            ta.MainGeometry.ToolLineWidth = Math.Round(ta.MainGeometry.ToolLineWidth * conversionValue, precision);
                        }
                    }
                }

                #region parametres Variables Programme
                // A single dialect is chosen for all part variables. If any program is Optimove,
                // the Optimove sectors are used for every variable, even those that only ISO
                // programs use.
                bool continue1 = _PartFile.Programs.Any(reseau => reseau.IsOptimove);
                var sectorsToConvert = LengthConvertorCodes.Convertor
                     .Where(c => c.EnumSectorConvertor != Data.EnumSectorConvertor.Unknown &&
                         c.EnumSectorConvertor == (continue1 ? Data.EnumSectorConvertor.OPTIMOVE : Data.EnumSectorConvertor.ISO)).ToList();

                foreach (var parametre in _PartFile.PartVariables)
                {
                    string varString = "V" + parametre.Number;

                    foreach (var sector in sectorsToConvert)
                    {
                        foreach (var isoCode in sector.BeConvertedIsoCode)
                        {
                            // Only variables whose "V" plus number is listed as a code in the
                            // chosen sectors are converted. Empty values are left alone.
                            if (string.Equals(isoCode.Code, varString))
                            {
                                if (!string.IsNullOrWhiteSpace(parametre.ValueString))
                                {
                                    bool toConvert = true;
                                    if (isoCode.ParameterDependency.Count() > 0)
                                    {
                                        foreach (var dependency in isoCode.ParameterDependency)
                                        {
                                            if (!string.IsNullOrWhiteSpace(dependency.Variable.Name))
                                            {
                                                // The dependency refers to another part variable by
                                                // its "V" name. If no part variable has that name,
                                                // the dependency does not block conversion.
                                                var dependentVariable = _PartFile.PartVariables.FirstOrDefault(pv => string.Equals("V" + pv.Number, dependency.Variable.Name));
                                                if (dependentVariable != null)
                                                {
                                                    double expectedValue = dependency.Variable.Value;
                                                    // The check compares text, not numbers. With an
                                                    // expected value of 2, a stored "2.0" does not match
                                                    // "2" and conversion is skipped. The stored text may
                                                    // already have been converted earlier in this loop.
                                                    if (dependentVariable.ValueString != expectedValue.ToString(System.Globalization.CultureInfo.InvariantCulture))
                                                    {
                                                        toConvert = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (toConvert)
                                    {
                                        double value;
                                        // TryParse uses the current culture, while the result is
                                        // written back in invariant culture. For example, "10"
                                        // becomes "0.3937" when converting to inch.
                                        if (Double.TryParse(parametre.ValueString, out value))
                                        {
                                            double valueConverted = Math.Round(value * conversionValue, precision);
                                            parametre.ValueString = valueConverted.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        else
                                        {
                                            // A value that is not a number, such as an expression,
                                            // is wrapped so the multiplication happens later. For
                                            // example, "V3+1" becomes "((V3+1)*25.4)". The factor is
                                            // written in invariant culture.
                                            parametre.ValueString = "((" + parametre.ValueString + ")*" + conversionValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion parametres Variables Programme
            }
        }

    }
}

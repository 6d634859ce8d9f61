namespace SolroTro.ServiceInterface.DataModel.UMATI
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Permet de convertir un paramètre UMATI en type C#
    /// </summary>
    public static class ParameterParser
    {
        /// <summary>
        /// Expression régulière de parsing d'un paramètre
        /// </summary>
        private static Regex mRegExp;

        /// <summary>
        /// Initialisation du parser
        /// </summary>
        static ParameterParser()
        {
            // The value group excludes parentheses and the pattern is anchored at both ends, so
            // nested or trailing text fails the whole match; the lazy Type group stops at the
            // first '=', so "(Integer=a=b)" gives Type "Integer" and Value "a=b".
            mRegExp = new Regex(@"^\((?<Type>.*?)=(?<Value>[^\(\)]*?)\)$");

            // Only these three names are mapped, and the lookup is case-sensitive; any other name,
            // "String" included, leaves the type Unknown.
            Dictionary<string, EnumParameterType> parameterTypeConversionDictionary = new Dictionary<string, EnumParameterType>();
            parameterTypeConversionDictionary.Add("Boolean", EnumParameterType.Boolean);
            parameterTypeConversionDictionary.Add("Integer", EnumParameterType.Integer);
            parameterTypeConversionDictionary.Add("Double", EnumParameterType.Double);
            ParameterTypeConversionDictionary = parameterTypeConversionDictionary;
        }

        /// <summary>
        /// Dictionnaire qui permet la conversion de la chaine de caractère des types UMATI vers les types
        /// internes au SolroTro
        /// </summary>
        private static Dictionary<string, EnumParameterType> ParameterTypeConversionDictionary { get; }

        #region METHODS

        /// <summary>
        /// Parse un paramètre (le paramètre est une chaine de caractère avec une syntax spécifique)
        /// Format: (Type=Value)
        /// </summary>
        /// <param name="_Parameter">Le paramètre, est une chaine de caractère</param>
        /// <returns>Les informations du paramètre parsé</returns>
        public static ParameterData Parse(object _Parameter)
        {
            // Null and blank input both give ParameterData.Null, so callers never receive a null
            // StringValue paired with a non-null OriginalString.
            if (_Parameter == null)
            {
                return ParameterData.Null;
            }

            // Reférence
            string originalString = _Parameter.ToString();

            if (string.IsNullOrWhiteSpace(originalString))
            {
                return ParameterData.Null;
            }

            // Type par défaut
            EnumParameterType type = EnumParameterType.Unknown;

            // Parsing du Type
            Match match = mRegExp.Match(originalString);
            // When the regex fails, both groups report Success false, so the result is Unknown
            // with a null value but still carries the original text.
            Group typeGroup = match.Groups["Type"];
            if (typeGroup.Success)
            {
                string typename = typeGroup.Value;
                if (ParameterTypeConversionDictionary.ContainsKey(typename))
                {
                    type = ParameterTypeConversionDictionary[typename];
                }
            }

            // Parsing de la valeur
            string value = null;
            Group valueGroup = match.Groups["Value"];
            if (valueGroup.Success)
            {
                value = valueGroup.Value;
            }

            // The original text is kept whole so a command can be rebuilt without reformatting the
            // value.
            return new ParameterData(type, value, originalString);
        }

        #endregion METHODS
    }
}

namespace SolroTro.ServiceInterface.DataModel.UMATI
{
    /// <summary>
    /// Structure qui permet de contenir un paramètre de base de type UMATI.
    /// Il peut s'agir de paramètres boolean, int, double, string
    /// Cette structure permet de stocker la valeur parsée des paramètres, qui peut ensuite être utilisée par le code code C#
    /// MAIS elle permet aussi de stocker la chaine original (OriginalString) qui permet de constuire une Commande sur AL4S
    /// sans risque d'altérer ou d'arrondir la valeur du paramètre.
    /// </summary>
    public struct ParameterData
    {
        /// <summary>
        /// Valeur vide
        /// </summary>
        public static ParameterData Null = new ParameterData(EnumParameterType.Unknown, null, null);

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_Type">Le type du paramètre</param>
        /// <param name="_StringValue">Valeur du paramètre</param>
        /// <param name="_OriginalString">Chaine originale permettant de construire une commande plus tard</param>
        public ParameterData(EnumParameterType _Type, string _StringValue, string _OriginalString)
        {
            // All four members are set because a struct constructor must assign every
            // auto-property before returning; Value starts null and is left for callers to fill
            // after parsing.
            Type = _Type;
            OriginalString = _OriginalString;
            StringValue = _StringValue;
            Value = null;
        }

        /// <summary>
        /// Type du paramètre
        /// </summary>
        public EnumParameterType Type { get; set; }
        /// <summary>
        /// Chaine original permettant de construire une commande plus tard
        /// </summary>
        public string OriginalString { get; set; }
        /// <summary>
        /// Valeur du paramètre
        /// </summary>
        public string StringValue { get; set; }

        /// <summary>
        /// Valeur C# de type unknown
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Definit l'égalité via l'operateur ==
        /// </summary>
        /// <param name="_Left">Opérande de gauche</param>
        /// <param name="_Right">Opérande de droite</param>
        /// <returns>true si égalité, false sinon</returns>
        public static bool operator ==(ParameterData _Left, ParameterData _Right)
        {
            // Type is compared first, so two parameters with equal text but different types are
            // never equal.
            if (_Left.Type == _Right.Type)
            {
                // On ignore la valeur original de la chaine
                return Equals(_Left.StringValue, _Right.StringValue) && Equals(_Left.Value, _Right.Value);
            }

            // OriginalString takes no part in equality, so "(Double=1.0)" and "( Double=1.0)"
            // compare equal only if Type, StringValue and Value all match.
            return false;
        }

        /// <summary>
        /// Definit l'égalité via l'operateur !=
        /// </summary>
        /// <param name="_Left">Opérande de gauche</param>
        /// <param name="_Right">Opérande de droite</param>
        /// <returns>true si différent, false sinon</returns>
        public static bool operator !=(ParameterData _Left, ParameterData _Right)
        {
            // This must stay the exact negation of ==, checking the same fields in the same way,
            // or a pair could be both equal and unequal.
            if (_Left.Type == _Right.Type)
            {
                // On ignore la valeur original de la chaine
                return !Equals(_Left.StringValue, _Right.StringValue) || !Equals(_Left.Value, _Right.Value);
            }

            // Different types always count as unequal, whatever the values are.
            return true;
        }
    }
}

using System;
using TISIS.MachineBackend.Access.Exceptions;

namespace TISIS.MachineBackend.Access.Utils
{
    public static class FocasExtensions
    {
        /// <summary>
        ///     Texte d'un tableau de caractères Focas, arrêté au premier caractère nul.
        /// </summary>
        public static string GetString(this char[] _Chars)
        {
            if (_Chars == null)
            {
                return string.Empty;
            }
            int lLength = Array.IndexOf(_Chars, '\0');
            return new string(_Chars, 0, lLength < 0 ? _Chars.Length : lLength);
        }

        /// <summary>
        ///     Ajoute un texte aux informations complémentaires de l'erreur.
        /// </summary>
        public static void AddTextParam(this NcFunctionWrapperErrorException _Exception, string _Text)
        {
            _Exception.AdditionalInfo = string.IsNullOrEmpty(_Exception.AdditionalInfo) ? _Text : _Exception.AdditionalInfo + " " + _Text;
        }
    }
}

using System.Collections.Generic;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common.Utils;

namespace Obnotec.TISISDiff.Compare
{
    /// <summary>
    ///  Utilise la librairie Obnotec.TISIS.Common.Utils.diff_match_patch.diff_match_patch
    ///  Charger diff_match_patch => Obnotec.TISIS.Common.Utils.diff_match_patch;
    ///  Analyse une Liste de string tout les les diff
    /// </summary>
    public class Diff: TrackableBase
    {

        /// <summary>
        /// Diff wrapper that compares two texts line by line and exposes change-notifying IsDiff
        /// and NbDiff.
        /// </summary>
        private bool _IsDiff;

        //Init le nombre de diff la valeur par défaut
        private int _NbDiff = 0;

        private diff_match_patch _Patch;
        /// <summary>
        /// Initialise l'objet diff_match_patch
        /// </summary>
        public Diff()
        {
            //On appelle l'un objet d'un type diff_match_patch
            Patch = new diff_match_patch
            {
                Diff_EditCost = 32767
            }; // Fix error message the character limit of WPF textblock
        }


        /// <summary>
        /// Analyse deux liste pour les trier
        /// </summary>
        /// <param name="_LeftText">Text gauche</param>
        /// <param name="_RightText">Texte droit</param>
        /// <returns>Retourne une Liste de Diff</returns>
        public List<Obnotec.TISIS.Common.Utils.Diff> DiffAllText(string _LeftText, string _RightText)
        {
            // A null side gives an empty diff list rather than an exception.
            if (_LeftText == null || _RightText == null)
            {
                return new List<Obnotec.TISIS.Common.Utils.Diff>();
            }
            return Patch.diff_lineMode(_LeftText, _RightText);
        }

        /// <summary>
        /// Analyse deux String
        /// </summary>
        /// <param name="_LeftValue">String Gauche</param>
        /// <param name="_RightValue">String Droit</param>
        /// <returns>Retourne la liste des diffs</returns>
        public List<Obnotec.TISIS.Common.Utils.Diff> DiffLine(string _LeftValue, string _RightValue)
        {
            if (_LeftValue == null || _RightValue == null)
            {
                return new List<Obnotec.TISIS.Common.Utils.Diff>();
            }
            return Patch.diff_lineMode(_LeftValue, _RightValue);
        }

        #region PropertyManagement

        /// <summary>
        /// Défini si les lignes sont égales ou non
        /// </summary>
        public bool IsDiff
        {
            get
            {
                return _IsDiff;
            }
            set
            {
                // The old value is passed with the notification so listeners can track the change.
                bool _OldValue = _IsDiff;
                _IsDiff = value;
                OnPropertyChanged("IsDiff", _OldValue, value);
            }
        }

        /// <summary>
        /// Nombre de lignes différente
        /// </summary>
        public int NbDiff
        {
            get
            {
                return _NbDiff;
            }
            set
            {
                int _OldValue = _NbDiff;
                _NbDiff = value;
                OnPropertyChanged("NbDiff", _OldValue, value);
            }
        }


        #endregion

        private diff_match_patch Patch
        {
            get
            {
                return _Patch;
            }
            set
            {
                _Patch = value;
            }
        }
    }
}

using System;
using System.Text.RegularExpressions;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Data;
using ISOTextEditor.Drawing;
using TISIS.ISOAnalyzer;
using TISIS.ISOAnalyzer.Data;
using System.Collections.Generic;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    /// <summary>
    /// Classe abstraite de synchronisation
    /// </summary>
    public abstract partial class SynchronizationBase : ICloneable
    {
        #region Membres

        /// <summary>
        /// DocumentLine de la synchronization dans le document original
        /// </summary>
        protected DocumentLine m_OriginalLine;

        #endregion

        #region ICloneable

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        protected SynchronizationBase()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Marqueur de visite d'un sous-ensemble de graphes
        /// </summary>
        public bool Treated
        {
            get;
            set;
        }
        /// <summary>
        /// Nom de la _Synchronization
        /// </summary>
        public string SynchroName
        {
            get;
            set;
        }
        /// <summary>
        /// Numï¿½ro de la _Synchronization
        /// </summary>
        public int SynchroNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Liste des synchronisations
        /// </summary>
        public List<int> SynchronizedChannels
        {
            get;
            set;
        }
        /// <summary>
        /// Editeur associï¿½
        /// </summary>
        public ProgramEditor ProgramEditor
        {
            get;
            set;
        }
        /// <summary>
        /// DocumentLine de la _Synchronization dans le document original
        /// </summary>
        public DocumentLine OriginalLine
        {
            get
            {
                return m_OriginalLine;
            }
            set
            {
                // Setting OriginalLine also overwrites OriginalLineNumber, and a null value throws
                // here because LineNumber is read from it.
                m_OriginalLine = value;
                OriginalLineNumber = m_OriginalLine.LineNumber;
            }
        }
        /// <summary>
        /// Numï¿½ro de la ligne dans l'ï¿½diteur original
        /// </summary>
        public int OriginalLineNumber
        {
            get;
            set;
        }
        /// <summary>
        /// Position dans le document svg
        /// </summary>
        public int CurrentLine
        {
            get;
            set;
        }

        /// <summary>
        /// Liste des _Synchronizations accessibles
        /// </summary>
        public List<SynchronizationBase> LinkedSynchronizations
        {
            get;
            set;
        }
        /// <summary>
        /// _Synchronization prï¿½cï¿½dente sur le canal
        /// </summary>
        public SynchronizationBase PreviousSynchronizationInChannel
        {
            get;
            set;
        }
        /// <summary>
        /// Prochaine _Synchronization sur le canal
        /// </summary>
        public SynchronizationBase NextSynchronizationInChannel
        {
            get;
            set;
        }

        /// <summary>
        /// Type de la _Synchronization
        /// </summary>
        public EnumSynchronizedCodeType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Groupe de la _Synchronization
        /// </summary>
        public SynchronizedGroup Group
        {
            get;
            set;
        }

        /// <summary>
        /// En erreur
        /// </summary>
        public bool IsInError
        {
            get
            {
                // A point counts as in error exactly while Error holds an exception; clearing it
                // to null clears the state.
                return Error != null;
            }
        }
        /// <summary>
        /// En warning
        /// </summary>
        public bool IsInWarning
        {
            get
            {
                return Warning != null;
            }
        }
        /// <summary>
        /// Erreur
        /// </summary>
        public Exception Error
        {
            get;
            set;
        }
        /// <summary>
        /// Warning
        /// </summary>
        public Exception Warning
        {
            get;
            set;
        }

        /// <summary>
        /// Channel
        /// </summary>
        public int Channel
        {
            get;
            set;
        }
        /// <summary>
        /// GraphNodeNumber
        /// </summary>
        public int GraphNodeNumber
        {
            get;
            set;
        }
        /// <summary>
        /// GraphNodeAccessible
        /// </summary>
        public int GraphNodeAccessible
        {
            get;
            set;
        }
        /// <summary>
        /// Indique si on est dans le calcul du graphe
        /// </summary>
        public bool IsInGraphTreatment
        {
            get;
            set;
        }
        /// <summary>
        /// Résultat de l'expression régulière
        /// </summary>
        public Match RegExMatch
        {
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clone On
        /// </summary>
        /// <param name="_Synchronization"></param>
        protected void CloneOn(SynchronizationBase _Synchronization)
        {
            _Synchronization.SynchroName = SynchroName;
            _Synchronization.SynchroNumber = SynchroNumber;
            // The line is copied through its field, not the OriginalLine setter, so a point with
            // no line yet clones without throwing and the copied OriginalLineNumber is kept as is.
            _Synchronization.m_OriginalLine = m_OriginalLine;
            _Synchronization.Group = Group;
            _Synchronization.OriginalLineNumber = OriginalLineNumber;
            _Synchronization.Type = Type;
            _Synchronization.CurrentLine = CurrentLine;

            // These assignments share references rather than copying: LinkedSynchronizations and
            // SynchronizedChannels are the same list objects in source and clone, so adding to one
            // is seen by both.
            _Synchronization.LinkedSynchronizations = LinkedSynchronizations;
            _Synchronization.NextSynchronizationInChannel = NextSynchronizationInChannel;
            _Synchronization.PreviousSynchronizationInChannel = PreviousSynchronizationInChannel;
            _Synchronization.RegExMatch = RegExMatch;

            // GraphNodeNumber, GraphNodeAccessible and IsInGraphTreatment are not copied, so a
            // clone keeps the constructor's -1 and false and is always unvisited for the loop
            // finder even if the source was numbered.
            _Synchronization.Treated = Treated;

            _Synchronization.SynchronizedChannels = SynchronizedChannels;
            _Synchronization.ProgramEditor = ProgramEditor;

            _Synchronization.Warning = Warning;
            _Synchronization.Error = Error;

            _Synchronization.Channel = Channel;
        }
        #endregion
    }
}

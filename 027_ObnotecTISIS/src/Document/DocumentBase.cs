using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Classe qui encapsule un document non modal dans TISIS
    /// </summary>
    public abstract partial class DocumentBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Retourne et met à jour un lien vers le [ViewModel] principal
        /// </summary>
        public virtual MainViewModel MainViewModel
        {
            get
            {
                return m_MainViewModel;
            }
            set
            {
                m_MainViewModel = value;
                OnPropertyChanged("MainViewModel");
            }
        }
        
        private MainViewModel m_MainViewModel = null;

        /// <summary>
        /// Retourne le flag indiquant si la f'ondue d'approche 4 axes est visible
        /// </summary>
        public bool IsFourthGeometryVisible
        {
            get
            {
                return m_IsFourthGeometryVisible;
            }
            set
            {
                m_IsFourthGeometryVisible = value;
                OnPropertyChanged("IsFourthGeometryVisible");
            }
        }

        private bool m_IsFourthGeometryVisible = false;

        /// <summary>
        /// Retourne le flag indiquant si l'association des spindles est valide
        /// </summary>
        public bool IsPhysicalIdentifier
        {
            get
            {
                return m_PhysicalIdentifier;
            }
            set
            {
                m_PhysicalIdentifier = value;
                OnPropertyChanged("IsPhysicalIdentifier");
            }
        }

        private bool m_PhysicalIdentifier = false;

        /// <summary>
        /// Retourne le flag indiquant si la 2e géométrie du non-modal est inutilisable
        /// </summary>
        public bool IsSecondGeometryUnusable
        {
            get
            {
                return m_IsSecondGeometryUnusable;
            }
            set
            {
                m_IsSecondGeometryUnusable = value;
                OnPropertyChanged("IsSecondGeometryUnusable");
            }
        }

        private bool m_IsSecondGeometryUnusable = false;

        /// <summary>
        /// Retourne le flag indiquant si le numéro de la zone est visible.
        /// </summary>
        public bool IsZoneNumberVisible
        {
            get
            {
                return m_IsZoneNumberVisible;
            }
            set
            {
                m_IsZoneNumberVisible = value;
                OnPropertyChanged("IsZoneNumberVisible");
            }
        }

        private bool m_IsZoneNumberVisible = false;

        /// <summary>
        /// Retourne true si le document a été modifié.
        /// Retourne et met à jour le flag de non enregistrement du document.
        /// </summary>
        public abstract bool IsModified { get; }

        /// <summary>
        /// Nom du fichier associé au document
        /// </summary>
        protected abstract string FileNameInternal { get; set; }

        protected bool m_FileWatcherThreadSuspend = false;

        private System.Threading.Thread m_FileWatcherThread = null;

        private DateTime m_LastTimeFileUpdated = DateTime.MinValue;

        private bool m_IsBeingDisposed = false;

        private const int NBSECONDSREFRESH = 10;

        private DateTime m_LastTimeFileWatcherCheck;

        // Logique de [IFileWatcher]
        protected bool m_IsFileWatcherEnabled = false;

        #region Public Methods

        /// <summary>
        /// Constructeur
        /// </summary>
        protected DocumentBase()
        {
            // The debug event key combines a fixed prefix with the hash code, so Dispose must
            // rebuild the same key to unregister it; two live documents with equal hash codes
            // would share one key.
            Debug.EventDebugger.Instance.RegisterNewEvent("DOCUMENTBASE_" + this.GetHashCode(), "Depenses memoire " + this.GetHashCode(), Debug.EventDebugger.EnumDebugLevel.LEVEL_IMMEDIATE);
        }

        /// <summary>
        /// Initialiser le gestionnaire du temps de modification du fichier.
        /// </summary>
        protected void InitializeFileWatcher()
        {
            // The watcher thread runs until m_IsBeingDisposed is set. It is a foreground thread by
            // default, so a document that is never disposed keeps the process alive on exit.
            m_FileWatcherThread = new System.Threading.Thread(OnFileWatcher);
            m_FileWatcherThread.Start();
        }

        /// <summary>
        /// Suspend la commande automatique de la watchfile
        /// </summary>
        public virtual void SuspendFileWatcher()
        {
            // This only pauses the polling loop; the thread keeps sleeping and waking every 100
            // ms.
            m_FileWatcherThreadSuspend = true;
        }

        /// <summary>
        /// Reprend la commande automatique de la watchfile
        /// </summary>
        public virtual void ResumeFileWatcher()
        {
            // Before polling resumes, the current write time is taken as the baseline so writes
            // made while suspended, such as our own save, raise no change notification.
            if(!string.IsNullOrWhiteSpace(FileName))
            {
                System.IO.FileInfo File = new System.IO.FileInfo(FileName);

                if (File.LastWriteTime != m_LastTimeFileUpdated)
                {
                    // When the file is missing, FileInfo reports a fixed placeholder time rather
                    // than throwing, so this still assigns a value.
                    m_LastTimeFileUpdated = File.LastWriteTime;// On prend les valeurs pour éviter une notification de suppression.
                }
            }
            
            // Cleared only after the baseline is updated, so the watcher never compares against a
            // stale time.
            m_FileWatcherThreadSuspend = false;
        }

        /// <summary>
        /// Retourne le nom long du document.
        /// </summary>
        public virtual string GetDisplayFilename()
        {
            return FileName;
        }

        /// <summary>
        /// Supprime les clés enregistrées dans le gestionnaire.
        /// </summary>
        public virtual void Dispose()
        {
            // Ends the watcher loop within one 100 ms sleep; the thread is not joined, so a
            // callback already queued to the dispatcher can still run after Dispose.
            m_IsBeingDisposed = true;
            Debug.EventDebugger.Instance.UnregisterEvent("DOCUMENTBASE_" + this.GetHashCode());
        }

        /// <summary>
        /// Enregistrement silencieux du document dans le fichier
        /// </summary>
        /// <param name="_FileName">Nom du fichier associé au document</param>
        /// <returns></returns>
        public virtual bool SilentSave(string _FileName)
        {
            // On force le nom du fichier
            if (!string.IsNullOrWhiteSpace(_FileName))
            {
                // Only a rooted path has a meaningful folder for the recent list; relative names
                // are still applied to the document below but not recorded.
                if (System.IO.Path.IsPathRooted(_FileName))
                {
                    Directory.AddToMRU(System.IO.Path.GetDirectoryName(_FileName));
                }
            }

            // The name is set even when it is null or blank, so Save then works on whatever name
            // the editor assigns.
            Editor.SetFilename(this, _FileName);

            // Enregistrement du document
            return Save();
        }

        /// <summary>
        /// Enregistrement du document dans un fichier
        /// </summary>
        /// <returns></returns>
        public abstract bool Save();

        /// <summary>
        /// Sauvegarde du document dans un autre fichier
        /// </summary>
        /// <returns></returns>
        public abstract bool SaveAs();

        /// <summary>
        /// Sauvegarde dans un flux d'une copie du document non modal
        /// </summary>
        /// <param name="_Stream">Flux contenant le document</param>
        public abstract void SaveCopy(System.IO.Stream _Stream);

        /// <summary>
        /// Ouverture d'un document stocké dans un fichier
        /// </summary>
        /// <param name="_FileName">Nom du fichier</param>
        /// <param name="_MachineType">Type de <see cref="Machine"/> souhaité.
        /// Ce paramètre est ignoré lorsqu'un Machine est envoyé via configuration ou via file.
        /// </param>
        /// <param name="_AddToMRU">Document chargé est ajouté au MRU</param>
        /// <param name="_NormalizeAfterOpening">flag indiquant si on veut normalise le bloc de commandes de la zone ouverte</param>
        /// <returns>true si le fichier est correctement chargé, false sinon</returns>
        public abstract bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU,
            bool _NormalizeAfterOpening = false);

        /// <summary>
        /// Ouverture d'un document à partir de son contenu.
        /// Le nom du fichier est vide de ce fait et la partie modifiée.
        /// </summary>
        /// <param name="_FileName">Nom du fichier</param>
        /// <param name="_Content">Contenu du document ouvert</param>
        /// <param name="_MachineType">Type de <see cref="Machine"/> souhaité</param>
        /// <returns>true si le fichier est correctement chargé, false sinon</returns>
        public abstract bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType);

        /// <summary>
        /// Comparer le document avec son fichier d'origine
        /// </summary>
        public abstract void CompareFile();

        /// <summary>
        /// Forcer le document à être marqué comme modifié
        /// </summary>
        public abstract void ForceModified();

        #endregion

        #region Public Properties

        /// <summary>
        /// Retourne le chemin du fichier ouvert.
        /// Retourne le nouveau chemin de la zone et notifie l'éditeur d'un changement en cas d'enregistrement.
        /// </summary>
        public string FileName
        {
            get
            {
                return FileNameInternal;
            }
            set
            {
                // ShortFileName derives from FileName, so both change notifications are raised on
                // every assignment.
                FileNameInternal = value;
                OnPropertyChanged("FileName");
                OnPropertyChanged("ShortFileName");
            }
        }

        /// <summary>
        /// retourne le nom court
        /// </summary>
        public string ShortFileName
        {
            get
            {
                try
                {
                    // GetFileName throws on paths with invalid characters under this framework;
                    // those yield an empty short name instead.
                    return System.IO.Path.GetFileName(FileName);
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Type de Machine actuellement utilisé
        /// </summary>
        public virtual MachineBase Machine
        {
            get
            {
                return m_Machine;
            }
            set
            {
                m_Machine = value;
                OnPropertyChanged("Machine");
            }
        }

        private MachineBase m_Machine = null;

        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// <see cref="System.ComponentModel.INotifyPropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Propriété modifiée.
        /// </summary>
        /// <param name="_PropertyName">Nom de la propriété modifiée</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null) 
        {
            // Copying the handler first avoids a null call if the last subscriber detaches between
            // the check and the invocation.
            var LastHandler = PropertyChanged;

            if(LastHandler != null)
            {
                LastHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Méthode appelée su rle point de surveiller le fichier.
        /// </summary>
        private void OnFileWatcher()
        {
            // Seeds the last-seen time so a file already missing on the first pass is reported
            // after 100 ms rather than at once.
            m_LastTimeFileWatcherCheck = DateTime.Now;
            while (!m_IsBeingDisposed)
            {
                if (!m_FileWatcherThreadSuspend && ! string.IsNullOrWhiteSpace(FileName))
                {
                    System.IO.FileInfo File = new System.IO.FileInfo(FileName);

                    if (File.Exists)
                    {
                        // Refreshed on every pass where the file exists; the missing-file interval
                        // is measured from the last time it was seen.
                        m_LastTimeFileWatcherCheck = DateTime.Now;
                        if(File.LastWriteTime != m_LastTimeFileUpdated)
                        {
                            // A MinValue baseline means no write time has been recorded yet, so
                            // the first sighting only sets the baseline and does not report a
                            // change.
                            if (m_LastTimeFileUpdated != DateTime.MinValue)
                            {
                                // The callback is posted to the UI dispatcher at idle priority
                                // because this loop runs off the UI thread; one notification is
                                // posted per detected write time.
                                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() => { OnFileChange(); }));
                            }

                            // A fresh FileInfo is needed because FileInfo caches its attributes
                            // from the first read.
                            File = new System.IO.FileInfo(FileName);
                            m_LastTimeFileUpdated = File.LastWriteTime;
                        }
                    }
                    else
                    {
                        var IntervalFileNotFound = DateTime.Now - m_LastTimeFileWatcherCheck;

                        // With a 100 ms sleep, a file missing for more than 100 ms since last
                        // seen, roughly two consecutive polls, is treated as deleted, which
                        // tolerates save-by-replace.
                        if (IntervalFileNotFound.TotalMilliseconds > 100)
                        {
                            // Setting the dispose flag stops this loop, so deletion is reported at
                            // most once and the file is no longer watched afterwards.
                            m_IsBeingDisposed = true;
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() => { OnFileDeleted(); }));
                        }
                    }
                }

                // Polling period of 100 ms; the check interval and the deletion delay both depend
                // on it.
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Déclenchement de la callback qui notifie la modification du fichier.
        /// </summary>
        protected virtual void OnFileChange()
        {

        }

        /// <summary>
        /// Déclenchement de la callback qui notifie la suppression du fichier.
        /// </summary>
        protected virtual void OnFileDeleted()
        {

        }

        #endregion
    }
}

/*
 * Keeps a process-wide, static tool-management state: machine positions, an ISO configuration, and
 * the bound tool catalog collection. Initialize must run first with a non-null machine model. It
 * merges the model's positions, loads the configuration and subscribes to the database machine's
 * property changes. ToolsDocumentSet then swaps the observed catalog collection and raises the
 * document-ready event. Suspend and Resume bracket a period in which article changes are held in
 * articlesByAction and later replayed as attach or detach calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using static Obnotec.TISIS.MachineBackend.ToolsManagement.ToolsManager;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static partial class ToolsManagerIso
    {
        #region Fields
        private static bool documentReady;

        private static IList<Position> positions;

        private static Machine currentMachine;

        private static IMachine machine;

        private static ConfigurationIso configuration;

        private static string[] textTable;

        private static ObservableCollection<ToolCatalog> toolCatalogs;

        private static bool catalogFlag;

        private static bool isSuspended;

        /// <summary>
        /// Buffer of article lists keyed by collection action, replayed and emptied by Resume; it
        /// stays null until Initialize receives a non-null model.
        /// </summary>
        private static Dictionary<NotifyCollectionChangedAction, List<ToolArticle>> articlesByAction;

        private static DocumentReadyHandler documentReady2;

        private static ToolEventHandler toolAction;
        #endregion

        /// <summary>
        /// The static constructor fills textTable with six empty entries, so it is never null and
        /// has a fixed length.
        /// </summary>
        static ToolsManagerIso()
        {
            textTable = new string[] { "", "", "", "", "", "" };
        }

        #region Events
        /// <summary>
        /// Custom accessors update the delegate without a lock: each pass combines or removes
        /// against a snapshot, and CompareExchange swaps it in only if no other thread changed the
        /// field in between, otherwise the loop retries.
        /// </summary>
        public static event DocumentReadyHandler DocumentIsReady
        {
            add
            {
                DocumentReadyHandler current;
                DocumentReadyHandler updated;

                do
                {
                    current = documentReady2;
                    updated = (DocumentReadyHandler)Delegate.Combine(current, value);
                }
                while (Interlocked.CompareExchange(ref documentReady2, updated, current) != current);
            }

            remove
            {
                DocumentReadyHandler current;
                DocumentReadyHandler updated;

                do
                {
                    current = documentReady2;
                    updated = (DocumentReadyHandler)Delegate.Remove(current, value);
                }
                while (Interlocked.CompareExchange(ref documentReady2, updated, current) != current);
            }
        }

        /// <summary>
        /// Same lock-free compare-and-swap pattern as DocumentIsReady, applied to the toolAction
        /// delegate.
        /// </summary>
        public static event ToolEventHandler ToolChanged
        {
            add
            {
                ToolEventHandler current;
                ToolEventHandler updated;

                do
                {
                    current = toolAction;
                    updated = (ToolEventHandler)Delegate.Combine(current, value);
                }
                while (Interlocked.CompareExchange(ref toolAction, updated, current) != current);
            }

            remove
            {
                ToolEventHandler current;
                ToolEventHandler updated;

                do
                {
                    current = toolAction;
                    updated = (ToolEventHandler)Delegate.Remove(current, value);
                }
                while (Interlocked.CompareExchange(ref toolAction, updated, current) != current);
            }
        }
        #endregion

        #region Properties
        public static bool IsDocumentReady
        {
            get
            {
                return documentReady;
            }

            set
            {
                documentReady = value;
            }
        }

        public static IList<Position> Positions
        {
            get
            {
                return positions;
            }

            set
            {
                positions = value;
            }
        }

        /// <summary>
        /// Assigning a configuration moves the change subscription from the old object to the new
        /// one, so a replaced configuration no longer triggers saves.
        /// </summary>
        public static ConfigurationIso Configuration
        {
            get
            {
                return configuration;
            }

            set
            {
                if (configuration != null)
                {
                    configuration.PropertyChanged -= OnConfigurationPropertyChanged;
                }

                configuration = value;

                if (configuration != null)
                {
                    // The new configuration is saved once right away, and afterwards on every
                    // property change; assigning null skips both.
                    SaveConfiguration();
                    configuration.PropertyChanged += OnConfigurationPropertyChanged;
                }
            }
        }

        private static void OnConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SaveConfiguration();
        }
        #endregion

        #region Methods
        public static void Initialize(Machine _MachineDataBase, IMachine _MachineModel)
        {
            // A null model leaves all state untouched, including articlesByAction, so later calls
            // that rely on it cannot assume it exists.
            if (_MachineModel == null)
            {
                return;
            }

            machine = _MachineModel;

            articlesByAction = new Dictionary<NotifyCollectionChangedAction, List<ToolArticle>>();

            // Positions starts as an empty list so that MergeLists combines it with the model's
            // positions, using a comparer that orders them by Index.
            Positions = new List<Position>();
            Positions = MergeLists<Position>(Positions, _MachineModel.Positions, Comparer<Position>.Create((Position _Pos1, Position _Pos2) => { return _Pos1.Index.CompareTo(_Pos2.Index); }));

            LoadConfiguration();

            currentMachine = _MachineDataBase;

            // Without a database machine, setup ends before subscribing to
            // OnMachinePropertyChanged; the positions and configuration already set are kept.
            if (currentMachine == null)
            {
                NoOp();
                return;
            }

            currentMachine.PropertyChanged += OnMachinePropertyChanged;
        }

        public static void ToolsDocumentSet(ObservableCollection<ToolCatalog> _ToolCatalogs, bool _WithUpdate)
        {
            m_WithPlungeInfo = true;
            // catalogFlag stays false while catalogs are detached and attached, and becomes true
            // only once the new collection is fully wired.
            catalogFlag      = false;

            // The previous collection loses both its CollectionChanged handler and its per-catalog
            // attachments, so events from it no longer reach this class.
            if (toolCatalogs != null)
            {
                toolCatalogs.CollectionChanged -= OnToolCatalogsChanged;
                DetachCatalogs(toolCatalogs);
            }

            if (_ToolCatalogs != null)
            {
                toolCatalogs = _ToolCatalogs;
                toolCatalogs.CollectionChanged += OnToolCatalogsChanged;
                AttachCatalogs(toolCatalogs, _WithUpdate);
            }

            catalogFlag      = true;
            m_WithPlungeInfo = true;

            // The ready notification is raised even when _ToolCatalogs is null.
            RaiseDocumentReady(new object());
        }

        public static void Suspend()
        {
            isSuspended = true;
        }

        public static void Resume()
        {
            isSuspended = false;

            // Only Add, Remove and Reset are handled: Add attaches without update, while Remove
            // and Reset both detach. Lists filed under other actions, such as Replace or Move, are
            // dropped by the Clear below without being processed.
            foreach (KeyValuePair<NotifyCollectionChangedAction, List<ToolArticle>> pair in articlesByAction)
            {
                NotifyCollectionChangedAction notifyAction = pair.Key;
                List<ToolArticle>             articles     = pair.Value;

                switch (notifyAction)
                {
                    case NotifyCollectionChangedAction.Add:
                        AttachArticles(articles, false);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        DetachArticles(articles);
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        DetachArticles(articles);
                        break;
                }
            }

            articlesByAction.Clear();
        }
        #endregion
    }
}

/*
 * Keeps an in-memory, observable list of library items that mirrors XML files in one or more
 * storage folders. The constructor attaches a file-system watcher to each storage folder that
 * exists and then runs LoadLibrary once. After that, a change, creation, deletion or rename under
 * a watched folder reruns LoadLibrary on the WPF dispatcher. LoadLibrary reuses unchanged items,
 * re-reads changed files and drops items whose file is gone. SaveLibraryItem and RemoveItem write
 * or delete files with all watchers paused, so the library's own writes do not trigger a reload.
 * Each file holds a serialized LibraryItem whose Content string is itself XML for a
 * LibraryOperation or a LibraryTool.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Library
{
    public partial class Library<T> : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Folders the library reads from, assigned by reference from the constructor argument; the
        /// last entry is the default target for items saved without a storage.
        /// </summary>
        private ObservableCollection<LibraryStorage> m_Storages;
        /// <summary>
        /// One watcher per storage folder that existed at construction, so folders created later
        /// are not watched; every save and remove switches all of them off and back on.
        /// </summary>
        private List<System.IO.FileSystemWatcher> m_FileSystemWatchers;
        
        /// <summary>
        /// This serializer reads and writes the whole file, and the other two turn an item's
        /// Content string into its typed Element; all three are built once and reused on every
        /// reload.
        /// </summary>
        private XmlSerializer m_LibraryItemSerializer;
        private XmlSerializer m_OperationSerializer;
        private XmlSerializer m_ToolArticleSerializer;

        /// <summary>
        /// LoadLibrary edits this collection in place rather than replacing it, so bound views
        /// receive individual add and remove notifications.
        /// </summary>
        private ObservableCollection<LibraryItem> m_Items;

        /// <summary>
        /// A storage whose folder does not exist gets no watcher and contributes no items.
        /// </summary>
        public Library(ObservableCollection<LibraryStorage> _Storages)
        {
            m_LibraryItemSerializer = new XmlSerializer(typeof(LibraryItem));
            m_OperationSerializer = new XmlSerializer(typeof(LibraryOperation));
            m_ToolArticleSerializer = new XmlSerializer(typeof(LibraryTool));

            Items = new ObservableCollection<LibraryItem>();
            m_FileSystemWatchers = new List<FileSystemWatcher>();
            
            Storages = _Storages;
            foreach (LibraryStorage storage in Storages)
            {
                if (Directory.Exists(storage.Path))
                {
                    System.IO.FileSystemWatcher w = new System.IO.FileSystemWatcher(storage.Path);
                    try
                    {
                        // If anything in this block throws, the exception is swallowed and the
                        // watcher is still added to the list below, possibly without handlers.
                        w.EnableRaisingEvents = true;
                        w.IncludeSubdirectories = true;

                        w.Changed += (_Sender, _Args) =>
                        {
                            // Watcher events arrive on a worker thread, so Dispatcher.Invoke runs
                            // LoadLibrary on the UI thread that owns Items and blocks the watcher
                            // thread until the reload ends; each event, even several for one save,
                            // causes a full reload.
                            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(LoadLibrary));
                        };
                        w.Created += (_Sender, _Args) =>
                        {
                            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(LoadLibrary));
                        };
                        w.Deleted += (_Sender, _Args) =>
                        {
                            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(LoadLibrary));
                        };
                        w.Renamed += (_Sender, _Args) =>
                        {
                            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(LoadLibrary));
                        };
                    }
                    catch (Exception) { }

                    m_FileSystemWatchers.Add(w);
                }
            }

            // This initial fill is needed because the watchers only react to later changes.
            LoadLibrary();
        }

        public ObservableCollection<LibraryStorage> Storages
        {
            get { return m_Storages; }
            // Only the constructor sets the storages.
            private set
            {
                m_Storages = value;
                OnPropertyChanged("Storages");
            }
        }

        /// <summary>
        /// Rebuilds Items incrementally: every file that is still valid ends up in presentItems,
        /// and anything in Items not collected there is removed at the end. A file is matched to an
        /// existing item by exact string equality between the file path and the item's storage path
        /// combined with its file name.
        /// </summary>
        private void LoadLibrary()
        {            
            List<LibraryItem> presentItems = new List<LibraryItem>();
            foreach (LibraryStorage storage in Storages)
            {
                if (Directory.Exists(storage.Path))
                {
                    try
                    {
                        // Only files directly inside the storage folder are read, although the
                        // watcher also reports subfolder changes. An error while listing skips the
                        // whole folder, and the clean step then removes its items.
                        foreach (string file in Directory.GetFiles(storage.Path))
                        {
                            LibraryItem actItem = Items.FirstOrDefault(i => Path.Combine(i.LibraryStorage.Path, i.FileName) == file);
                            // Example: an item loaded when its file had write time T is kept as
                            // the same object while the file still shows T. If the file now shows
                            // a newer time, it is re-read, and the old object is dropped by the
                            // clean step because it never reaches presentItems.
                            if (actItem != null && actItem.FileModificationTime == File.GetLastWriteTime(file))
                            {
                                presentItems.Add(actItem);
                                continue;
                            }

                            try
                            {
                                LibraryItem newItem = null;
                                using (StreamReader reader = new StreamReader(file))
                                {
                                    // The XML supplies metadata and Content; FileName,
                                    // LibraryStorage and FileModificationTime are taken from the
                                    // file system instead.
                                    newItem = (LibraryItem)m_LibraryItemSerializer.Deserialize(reader);
                                    newItem.FileName = Path.GetFileName(file);
                                    newItem.LibraryStorage = storage;
                                    newItem.FileModificationTime = File.GetLastWriteTime(file);
                                }

                                if (newItem != null)
                                {
                                    switch (newItem.Type)
                                    {
                                        case EnumLibraryElementType.Operation:
                                            // Content is turned back into bytes (UTF-16) so the
                                            // operation serializer can read it as a stream.
                                            using (MemoryStream stream = GenerateStreamFromString(newItem.Content))
                                            {
                                                LibraryOperation op = (LibraryOperation)m_OperationSerializer.Deserialize(stream);
                                                // An operation without its own icon takes one from
                                                // its first tool, converting ToolType to
                                                // EnumOperationIcon by numeric value.
                                                if (op.Icon == Obnotec.DNCLib.Part.Data.EnumOperationIcon.Unknown && op.UsedTools.Count > 0)
                                                {
                                                    op.Icon = (Obnotec.DNCLib.Part.Data.EnumOperationIcon)op.UsedTools.First().ToolType;
                                                }
                                                newItem.Element = op;
                                            }
                                            break;
                                        case EnumLibraryElementType.ToolArticle:
                                            using (MemoryStream stream = GenerateStreamFromString(newItem.Content))
                                            {
                                                newItem.Element = m_ToolArticleSerializer.Deserialize(stream);
                                            }
                                            break;
                                        default:
                                            // This continue moves on to the next file, not just
                                            // out of the switch. An item of any other type is
                                            // neither added nor kept, so an earlier item for that
                                            // file is removed.
                                            continue;
                                    }

                                    // An item whose Element stayed null is ignored. An exception
                                    // anywhere in this per-file block is caught below and skips
                                    // the file the same way.
                                    if (newItem.Element != null)
                                    {
                                        Items.Add(newItem);
                                        presentItems.Add(newItem);
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    catch (Exception) { }
                }
            }

            // Clean list
            foreach(LibraryItem item in Items.Where(i => !presentItems.Contains(i)).ToList())
            {
                // The query was copied with ToList first, so removing from Items here does not
                // disturb the enumeration.
                Items.Remove(item);
            }
        }

        /// <summary>
        /// Saves every item not marked IsLocked; return values are ignored, and each failing item
        /// shows its own message box.
        /// </summary>
        public void SaveLibrary()
        {
            foreach(LibraryItem item in Items.Where(i => !i.IsLocked))
            {
                SaveLibraryItem(item);
            }
        }        

        /// <summary>
        /// Returns false after showing a localized message box when the target folder is missing or
        /// writing throws. On success, FileName, LibraryStorage and FileModificationTime are all
        /// set on the item.
        /// </summary>
        public bool SaveLibraryItem(LibraryItem _Item)
        {            
            bool bRet = true;

            // Watchers are paused so this write raises no events that would reload the library
            // during the save.
            foreach(System.IO.FileSystemWatcher watcher in this.m_FileSystemWatchers)
            {
                watcher.EnableRaisingEvents = false;
            }

            try
            {
                // New items get a GUID followed by .xml, and that name later identifies the file
                // for LoadLibrary and RemoveItem.
                if (string.IsNullOrEmpty(_Item.FileName))
                    _Item.FileName = Guid.NewGuid() + ".xml";

                // With no storages configured, Last throws and the catch below reports a write
                // error.
                if (_Item.LibraryStorage == null)
                    _Item.LibraryStorage = Storages.Last();


                if (Directory.Exists(_Item.LibraryStorage.Path))
                {
                    // StreamWriter creates the file or overwrites an existing one.
                    using (StreamWriter writer = new StreamWriter(System.IO.Path.Combine(_Item.LibraryStorage.Path, _Item.FileName)))
                    {
                        m_LibraryItemSerializer.Serialize(writer, _Item);
                    }

                    // Recording the file's write time lets the next LoadLibrary see the file as
                    // unchanged and keep this same object instead of re-reading it.
                    _Item.FileModificationTime = File.GetLastWriteTime(Path.Combine(_Item.LibraryStorage.Path, _Item.FileName));
                }
                else
                {
                    MessageBox.Show(LocalizationManager.GetLocalizedString("LibraryStorageErrorLibraryNotAvailable") + "\n" + _Item.LibraryStorage.Path, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    bRet = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizationManager.GetLocalizedString("LibraryStorageErrorWritingToLibrary") + "\n" + ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                bRet = false;
            }

            foreach (System.IO.FileSystemWatcher watcher in this.m_FileSystemWatchers)
            {
                try
                {
                    // An exception while re-enabling one watcher is ignored so the remaining
                    // watchers are still re-enabled.
                    watcher.EnableRaisingEvents = true;
                }
                catch (Exception)
                {
                    //pass off  
                }
            }

            return bRet;
        }

        /// <summary>
        /// The item enters Items only if it was written; on failure Items is unchanged and false is
        /// returned.
        /// </summary>
        public bool AddItem(LibraryItem item)
        {
            bool bRet = false;

            if (SaveLibraryItem(item))
            {
                Items.Add(item);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Only an item currently in Items has its file deleted, at its storage path plus file
        /// name; watchers are paused so the deletion does not trigger a reload.
        /// </summary>
        public void RemoveItem(LibraryItem item)
        {
            foreach (System.IO.FileSystemWatcher watcher in this.m_FileSystemWatchers)
            {
                watcher.EnableRaisingEvents = false;
            }

            if (Items.Contains(item))
            {
                Items.Remove(item);

                if (!string.IsNullOrEmpty(item.FileName) && File.Exists(System.IO.Path.Combine(item.LibraryStorage.Path, item.FileName)))
                    File.Delete(System.IO.Path.Combine(item.LibraryStorage.Path, item.FileName));
            }

            foreach (System.IO.FileSystemWatcher watcher in this.m_FileSystemWatchers)
            {
                try
                {
                    watcher.EnableRaisingEvents = true;
                }
                catch (Exception)
                {
                    //pass off  
                }
            }
        }

        /// <summary>
        /// The public setter replaces the whole collection and raises PropertyChanged.
        /// </summary>
        public ObservableCollection<LibraryItem> Items
        {
            get { return m_Items; }
            set
            {
                m_Items = value;
                OnPropertyChanged("Items");
            }
        }

        /// <summary>
        /// Encoding.Unicode produces UTF-16 little-endian bytes without a byte order mark; the new
        /// stream starts at position 0, and the caller disposes it.
        /// </summary>
        public MemoryStream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(s));
            return stream;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed on another thread
        /// between the null check and the call cannot cause a null reference.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Stopping and disposing the watchers runs on a new thread, so Dispose returns at once
        /// without waiting for that work to finish.
        /// </summary>
        public void Dispose()
        {
            System.Threading.Thread t = new System.Threading.Thread(delegate()
                {
                    foreach (System.IO.FileSystemWatcher watcher in m_FileSystemWatchers)
                    {
                        watcher.EnableRaisingEvents = false;
                        watcher.Dispose();
                    }
                });

            t.Start();
        }
    }
}

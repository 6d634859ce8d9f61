/*
 * Keeps an observable list of library items, loaded from XML .lib files under a set of storage
 * directories, in step with the disk. The constructor puts a FileSystemWatcher on each storage
 * directory that exists and then runs ReloadLibrary. Every watcher event reruns ReloadLibrary on
 * the WPF dispatcher, which parses all files in parallel, fills in Operation or Tool content from
 * each item's embedded XML, and merges the results into Items. SaveLibraryItem, AddItem and
 * RemoveItem write or delete files themselves and turn the watchers off while doing so, so their
 * own writes don't start a reload. Dispose stops the watchers on a separate thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.EventLogger;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using TISIS.TemplateTranslation;

namespace Obnotec.TISIS.Library
{
	public class Library<T> : INotifyPropertyChanged, IDisposable
	{
		public ObservableCollection<LibraryStorage> Storages
		{
			get
			{
				return this.storages;
			}
			private set
			{
				this.storages = value;
				this.OnPropertyChanged("Storages");
			}
		}

		/// <summary>
		/// Watchers are created only for storage directories that exist at this point; a directory
		/// that appears later is loaded by any later reload but is never watched. The watcher is
		/// kept in the list even if setting it up throws, and the first load runs on the
		/// constructing thread rather than on the dispatcher.
		/// </summary>
		public Library(ObservableCollection<LibraryStorage> _Storages)
		{
			this.itemSerializer = new XmlSerializer(typeof(LibraryItem));
			this.operationSerializer = new XmlSerializer(typeof(LibraryOperation));
			this.toolSerializer = new XmlSerializer(typeof(LibraryTool));
			this.Items = new ObservableCollection<LibraryItem>();
			this.watchers = new List<FileSystemWatcher>();
			this.Storages = _Storages;
			foreach (LibraryStorage libraryStorage in this.Storages)
			{
				if (Directory.Exists(libraryStorage.Directory))
				{
					FileSystemWatcher fileSystemWatcher = new FileSystemWatcher(libraryStorage.Directory);
					try
					{
						fileSystemWatcher.EnableRaisingEvents = true;
						fileSystemWatcher.IncludeSubdirectories = true;
						fileSystemWatcher.Changed += new FileSystemEventHandler(this.OnWatcherChanged);
						fileSystemWatcher.Created += new FileSystemEventHandler(this.OnWatcherCreated);
						fileSystemWatcher.Deleted += new FileSystemEventHandler(this.OnWatcherDeleted);
						fileSystemWatcher.Renamed += new RenamedEventHandler(this.OnWatcherRenamed);
					}
					catch (Exception ex)
					{
						ObnotecEventLogger.GetInstance().WriteEntry(ex, 210, EventLogEntryType.Error, 0);
					}
					this.watchers.Add(fileSystemWatcher);
				}
			}
			this.ReloadLibrary();
		}

		private void ReloadLibrary()
		{
			// Collects every item that survives this pass; anything in Items that is not collected
			// here is removed at the end, including items of storages that are now missing or
			// whose scan failed.
			List<LibraryItem> loadedItems = new List<LibraryItem>();
			foreach (LibraryStorage libraryStorage in this.Storages)
			{
				if (Directory.Exists(libraryStorage.Directory))
				{
					try
					{
						Language language = null;
						language = GlobalSettings.Instance.Language;
						// The language is resolved once per storage before the parallel loop, so
						// every file of the storage is translated against the same language
						// object.
						if (GlobalSettings.Instance.Language.Id == 0)
						{
							language = LanguageData.GetLanguage(0);
						}
						// Files are parsed on thread-pool threads, so results go into a
						// ConcurrentBag; its order is not the file order, so new items reach Items
						// in no fixed order. Items itself is touched only after the parallel loop,
						// on the calling thread.
						ConcurrentBag<LibraryItem> ItemsOfThisStorage = new ConcurrentBag<LibraryItem>();
						Parallel.ForEach<string>(Directory.GetFiles(libraryStorage.Directory, "*.lib", SearchOption.AllDirectories), delegate(string file)
						{
							string storageDirectory = libraryStorage.Directory;
							// File holds the path relative to the storage root, such as
							// "sub/a.lib", and is later combined with Storage.Directory to compare
							// items and to rebuild the full path.
							string relativePath = Library<T>.MakeRelativePath(storageDirectory, file);
							string relativeFile = relativePath;
							try
							{
								LibraryItem libraryItem = null;
								using (StreamReader streamReader = new StreamReader(file))
								{
									object deserializedItem = this.itemSerializer.Deserialize(streamReader);
									libraryItem = (LibraryItem)deserializedItem;
									libraryItem.File = relativeFile;
									libraryItem.Storage = libraryStorage;
									libraryItem.FileName = Path.GetFileNameWithoutExtension(file);
									LibraryItem nameTarget = libraryItem;
									string name = libraryItem.Name;
									string translatedName = TemplateTranslationTools.LibsTranslate(name, language, true, false);
									nameTarget.Name = translatedName;
									LibraryItem descriptionTarget = libraryItem;
									string description = libraryItem.Description;
									string translatedDescription = TemplateTranslationTools.LibsTranslate(description, language, true, false);
									descriptionTarget.Description = translatedDescription;
								}
								// Only Operation and Tool items are collected; any other type is
								// dropped, and a file that fails to parse is logged and skipped
								// without stopping the other files.
								if (libraryItem != null)
								{
									if (libraryItem.Type == LibraryItemType.Operation)
									{
										MemoryStream ms = this.GenerateStreamFromString(libraryItem.xml_str);
										try
										{
											object deserializedOperation = this.operationSerializer.Deserialize(ms);
											LibraryOperation p = (LibraryOperation)deserializedOperation;
											// For a generic-icon operation with at least one used
											// axis, OperationType is taken from the Type of the
											// first axis; with no axes it is left as deserialized.
											if (p.Icon == EnumOperationIcon.Generic)
											{
												if (p.UsedAxes.Count != 0)
												{
													p.OperationType = p.UsedAxes.First<LibraryUsedTool>().Type;
												}
											}
											libraryItem.Content = p;
										}
										finally
										{
											if (ms != null)
											{
												((IDisposable)ms).Dispose();
											}
										}
										ItemsOfThisStorage.Add(libraryItem);
									}
									else if (libraryItem.Type == LibraryItemType.Tool)
									{
										MemoryStream ms = this.GenerateStreamFromString(libraryItem.xml_str);
										try
										{
											libraryItem.Content = this.toolSerializer.Deserialize(ms);
										}
										finally
										{
											if (ms != null)
											{
												ms.Dispose();
											}
										}
										ItemsOfThisStorage.Add(libraryItem);
									}
								}
							}
							catch (Exception fileException)
							{
								ObnotecEventLogger.GetInstance().WriteEntry(fileException, 410, EventLogEntryType.Error, 0);
							}
						});
						foreach (LibraryItem library_item in ItemsOfThisStorage)
						{
							// Matches an already loaded item by its full path. If the file name
							// still matches, the existing instance is kept and the freshly parsed
							// one is discarded, so a file that is unchanged keeps the same object
							// across reloads.
							LibraryItem existingItem = this.Items.FirstOrDefault((LibraryItem existing) => Path.Combine(existing.Storage.Directory, existing.File) == Path.Combine(library_item.Storage.Directory, library_item.File));
							if (existingItem != null)
							{
								if (existingItem.FileName == Path.GetFileNameWithoutExtension(library_item.File))
								{
									loadedItems.Add(existingItem);
									continue;
								}
							}
							// Content is dynamic so that Description is resolved at run time on
							// whichever LibraryOperation or LibraryTool was deserialized.
							dynamic content = library_item.Content;
							if (content != null)
							{
								content.Description = TemplateTranslationTools.LibsTranslate(content.Description, language, true);
								// Properties["File"] holds a comma-separated machine list. For
								// example, "A,B" yields two clones with Properties["File"] set to
								// "A" and "B"; a single value adds the item unchanged.
								string machines = library_item.Properties["File"];
								char[] separator = new char[]
								{
									','
								};
								string[] machineTypes = machines.Split(separator);
								if (machineTypes.Length > 1)
								{
									string[] splitMachineTypes = machineTypes;
									for (int j = 0; j < splitMachineTypes.Length; j++)
									{
										string machine = splitMachineTypes[j];
										LibraryItem machineItem = (LibraryItem)library_item.Clone();
										machineItem.Properties["File"] = machine;
										LibraryOperation libraryOperation = machineItem.Content as LibraryOperation;
										// MachineType is set only for operation content and only
										// when the string exactly names a defined EnumMachineType
										// member (Enum.IsDefined with a string is case-sensitive);
										// otherwise the clone keeps the cloned value.
										if (libraryOperation != null && Enum.IsDefined(typeof(EnumMachineType), machine))
										{
											libraryOperation.MachineType = (EnumMachineType)Enum.Parse(typeof(EnumMachineType), machine);
										}
										this.Items.Add(machineItem);
										loadedItems.Add(machineItem);
									}
								}
								else
								{
									this.Items.Add(library_item);
									loadedItems.Add(library_item);
								}
							}
						}
					}
					catch (Exception ex)
					{
						ObnotecEventLogger.GetInstance().WriteEntry(ex, 400, EventLogEntryType.Error, 0);
					}
				}
			}
			// ToList takes a snapshot first, because Items cannot be changed while it is being
			// enumerated.
			foreach (LibraryItem removedItem in this.Items.Where((LibraryItem item) => !loadedItems.Contains(item)).ToList<LibraryItem>())
			{
				this.Items.Remove(removedItem);
			}
		}

		/// <summary>
		/// Reads and parses a single file without adding it to Items. File is set to the bare file
		/// name rather than a path relative to the storage. ReadAllText runs outside the try, so
		/// read errors reach the caller, while parse errors are logged and yield null. The result
		/// is also null for a type other than Operation or Tool or for null content. With
		/// _AutoTranslate false, no language is looked up and nothing is translated.
		/// </summary>
		public LibraryItem LoadLibraryItem(string _File, LibraryStorage _Path, bool _AutoTranslate = true)
		{
			LibraryItem libraryItem = null;
			string fileContent = File.ReadAllText(_File);
			Language language = null;
			if (_AutoTranslate)
			{
				language = GlobalSettings.Instance.Language;
				if (GlobalSettings.Instance.Language.Id == 0)
				{
					language = LanguageData.GetLanguage(0);
				}
			}
			try
			{
				using (StringReader stringReader = new StringReader(fileContent))
				{
					libraryItem = (LibraryItem)this.itemSerializer.Deserialize(stringReader);
					libraryItem.File = Path.GetFileName(_File);
					libraryItem.Storage = _Path;
					libraryItem.FileName = Path.GetFileNameWithoutExtension(_File);
				}
				if (libraryItem != null)
				{
					if (_AutoTranslate)
					{
						LibraryItem nameTarget = libraryItem;
						string name = libraryItem.Name;
						string translatedName = TemplateTranslationTools.LibsTranslate(name, language, true, false);
						nameTarget.Name = translatedName;
						LibraryItem descriptionTarget = libraryItem;
						string description = libraryItem.Description;
						string translatedDescription = TemplateTranslationTools.LibsTranslate(description, language, true, false);
						descriptionTarget.Description = translatedDescription;
					}
					if (libraryItem.Type == LibraryItemType.Operation)
					{
						MemoryStream ms = this.GenerateStreamFromString(libraryItem.xml_str);
						try
						{
							object deserializedOperation = this.operationSerializer.Deserialize(ms);
							LibraryOperation value = (LibraryOperation)deserializedOperation;
							libraryItem.Content = value;
						}
						finally
						{
							if (ms != null)
							{
								((IDisposable)ms).Dispose();
							}
						}
					}
					else if (libraryItem.Type == LibraryItemType.Tool)
					{
						MemoryStream ms = this.GenerateStreamFromString(libraryItem.xml_str);
						try
						{
							libraryItem.Content = this.toolSerializer.Deserialize(ms);
						}
						finally
						{
							if (ms != null)
							{
								((IDisposable)ms).Dispose();
							}
						}
					}
					else
					{
						return null;
					}

					dynamic content = libraryItem.Content;
					if (content != null)
					{
						if (_AutoTranslate)
						{
							content.Description = TemplateTranslationTools.LibsTranslate(content.Description, language, true);
						}
						return libraryItem;
					}
				}
			}
			catch (Exception ex)
			{
				ObnotecEventLogger.GetInstance().WriteEntry(ex, 950, EventLogEntryType.Error, 0);
			}
			return null;
		}

		public void SaveLibrary()
		{
			// Only items that are not read-only are written; each write pauses and resumes the
			// watchers on its own.
			ObservableCollection<LibraryItem> items = this.Items;
			foreach (LibraryItem item in items.Where((LibraryItem libraryItem) => !libraryItem.IsReadOnly))
			{
				this.SaveLibraryItem(item);
			}
		}

		public bool SaveLibraryItem(LibraryItem _Item)
		{
			bool result = true;
			// Watchers are switched off so that writing the file does not raise events that would
			// reload the whole library during the save.
			foreach (FileSystemWatcher fileSystemWatcher in this.watchers)
			{
				fileSystemWatcher.EnableRaisingEvents = false;
			}
			try
			{
				// An item without a file gets a new GUID-based name ending in "_.lib".
				if (string.IsNullOrEmpty(_Item.File))
				{
					_Item.File = Guid.NewGuid().ToString() + "_.lib";
				}
				if (_Item.Storage == null)
				{
					// An item with no storage is written to the last storage in the list.
					_Item.Storage = this.Storages.Last<LibraryStorage>();
				}
				if (Directory.Exists(_Item.Storage.Directory))
				{
					using (StreamWriter streamWriter = new StreamWriter(Path.Combine(_Item.Storage.Directory, _Item.File)))
					{
						this.itemSerializer.Serialize(streamWriter, _Item);
					}
					// FileName is refreshed from the written path, so for a new item it becomes
					// the GUID-based name without ".lib".
					_Item.FileName = Path.GetFileNameWithoutExtension(Path.Combine(_Item.Storage.Directory, _Item.File));
				}
				else
				{
					// A missing storage directory is reported to the user and counted as a failed
					// save; nothing is written.
					MessageBoxResult messageBoxResult = MessageBox.Show(LocalizationManager.GetText("LibraryDirectoryNotFound", false) + ": " + _Item.Storage.Directory, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					result = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(LocalizationManager.GetText("LibrarySaveError", false) + ": " + ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				ObnotecEventLogger.GetInstance().WriteEntry(ex, 430, EventLogEntryType.Error, 0);
				result = false;
			}
			// Watchers are turned back on whether or not the save succeeded; a failure for one
			// watcher is logged and does not stop the others.
			foreach (FileSystemWatcher fileSystemWatcher in this.watchers)
			{
				try
				{
					fileSystemWatcher.EnableRaisingEvents = true;
				}
				catch (Exception watcherException)
				{
					ObnotecEventLogger.GetInstance().WriteEntry(watcherException, 510, EventLogEntryType.Error, 0);
				}
			}
			return result;
		}

		/// <summary>
		/// The item joins Items only after its file was written, so a failed save leaves the
		/// collection unchanged.
		/// </summary>
		public bool AddItem(LibraryItem item)
		{
			bool result = false;
			if (this.SaveLibraryItem(item))
			{
				this.Items.Add(item);
				result = true;
			}
			return result;
		}

		public void RemoveItem(LibraryItem item)
		{
			foreach (FileSystemWatcher fileSystemWatcher in this.watchers)
			{
				fileSystemWatcher.EnableRaisingEvents = false;
			}
			// An item not found in Items leaves its file in place; its file is deleted only if
			// File is set and the combined path exists.
			if (this.Items.Contains(item))
			{
				this.Items.Remove(item);
				if (!string.IsNullOrEmpty(item.File))
				{
					if (File.Exists(Path.Combine(item.Storage.Directory, item.File)))
					{
						File.Delete(Path.Combine(item.Storage.Directory, item.File));
					}
				}
			}
			foreach (FileSystemWatcher fileSystemWatcher in this.watchers)
			{
				try
				{
					fileSystemWatcher.EnableRaisingEvents = true;
				}
				catch (Exception ex)
				{
					ObnotecEventLogger.GetInstance().WriteEntry(ex, 660, EventLogEntryType.Error, 0);
				}
			}
		}

		public ObservableCollection<LibraryItem> Items
		{
			get
			{
				return this.items;
			}
			// Replacing the collection raises PropertyChanged, while ReloadLibrary, AddItem and
			// RemoveItem change the existing instance in place.
			set
			{
				this.items = value;
				this.OnPropertyChanged("Items");
			}
		}

		/// <summary>
		/// The string is encoded as UTF-8; the caller owns the returned stream and must dispose it.
		/// </summary>
		public MemoryStream GenerateStreamFromString(string s)
		{
			return new MemoryStream(Encoding.UTF8.GetBytes(s));
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Copying the handler to a local first means a subscriber removed on another thread
			// between the null check and the call cannot cause a null dereference.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		public void Dispose()
		{
			// Returns at once; the watchers are stopped and disposed on a new thread, so events
			// may still arrive briefly after Dispose returns.
			new Thread(new ThreadStart(this.DisposeWatchers)).Start();
		}

		public static string MakeRelativePath(string _FromPath, string _ToPath)
		{
			// The trailing backslash makes Uri treat the source as a directory. For example, from
			// "C:\Lib" to "C:\Lib\sub\a.lib" gives "sub/a.lib"; without the backslash the last
			// segment would count as a file and the result would be "Lib/sub/a.lib".
			if (!_FromPath.EndsWith("\\"))
			{
				_FromPath = _FromPath + "\\";
			}
			Uri from = new Uri(_FromPath);
			Uri to = new Uri(_ToPath);
			// Paths with different URI schemes cannot be made relative, so the target path is
			// returned unchanged.
			if (from.Scheme != to.Scheme)
			{
				return _ToPath;
			}
			// MakeRelativeUri returns an escaped URI with forward slashes; unescaping turns
			// sequences such as "%20" back into spaces.
			string path = Uri.UnescapeDataString(from.MakeRelativeUri(to).ToString());
			if (to.Scheme.Equals("//", StringComparison.OrdinalIgnoreCase))
			{
				path = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			}
			return path;
		}

		private void OnWatcherChanged(object sender, FileSystemEventArgs e)
		{
			// Invoke is synchronous, so the watcher's thread waits until the full reload has run
			// on the UI thread at Background priority. Application.Current must exist, and one
			// file change can raise several events and so several reloads.
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(this.ReloadLibrary));
		}

		private void OnWatcherCreated(object sender, FileSystemEventArgs e)
		{
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(this.ReloadLibrary));
		}

		private void OnWatcherDeleted(object sender, FileSystemEventArgs e)
		{
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(this.ReloadLibrary));
		}

		private void OnWatcherRenamed(object sender, RenamedEventArgs e)
		{
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(this.ReloadLibrary));
		}

		private void DisposeWatchers()
		{
			foreach (FileSystemWatcher fileSystemWatcher in this.watchers)
			{
				fileSystemWatcher.EnableRaisingEvents = false;
				fileSystemWatcher.Dispose();
			}
		}

		private ObservableCollection<LibraryStorage> storages;

		/// <summary>
		/// One watcher per storage directory that existed at construction, each covering
		/// subdirectories too.
		/// </summary>
		private List<FileSystemWatcher> watchers;

		/// <summary>
		/// The three serializers are built once and reused by every load and save, including
		/// concurrently by the parallel file parse in ReloadLibrary.
		/// </summary>
		private XmlSerializer itemSerializer;

		private XmlSerializer operationSerializer;

		private XmlSerializer toolSerializer;

		private ObservableCollection<LibraryItem> items;
	}
}

/*
 * Tracks a nested hierarchy of catalogs, articles, tools and geometries by subscribing handlers to
 * each level's collection-changed events, and to property-changed events on editable tools.
 * Attaching walks down the tree and subscribes handlers as it goes. Detaching unsubscribes them.
 * Each tool that is attached or detached raises a tool action through RaiseToolAction. While the
 * shared isSuspended flag is set, article changes are not applied but collected into
 * articlesByAction, grouped by change action. The position helpers at the end read machine
 * positions from configuration and fall back to supplied defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using Holders;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
	public static partial class ToolsManagerIso
	{
		/// <summary>
		/// Handles changes to an article list. When suspended, a list for e.Action is created in
		/// articlesByAction before branching, so the Add branch can append to it without its own
		/// key check.
		/// </summary>
		private static void OnToolArticlesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (ToolsManagerIso.isSuspended)
			{
				if (!ToolsManagerIso.articlesByAction.ContainsKey(e.Action))
				{
					ToolsManagerIso.articlesByAction.Add(e.Action, new List<ToolArticle>());
				}
			}
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				if (ToolsManagerIso.isSuspended)
				{
					// While suspended, new articles are only recorded; no handlers are subscribed
					// to their tools here.
					foreach (ToolArticle toolArticle in e.NewItems)
					{
						ToolsManagerIso.articlesByAction[e.Action].Add(toolArticle);
					}
				}
				else
				{
					// Subscribes to each new article's tool list and descends into its tools; the
					// add flag, read from the resource blob, is passed down to ApplyToolGeometry.
					ToolsManagerIso.AttachArticles(e.NewItems, ResourceBlobReader.ReadInt32(3100) != 0);
					return;
				}
			}
			else if (e.Action == (NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3104))
			{
				// Each removed article is recorded only if it is not already in the checked list,
				// so a repeated removal does not queue the same article twice.
				if (ToolsManagerIso.isSuspended)
				{
					foreach (ToolArticle toolArticle in e.OldItems)
					{
						if (!ToolsManagerIso.articlesByAction.ContainsKey((NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3108)))
						{
							ToolsManagerIso.articlesByAction.Add((NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3112), new List<ToolArticle>());
						}
						if (!ToolsManagerIso.articlesByAction[(NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3116)].Contains(toolArticle))
						{
							ToolsManagerIso.articlesByAction[e.Action].Add(toolArticle);
						}
					}
				}
				else
				{
					// Unsubscribes each removed article's tool list and its tools, immediately.
					ToolsManagerIso.DetachArticles(e.OldItems);
					return;
				}
			}
			else if (e.Action == (NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3120))
			{
				if (ToolsManagerIso.isSuspended)
				{
					if (!ToolsManagerIso.articlesByAction.ContainsKey((NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3124)))
					{
						ToolsManagerIso.articlesByAction.Add((NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3128), new List<ToolArticle>());
					}
					foreach (ToolArticle toolArticle in e.OldItems)
					{
						if (!ToolsManagerIso.articlesByAction[(NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3132)].Contains(toolArticle))
						{
							ToolsManagerIso.articlesByAction[e.Action].Add(toolArticle);
						}
					}
				}
				else
				{
					// This branch detaches the sender's current contents rather than e.OldItems;
					// the cast yields null for any other sender type, and DetachArticles ignores a
					// null list.
					ToolsManagerIso.DetachArticles(sender as ObservableCollection<ToolArticle>);
				}
			}
		}

		/// <summary>
		/// Same dispatch as OnToolArticlesChanged one level down, but with no suspension check, so
		/// tool list changes are applied at once.
		/// </summary>
		private static void OnToolListChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				ToolsManagerIso.AttachTools(e.NewItems, ResourceBlobReader.ReadInt32(3136) != 0);
				return;
			}
			if (e.Action == (NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3140))
			{
				ToolsManagerIso.DetachTools(e.OldItems);
				return;
			}
			if (e.Action == (NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3144))
			{
				ToolsManagerIso.DetachTools(sender as ObservableCollection<global::Obnotec.DNCLib.Part.Data.Tool>);
			}
		}

		/// <summary>
		/// Added geometries go through ApplyToolGeometry; the other matched actions pass the old
		/// items, or the sender's contents, to AttachGeometries.
		/// </summary>
		private static void OnGeometryListChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				ToolsManagerIso.ApplyToolGeometry(e.NewItems, ResourceBlobReader.ReadInt32(3148) != 0);
				return;
			}
			if (e.Action == (NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3152))
			{
				ToolsManagerIso.AttachGeometries(e.OldItems);
				return;
			}
			if (e.Action == (NotifyCollectionChangedAction)ResourceBlobReader.ReadInt32(3156))
			{
				ToolsManagerIso.AttachGeometries(sender as ObservableCollection<global::Obnotec.DNCLib.Part.Data.Geometry>);
			}
		}

		/// <summary>
		/// Subscribes to each catalog's article list, then walks the articles already in it, so
		/// existing items get the same handlers as ones added later. A null list is ignored; an
		/// element that is not a ToolCatalog makes the foreach cast throw InvalidCastException.
		/// </summary>
		private static void AttachCatalogs(IList L, bool add)
		{
			if (L != null)
			{
				foreach (ToolCatalog toolCatalog in L)
				{
					((INotifyCollectionChanged)toolCatalog.Catalog_Articles).CollectionChanged += new NotifyCollectionChangedEventHandler(OnToolArticlesChanged);
					ToolsManagerIso.AttachArticles(toolCatalog.Catalog_Articles, add);
				}
			}
		}

		/// <summary>
		/// Removing with a new delegate instance works because delegates compare equal by target
		/// and method; removing a handler that was never added does nothing.
		/// </summary>
		private static void DetachCatalogs(IList L)
		{
			if (L != null)
			{
				foreach (ToolCatalog toolCatalog in L)
				{
					((INotifyCollectionChanged)toolCatalog.Catalog_Articles).CollectionChanged -= new NotifyCollectionChangedEventHandler(OnToolArticlesChanged);
					ToolsManagerIso.DetachArticles(toolCatalog.Catalog_Articles);
				}
			}
		}

		private static void AttachArticles(IList L, bool add)
		{
			if (L != null)
			{
				foreach (ToolArticle toolArticle in L)
				{
					((INotifyCollectionChanged)toolArticle.Article_Tools).CollectionChanged += new NotifyCollectionChangedEventHandler(OnToolListChanged);
					ToolsManagerIso.AttachTools(toolArticle.Article_Tools, add);
				}
			}
		}

		private static void DetachArticles(IList L)
		{
			if (L != null)
			{
				foreach (ToolArticle toolArticle in L)
				{
					((INotifyCollectionChanged)toolArticle.Article_Tools).CollectionChanged -= new NotifyCollectionChangedEventHandler(OnToolListChanged);
					ToolsManagerIso.DetachTools(toolArticle.Article_Tools);
				}
			}
		}

		/// <summary>
		/// Only editable tools are subscribed and reported; non-editable tools in L are skipped, so
		/// no tool action is raised for them. The list itself is passed as the event sender.
		/// </summary>
		private static void AttachTools(IList L, bool add)
		{
			if (L != null)
			{
				foreach (global::Obnotec.DNCLib.Part.Data.Tool tool in L)
				{
					if (tool.IsEditable)
					{
						((INotifyPropertyChanged)tool).PropertyChanged += new PropertyChangedEventHandler(OnToolPropertyChanged);
						((INotifyPropertyChanged)tool.ToolData).PropertyChanged += new PropertyChangedEventHandler(OnToolPropertyChanged2);
						((INotifyCollectionChanged)tool.Geometries).CollectionChanged += new NotifyCollectionChangedEventHandler(OnGeometryListChanged);
						ToolsManagerIso.ApplyToolGeometry(tool.Geometries, add);
						ToolActionEventArgs toolActionEventArgs = new ToolActionEventArgs();
						toolActionEventArgs.EventAction = (EnumEventToolAction)ResourceBlobReader.ReadInt32(3160);
						toolActionEventArgs.Tool = tool;
						ToolsManagerIso.RaiseToolAction(L, toolActionEventArgs);
					}
				}
			}
		}

		/// <summary>
		/// Unlike AttachTools, there is no IsEditable check: every tool in L is unsubscribed and
		/// reported, including tools that were never subscribed.
		/// </summary>
		private static void DetachTools(IList L)
		{
			if (L != null)
			{
				foreach (global::Obnotec.DNCLib.Part.Data.Tool tool in L)
				{
					((INotifyPropertyChanged)tool).PropertyChanged -= new PropertyChangedEventHandler(OnToolPropertyChanged);
					((INotifyPropertyChanged)tool.ToolData).PropertyChanged -= new PropertyChangedEventHandler(OnToolPropertyChanged2);
					((INotifyCollectionChanged)tool.Geometries).CollectionChanged -= new NotifyCollectionChangedEventHandler(OnGeometryListChanged);
					ToolsManagerIso.AttachGeometries(tool.Geometries);
					ToolActionEventArgs toolActionEventArgs = new ToolActionEventArgs();
					toolActionEventArgs.EventAction = (EnumEventToolAction)ResourceBlobReader.ReadInt32(3164);
					toolActionEventArgs.Tool = tool;
					ToolsManagerIso.RaiseToolAction(L, toolActionEventArgs);
				}
			}
		}

		/// <summary>
		/// Reads stored positions only when a file named after the machine exists in the machines
		/// directory; otherwise defaultPositions is returned as given. Any exception while reading
		/// or parsing falls back to defaultPositions.
		/// </summary>
		private static IList<Position> LoadPositions(IList<Position> defaultPositions)
		{
			if (File.Exists(Path.Combine(ConfigAccess.GetMachinesDirectory(), ToolsManagerIso.machine.Name)))
			{
				List<Position> positions;
				try
				{
					positions = MachineExtension.LoadPositions(ConfigAccess.ReadConfigurationValue(ConfigurationManager.GetInstance().GetConfigurationPath((EnumConfigurationPath)ResourceBlobReader.ReadInt32(3168)), ConfigAccess.GetPositionsKey(ConfigAccess.GetMachinesDirectory(), ToolsManagerIso.machine.Name)));
				}
				catch (Exception)
				{
					positions = (List<Position>)defaultPositions;
				}
				return positions;
			}
			return defaultPositions;
		}

		/// <summary>
		/// Maps a position number to a Position. One number read from the blob yields a new
		/// Position with only XPos set; any other number is searched in the loaded positions, and
		/// FirstOrDefault gives null when none matches.
		/// </summary>
		private static Position FindPosition(int positionNumber)
		{
			PositionFilter positionFilter = new PositionFilter();
			positionFilter.positionNumber = positionNumber;
			Position position;
			if (positionFilter.positionNumber == ResourceBlobReader.ReadInt32(3172))
			{
				position = new Position();
				position.XPos = ResourceBlobReader.ReadInt32(3176);
			}
			else
			{
				// LoadPositions runs on every lookup, so the configuration is read again each
				// time.
				position = ToolsManagerIso.LoadPositions(MachineExtension.GetSortedPositions()).FirstOrDefault(new Func<Position, bool>(positionFilter.MatchesPositionNumber));
			}
			return position;
		}
	}
}

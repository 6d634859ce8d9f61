/*
 * Reads one machine's SQLite database and turns its rows into machine-structure, tool-system,
 * position, location and synchronisation objects. Open first lets the base class connect, then
 * loads tool systems, positions, locations, axes and spindles into in-memory dictionaries and
 * lists. Most lookups answer from these caches and query the connection only when a cache is empty
 * or has no matching entry. Each query text is a resource template filled by String.Format. Rows
 * are read through GetValues as string collections, and numbers are parsed with the invariant
 * culture. Open must run before the lookups, because the dictionaries are created only there; many
 * direct queries take m_DbLock and throw when the connection is not open.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using ISOTextEditor.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

#endregion

namespace Obnotec.TISIS.Database
{
	/// <summary>
	/// Adapter for one machine database file. MachineType records which machine the file belongs
	/// to. The connection, the lock and the open state come from DbMachineAdapterBase.
	/// </summary>
	public class DbMachineAdapter : DbMachineAdapterBase
	{
		#region Members
		/// <summary>
		/// The members
		/// </summary>
		private EnumMachineType _MachineType;
		/// <summary>
		/// Tool systems keyed by ID_CS_DATA. Each entry holds ORG_X, ORG_Y, IMAGE_PATH, DESCRIPTION
		/// and PATH_NUMBER, with the numbers stored as boxed ints. Filled by
		/// LoadMachineZeroPosition and read by GetToolSystems and the two tool system lookups.
		/// </summary>
		private Dictionary<int, Dictionary<string, object>> _DictAllPositionsByToolSystems;
		/// <summary>
		/// Positions keyed by the row's ID_CS_DATA. The inner dictionaries are the same objects
		/// stored in _DictPositionByPositionNumber, so both views show identical properties.
		/// </summary>
		private Dictionary<int, Dictionary<string, object>> _DictAllPositions;
		/// <summary>
		/// The same position property dictionaries keyed by POSITION number. The CS_DATA_ID value
		/// inside each entry links the position to its tool system in
		/// _DictAllPositionsByToolSystems.
		/// </summary>
		private Dictionary<int, Dictionary<string, object>> _DictPositionByPositionNumber;
		/// <summary>
		/// Locations keyed by LOCATION_REF. Each entry holds the reference, the description and the
		/// drawing rectangle, with the rectangle values stored as boxed ints.
		/// </summary>
		private Dictionary<string, Dictionary<string, object>> _DictLocations;
		/// <summary>
		/// Axes loaded by GetAxes. The whole list is replaced on each reload rather than merged.
		/// </summary>
		private List<Axis> _AxisList;
		/// <summary>
		/// Spindles loaded by GetSpindles. The whole list is replaced on each reload in the same
		/// way.
		/// </summary>
		private List<Spindle> _SpindleList;
		#endregion
		#region Constructor
		/// <summary>
		/// Passes the file name to the base and stores the machine type. No database access happens
		/// until Open is called.
		/// </summary>
		public DbMachineAdapter(string _FileName, EnumMachineType _MachineType)
			: base(_FileName)
		{

			this.MachineType = _MachineType;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the type of the machine.
		/// </summary>
		/// <value>
		/// The type of the machine.
		/// </value>
		public EnumMachineType MachineType
		{
			get
			{
				return this._MachineType;
			}
			set
			{
				this._MachineType = value;
			}
		}
		#endregion
		#region IDbAdapter
		/// <summary>
		/// Opens this instance.
		/// </summary>
		public override void Open()
		{

			// The base opens the connection first, because every loader called below checks IsOpen
			// and throws when it is false.
			base.Open();
			// Fills all caches in one pass. Calling Open again rebuilds them into fresh
			// collections.
			this.InitializeDictionaries();
		}
		#endregion
		#region Methods

		#region PositionGeometry

		/// <summary>
		/// Gets the position geometry.
		/// </summary>
		/// <param name="_PositionNumber">The position number.</param>
		/// <returns></returns>
		public PositionGeometry GetPositionGeometry(int _PositionNumber)
		{

			// The position number is formatted straight into the resource SQL text. This query
			// runs without taking m_DbLock.
			SQLiteCommand theCommand =
			new SQLiteCommand(String.Format(Properties.Resources.GET_POSITION_GEOMETRY, _PositionNumber),
				this.m_Connection);
			SQLiteDataReader dr = theCommand.ExecuteReader();
			// Only the first row is used, so an unknown position number yields null.
			return this.LoadPositionGeometry(dr);
		}


		/// <summary>
		/// Loads the position geometry.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		/// <returns></returns>
		private PositionGeometry LoadPositionGeometry(SQLiteDataReader _DataReader)
		{

			// The loop returns on its first pass, so it acts as "read one row if there is one".
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				return this.FillPositionGeometry(_DataCollection);
			}
			return null;
		}

		/// <summary>
		/// Fills the position geometry.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		/// <returns></returns>
		private PositionGeometry FillPositionGeometry(NameValueCollection _DataCollection)
		{
			// The coordinates arrive as text and are parsed with the invariant culture, so "12.5"
			// reads as 12.5 whatever the current locale is.
			PositionGeometry theGeometry = new PositionGeometry()
			{
				XGeometry = double.Parse(_DataCollection[@"X_GEOMETRY"], CultureInfo.InvariantCulture),
				YGeometry = double.Parse(_DataCollection[@"Y_GEOMETRY"], CultureInfo.InvariantCulture),
				ZGeometry = double.Parse(_DataCollection[@"Z_GEOMETRY"], CultureInfo.InvariantCulture)
			};
			return (theGeometry);
		}

		#endregion

		#region MachineStructure

		/// <summary>
		/// Gets the axis list.
		/// </summary>
		public IList<Axis> GetAxisList()
		{

			// Reloads the axes when the cache is empty. A database with no axis rows therefore
			// triggers a query on every call.
			if (this._AxisList == null || this._AxisList.Count == 0)
			{
				this.GetAxes();
			}
			// Returns a new list so callers can add or remove entries without changing the cache;
			// the Axis objects themselves are shared.
			List<Axis> theTmpAxisList = new List<Axis>(this._AxisList);
			return (theTmpAxisList);
		}

		/// <summary>
		/// Gets the machine definition.
		/// </summary>
		/// <returns></returns>
		public MachineDefinition GetMachineDefinition()
		{

			// Groups axes and spindles into channels keyed by PathNumber. Example: axes X and Z on
			// path 1, axis X on path 2 and a spindle on path 1 give channel 1 with X, Z and the
			// spindle, and channel 2 with X.
			MachineDefinition theDefinition = new MachineDefinition();
			if (this._AxisList == null || this._AxisList.Count == 0)
			{
				this.GetAxes();
			}

			if (this._SpindleList == null || this._SpindleList.Count == 0)
			{
				this.GetSpindles();
			}

			foreach (Axis _Axe in this._AxisList)
			{
				Axis _CurrentAxe = _Axe;
				Channel _CurrentChannel;
				// Creates a channel the first time a path number appears; later axes or spindles
				// with that path number reuse it.
				if (!theDefinition.Channels.ContainsKey(_CurrentAxe.PathNumber))
				{
					_CurrentChannel = new Channel()
					{
						ChannelNumber = _CurrentAxe.PathNumber
					};
					theDefinition.Channels.Add(_CurrentAxe.PathNumber, _CurrentChannel);

				}
				_CurrentChannel = theDefinition.Channels[_CurrentAxe.PathNumber];
				// Axes are added under their Name within their channel, so axis names need to be
				// distinct within one path number.
				_CurrentChannel.Axes.Add(_CurrentAxe.Name, _CurrentAxe);
			}

			foreach (Spindle _Spindle in this._SpindleList)
			{
				Spindle _CurrentSpindle = _Spindle;
				Channel _CurrentChannel;
				// Spindles share the channel map with the axes, so a path number that has only
				// spindles still gets a channel.
				if (!theDefinition.Channels.ContainsKey(_CurrentSpindle.PathNumber))
				{
					_CurrentChannel = new Channel()
					{
						ChannelNumber = _CurrentSpindle.PathNumber
					};
					theDefinition.Channels.Add(_CurrentSpindle.PathNumber, _CurrentChannel);

				}
				_CurrentChannel = theDefinition.Channels[_CurrentSpindle.PathNumber];
				// Spindles are added under their Name within their channel, just as axes are.
				_CurrentChannel.Spindles.Add(_CurrentSpindle.Name, _CurrentSpindle);
			}



			return (theDefinition);
		}




		#endregion
		#region Positions

		/// <summary>
		/// Gets the Position by Position Number
		/// </summary>
		/// <param name="_PositionId">The position id .</param>
		/// <returns></returns>
		public ToolArticle GetPosition(long _PositionId)
		{

			// Reads the position cache, which exists only after Open. When FirstOrDefault finds no
			// match it returns a default pair whose Value is null, and the check below relies on
			// that. The int keys are compared with the long id after widening.
			if (this._DictPositionByPositionNumber.Count > 0)
			{
				KeyValuePair<int, Dictionary<string, object>> thePositionKeyValuePair =
					this._DictPositionByPositionNumber.FirstOrDefault(_PosKeyValue => _PosKeyValue.Key == _PositionId);
				if (thePositionKeyValuePair.Value != null)
				{
					ToolArticle theToolArticle = new ToolArticle()
					{
						Position = (int)thePositionKeyValuePair.Value["POSITION"],
						PositionDescription = (string)thePositionKeyValuePair.Value["DESCRIPTION"]

					};
					// CS_DATA_ID is the tool system id, used to fetch the path number and
					// description of the owning tool system.
					int theToolSystemId = (int)thePositionKeyValuePair.Value["CS_DATA_ID"];
					theToolArticle.PathNumber = this.GetPathNumberToolSystemById(theToolSystemId);
					theToolArticle.ToolSystemDescription = this.GetToolSystemDescriptionById(theToolSystemId);
					return (theToolArticle);
				}
			}
			// Reached when the cache is empty or holds no such position. The query result is
			// turned into an article from its first row, or null when no row comes back.
			SQLiteCommand theCommand =
				new SQLiteCommand(
					String.Format(Properties.Resources.GET_POSITIONS_BY_POSITION_NUMBER,
						_PositionId), this.m_Connection);
			SQLiteDataReader dr = theCommand.ExecuteReader();
			return this.FillToolArticle(dr);
		}
		#region Position

		/// <summary>
		/// Fills the tool article.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		/// <returns></returns>
		private ToolArticle FillToolArticle(SQLiteDataReader _DataReader)
		{
			// Uses only the first row and returns null when the query finds nothing.
			while (_DataReader.Read())
			{
				NameValueCollection _dt = _DataReader.GetValues();
				return this.LoadArticle(_dt);
			}
			return null;
		}
		/// <summary>
		/// Loads the article.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		/// <returns></returns>
		private ToolArticle LoadArticle(NameValueCollection _DataCollection)
		{
			// On the query path the values are text, so they are parsed with the invariant culture
			// rather than cast.
			ToolArticle theToolArticle = new ToolArticle()
			{
				Position = int.Parse(_DataCollection["POSITION"], CultureInfo.InvariantCulture),
				PositionDescription = _DataCollection["DESCRIPTION"]
			};
			int theToolSystemId = int.Parse(_DataCollection["CS_DATA_ID"], CultureInfo.InvariantCulture);

			theToolArticle.PathNumber = this.GetPathNumberToolSystemById(theToolSystemId);
			theToolArticle.ToolSystemDescription = this.GetToolSystemDescriptionById(theToolSystemId);
			return theToolArticle;
		}
		/// <summary>
		/// Gets the path number tool system by unique identifier.
		/// </summary>
		/// <param name="_ToolSystemId">The tool system unique identifier.</param>
		/// <returns></returns>
		private int GetPathNumberToolSystemById(int _ToolSystemId)
		{
			// Tries the tool system cache first and falls back to the GET_TOOLSYSTEMS_BY_UNIQUEID
			// query when the cache is empty or has no entry for the id.
			if (this._DictAllPositionsByToolSystems.Count > 0)
			{
				KeyValuePair<int, Dictionary<string, object>> theToolSystemKeyValuePair =
					this._DictAllPositionsByToolSystems.FirstOrDefault(
							_PosKeyValue => _PosKeyValue.Key == _ToolSystemId);
				if (theToolSystemKeyValuePair.Value != null)
				{
					return (int)theToolSystemKeyValuePair.Value["PATH_NUMBER"];
				}
			}
			SQLiteCommand theCommand =
			new SQLiteCommand(String.Format(Properties.Resources.GET_TOOLSYSTEMS_BY_UNIQUEID,
					_ToolSystemId), this.m_Connection);
			SQLiteDataReader theReader = theCommand.ExecuteReader();
			// The result of Read is not checked, so the id is expected to match a row.
			theReader.Read();
			return int.Parse(theReader.GetValues()["PATH_NUMBER"], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Gets the tool system description by unique identifier.
		/// </summary>
		/// <param name="_ToolSystemId">The tool system unique identifier.</param>
		/// <returns></returns>
		private string GetToolSystemDescriptionById(int _ToolSystemId)
		{
			// Same lookup as GetPathNumberToolSystemById but returns DESCRIPTION. LoadArticle
			// calls both, so one cache miss causes two queries for the same id.
			if (this._DictAllPositionsByToolSystems.Count > 0)
			{
				KeyValuePair<int, Dictionary<string, object>> theToolSystemKeyValuePair =
						this._DictAllPositionsByToolSystems.FirstOrDefault(
								_PosKeyValue => _PosKeyValue.Key == _ToolSystemId);
				if (theToolSystemKeyValuePair.Value != null)
				{
					return (string)theToolSystemKeyValuePair.Value["DESCRIPTION"];
				}
			}
			SQLiteCommand theCommand =
				new SQLiteCommand(
					String.Format(Properties.Resources.GET_TOOLSYSTEMS_BY_UNIQUEID,
						_ToolSystemId),
					this.m_Connection);
			SQLiteDataReader theReader = theCommand.ExecuteReader();
			theReader.Read();
			return theReader.GetValues()["DESCRIPTION"];
		}


		#endregion
		#endregion
		#region SynchronisedGroupd
		/// <summary>
		/// Gets the synchronised groups.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<SynchronizedGroup> GetSynchronisedGroups()
		{
			// Holds m_DbLock while the groups are read. FillSynchronisedGroup calls
			// GetSynchronizedCodes, which takes the same lock again on this thread; Monitor locks
			// allow that re-entry.
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_SYNCHRONIZED_GROUPS, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					// The full list is built before the lock is released, so the reader is
					// completely consumed while the lock is held.
					return this.FillSynchronisedGroupList(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		#region Private Methods

		/// <summary>
		/// Fills the synchronisedgroups.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		/// <returns></returns>
		private IEnumerable<SynchronizedGroup> FillSynchronisedGroupList(SQLiteDataReader _DataReader)
		{
			List<SynchronizedGroup> _SynchronizedGroupList = new List<SynchronizedGroup>();
			// Builds one group per row, and each group runs its own code query while this reader
			// is still open.
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				_SynchronizedGroupList.Add(this.FillSynchronisedGroup(_DataCollection));
			}
			return _SynchronizedGroupList;
		}
		/// <summary>
		/// Fills the SynchronisedGroup.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		/// <returns></returns>
		private SynchronizedGroup FillSynchronisedGroup(NameValueCollection _DataCollection)
		{
			SynchronizedGroup theSynchronizedGroup = new SynchronizedGroup()
			{
				CanRenumber = int.Parse(_DataCollection["CAN_RENUMBER"], CultureInfo.InvariantCulture) != 0
			};
			theSynchronizedGroup.SameCode = int.Parse(_DataCollection["SAME_CODE"], CultureInfo.InvariantCulture) != 0;
			// The SYNC_TYPE integer is cast to the enum without a range check, so a number outside
			// the enum still casts.
			theSynchronizedGroup.SynchronizedType = (EnumSynchronizedCodeType)(int.Parse(_DataCollection["SYNC_TYPE"], CultureInfo.InvariantCulture));

			// ID_STCGROUP links the group to its rows in the code query.
			int _SynchronizedGroupId = int.Parse(_DataCollection["ID_STCGROUP"], CultureInfo.InvariantCulture);
			theSynchronizedGroup.SynchronizedCodes = new ObservableCollection<SynchronizedCode>(this.GetSynchronizedCodes(_SynchronizedGroupId));

			return theSynchronizedGroup;
		}

		/// <summary>
		/// Gets the synchronized codes.
		/// </summary>
		/// <param name="_SynchronizedGroupId">The synchronized group id.</param>
		/// <returns></returns>
		private IEnumerable<SynchronizedCode> GetSynchronizedCodes(int _SynchronizedGroupId)
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					// The group id is formatted into the query text.
					SQLiteCommand theCommand = new SQLiteCommand(String.Format(Properties.Resources.GET_SYNCHRONIZED_GROUP_CODES, _SynchronizedGroupId) , this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					return this.FillSynchronizedCodesList(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		/// <summary>
		/// Fills the synchronizedcodes.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		/// <returns></returns>
		private IEnumerable<SynchronizedCode> FillSynchronizedCodesList(SQLiteDataReader _DataReader)
		{
			List<SynchronizedCode> _SynchronizedCodeList = new List<SynchronizedCode>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				_SynchronizedCodeList.Add(this.FillSynchronizedCode(_DataCollection));
			}

			return _SynchronizedCodeList;
		}
		/// <summary>
		/// Fills the synchronized code.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		/// <returns></returns>
		private SynchronizedCode FillSynchronizedCode(NameValueCollection _DataCollection)
		{
			// The code text is kept as read, and only PATH_NUMBER is parsed.
			SynchronizedCode theSynchronizedCode = new SynchronizedCode()
			{
				Code = _DataCollection["CODE"],
				PathNumber = int.Parse(_DataCollection["PATH_NUMBER"], CultureInfo.InvariantCulture)
			};
			return theSynchronizedCode;
		}
		#endregion
		#endregion
		#region Location
		/// <summary>
		/// Determines whether [is location exist] [the specified _ reference].
		/// </summary>
		/// <param name="_Reference">The _ reference.</param>
		/// <returns></returns>
		public bool IsLocationExist(string _Reference)
		{
			// Returns true only when the reference is a key in _DictLocations; the match is exact
			// and uses the dictionary's default case-sensitive string comparison.
			bool theHasRowsBool = false;
			// An empty cache is reloaded first, so a database with no locations is queried on
			// every call.
			if (this._DictLocations.Count <= 0)
			{
				this.InitLocationDictionary();
			}
			Dictionary<string, object> theLocationKeyValuePair;
			if (this._DictLocations.Count > 0)
			{
				// A null reference throws ArgumentNullException from TryGetValue.
				if (this._DictLocations.TryGetValue(_Reference, out theLocationKeyValuePair))
				{
					theHasRowsBool = true;
				}
			}
			return theHasRowsBool;
		}

		/// <summary>
		/// Determines whether [is position exist] [the specified _ position number].
		/// </summary>
		/// <param name="_PositionNumber">The _ position number.</param>
		/// <returns></returns>
		public bool IsPositionExist(int _PositionNumber)
		{
			bool theHasRowsBool = false;
			// Reloads the position cache when it is empty before checking it.
			if (this._DictPositionByPositionNumber.Count <= 0)
			{
				this.InitPositionsDictionary();
			}
			if (this._DictPositionByPositionNumber.Count > 0)
			{
				Dictionary<string, object> theLocationKeyValuePair;
				if (this._DictPositionByPositionNumber.TryGetValue(_PositionNumber, out theLocationKeyValuePair))
				{
					theHasRowsBool = true;
				}
			}
			else
			{
				// Reached only when the reload still left no positions. It then queries the
				// database directly and answers true if any row comes back.
				lock (this.m_DbLock)
				{
					if (this.IsOpen)
					{
						SQLiteCommand theCommand = new SQLiteCommand(String.Format(Properties.Resources.GET_POSITIONS_BY_POSITION_NUMBER_QUERY,_PositionNumber), this.m_Connection);
						SQLiteDataReader dr = theCommand.ExecuteReader();
						if (dr.HasRows)
						{
							return (true);
						}
					}
					else
					{
						throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
					}
				}
				
				
			}
			return theHasRowsBool;
		}
		/// <summary>
		/// Determines whether [is compatible position] [the specified _ tool article].
		/// </summary>
		/// <param name="_Article">The _ tool article.</param>
		/// <param name="_ArticlePosition">The _ article position.</param>
		/// <returns></returns>
		public bool IsCompatiblePosition(ToolArticle _Article, ArticlePosition _ArticlePosition)
		{
			// Starts as compatible and becomes false at the first reference location whose
			// rectangle overlaps the position's drawing rectangle.
			bool theCompatibleBool = true;
			Rectangle theArticleRectangle = _ArticlePosition.DrawingRectangle;
			foreach (string _LocationReference in _Article.ReferenceLocations)
			{
				// GetLocations builds a fresh list on every pass of this loop. Lookup is by exact
				// LocationReference, and references with no matching location are skipped.
				Location _Local = this.GetLocations().FirstOrDefault(_Location => _Location.LocationReference == _LocationReference);
				if (_Local != null)
				{
					Rectangle _LocationRectangle = new Rectangle(_Local.LocationDrawX, _Local.LocationDrawY, _Local.WidthRectangle, _Local.HeightRectangle);
					// IntersectsWith requires real overlap. A location at (0,0,10,10) and a
					// position at (5,5,10,10) overlap, so the position is incompatible. A position
					// at (10,0,10,10) only touches the edge and stays compatible.
					if (_LocationRectangle.IntersectsWith(theArticleRectangle))
					{
						theCompatibleBool = false;
						break;
					}
				}
			}
			return theCompatibleBool;
		}
		#region IsCompatibleArticles
		/// <summary>
		/// When both articles request the compatibility test, they are compatible only if they
		/// share no reference location. Example: {A,B} and {B,C} share B, so they are incompatible
		/// even at different positions. If either article skips the test, positions 3 and 4 are
		/// compatible but 3 and 3 are not.
		/// </summary>
		public bool IsCompatibleArticles(ToolArticle _FirstToolArticle, ToolArticle _SecondToolArticle)
		{
			if (_FirstToolArticle.TestCompatibility)
			{
				if (_SecondToolArticle.TestCompatibility)
				{
					return !_FirstToolArticle.ReferenceLocations.Intersect(_SecondToolArticle.ReferenceLocations).Any();
				}
			}
			// Reached when either article has TestCompatibility false.
			return (_FirstToolArticle.Position != _SecondToolArticle.Position);
		}
		#endregion
		#region Code Prog/Comment

		/// <summary>
		/// Gets the name of the program format.
		/// </summary>
		/// <returns></returns>
		public string GetProgramNameFormat()
		{
			// Both format getters go through GetCodeOrCommentFormat and differ only in the code
			// type taken from the resources.
			return this.GetCodeOrCommentFormat(Properties.Resources.CODE_TYPE_PROGRAM);
		}
		public string GetCommentFormat()
		{
			return (this.GetCodeOrCommentFormat(Properties.Resources.CODE_TYPE_PROGRAM_COMMENT));
		}
		/// <summary>
		/// Gets the code or comment format.
		/// </summary>
		/// <param name="_CodeSearchQuery">The code search query.</param>
		/// <returns></returns>
		private string GetCodeOrCommentFormat(string _CodeSearchQuery)
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					// The code type is formatted into GET_NC_CODE. Only the first row's
					// BLOCK_FORMAT is returned, and the result of Read is not checked.
					SQLiteCommand theCommand = new SQLiteCommand(String.Format(Properties.Resources.GET_NC_CODE, _CodeSearchQuery), this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					dr.Read();
					return dr.GetValues()["BLOCK_FORMAT"];
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		#endregion
		#region ToolSystems / ArticlePosition
		/// <summary>
		/// Gets the tool systems.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<ToolSystem> GetToolSystems()
		{
			// Cached path. The boxed PATH_NUMBER values sort as ints, because every stored value
			// is a boxed int.
			if (this._DictAllPositionsByToolSystems.Count > 0)
			{
				List<ToolSystem> toolSystemList = new List<ToolSystem>();
				foreach (KeyValuePair<int, Dictionary<string, object>> _KVP in this._DictAllPositionsByToolSystems.OrderBy(_Pair => _Pair.Value["PATH_NUMBER"]))
				{
					ToolSystem _ToolSystem = new ToolSystem();
					_ToolSystem.Description = (string)_KVP.Value["DESCRIPTION"];
					_ToolSystem.PathNumber = (int)_KVP.Value["PATH_NUMBER"];
					_ToolSystem.ToolSystemIdentifyer = _KVP.Key;
					_ToolSystem.ImagePath = (string)_KVP.Value["IMAGE_PATH"];
					// ORG_Y becomes the display position and ORG_X the display group, both here
					// and in FillToolSystem.
					_ToolSystem.DisplayPosition = (int)_KVP.Value["ORG_Y"];
					_ToolSystem.DisplayGroup = (int)_KVP.Value["ORG_X"];
					// Each tool system's positions come from GetPositionsByToolSystemId, which in
					// turn prefers the position cache.
					_ToolSystem.ArticlePositions = new ObservableCollection<ArticlePosition>(this.GetPositionsByToolSystemId(_ToolSystem.ToolSystemIdentifyer));
					toolSystemList.Add(_ToolSystem);
				}


				return toolSystemList;
			}
			// Reached only when the tool system cache is empty.
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_TOOLSYSTEMS, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					return this.FillToolSystemList(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		/// <summary>
		/// Fills the toolsystems.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		/// <returns></returns>
		private IEnumerable<ToolSystem> FillToolSystemList(SQLiteDataReader _DataReader)
		{
			List<ToolSystem> _ToolSystemList = new List<ToolSystem>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				// Builds one tool system per row, and each one runs its own position lookup while
				// this reader is open.
				_ToolSystemList.Add(this.FillToolSystem(_DataCollection));
			}
			return _ToolSystemList;
		}
		/// <summary>
		/// Fills the toolsystem.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		/// <returns></returns>
		private ToolSystem FillToolSystem(NameValueCollection _DataCollection)
		{
			ToolSystem theToolSystem = new ToolSystem();
			theToolSystem.Description = _DataCollection["DESCRIPTION"];
			theToolSystem.PathNumber = int.Parse(_DataCollection["PATH_NUMBER"], CultureInfo.InvariantCulture);
			// ID_CS_DATA becomes the identifier used to fetch this tool system's positions.
			theToolSystem.ToolSystemIdentifyer = int.Parse(_DataCollection["ID_CS_DATA"], CultureInfo.InvariantCulture);
			theToolSystem.ImagePath = _DataCollection["IMAGE_PATH"];
			theToolSystem.DisplayPosition = int.Parse(_DataCollection["ORG_Y"], CultureInfo.InvariantCulture);
			theToolSystem.DisplayGroup = int.Parse(_DataCollection["ORG_X"], CultureInfo.InvariantCulture);
			theToolSystem.ArticlePositions = new ObservableCollection<ArticlePosition>(this.GetPositionsByToolSystemId(theToolSystem.ToolSystemIdentifyer));
			return theToolSystem;
		}
		#region ArticlePosition
		/// <summary>
		/// Gets the positions by tool system unique identifier.
		/// </summary>
		/// <param name="_ToolSystemId">The tool system unique identifier.</param>
		/// <returns></returns>
		private IEnumerable<ArticlePosition> GetPositionsByToolSystemId(int _ToolSystemId)
		{
			// Filters cached positions by CS_DATA_ID and orders them by ORG_Y. Example: positions
			// with ORG_Y 20, 5 and 10 for tool system 7 come back in the order 5, 10, 20, and
			// positions of other tool systems are left out. A tool system with no cached positions
			// gets an empty list without a query.
			if (this._DictAllPositions.Count > 0)
			{
				List<ArticlePosition> _ArticleList = new List<ArticlePosition>();
				foreach (KeyValuePair<int, Dictionary<string, object>> _KVP in this._DictAllPositions.Where(_PosKeyValue => (int)_PosKeyValue.Value["CS_DATA_ID"] == _ToolSystemId).OrderBy(_Pair => _Pair.Value["ORG_Y"]))
				{
					ArticlePosition _ArticlePosition = new ArticlePosition();
					_ArticlePosition.Position = (int)_KVP.Value["POSITION"];
					_ArticlePosition.Description = (string)_KVP.Value["DESCRIPTION"];
					_ArticlePosition.DisplayPosition = (int)_KVP.Value["ORG_Y"];
					int _PolygonPointX = (int)_KVP.Value["POLYGON_POINT_X"];
					int _PolygonPointY = (int)_KVP.Value["POLYGON_POINT_Y"];
					int _PolygonWidth = (int)_KVP.Value["POLYGON_WIDTH"];
					int _PolygonHeight = (int)_KVP.Value["POLYGON_HEIGHT"];
					// Rectangle built from the polygon point and size; IsCompatiblePosition tests
					// it for overlap with locations.
					_ArticlePosition.DrawingRectangle = new Rectangle(_PolygonPointX, _PolygonPointY, _PolygonWidth, _PolygonHeight);
					_ArticleList.Add(_ArticlePosition);
				}
				return _ArticleList;
			}
			// Used only when the position cache is empty. When called from the query path of
			// GetToolSystems, the lock is already held and is re-entered on the same thread.
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					SQLiteCommand theCommand = new SQLiteCommand(String.Format(Properties.Resources.GET_POSITIONS_BY_TOOLSYSTEM_ID, _ToolSystemId), this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					return this.FillPositionList(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		/// <summary>
		/// Fills the positions.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		/// <returns></returns>
		private IEnumerable<ArticlePosition> FillPositionList(SQLiteDataReader _DataReader)
		{
			List<ArticlePosition> _ArticlePositionList = new List<ArticlePosition>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				_ArticlePositionList.Add(this.FillArticlePosition(_DataCollection));
			}
			return _ArticlePositionList;
		}
		/// <summary>
		/// Fills the position.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		/// <returns></returns>
		private ArticlePosition FillArticlePosition(NameValueCollection _DataCollection)
		{
			// Builds the same fields as the cached path, but parses them from text.
			ArticlePosition theArticlePosition = new ArticlePosition()
			{
				Position = int.Parse(_DataCollection["POSITION"], CultureInfo.InvariantCulture)
			};
			theArticlePosition.Description = _DataCollection["DESCRIPTION"];
			theArticlePosition.DisplayPosition = int.Parse(_DataCollection["ORG_Y"], CultureInfo.InvariantCulture);
			int _PolygonPointX = int.Parse(_DataCollection["POLYGON_POINT_X"], CultureInfo.InvariantCulture);
			int _PolygonPointY = int.Parse(_DataCollection["POLYGON_POINT_Y"], CultureInfo.InvariantCulture);
			int _PolygonWidth = int.Parse(_DataCollection["POLYGON_WIDTH"], CultureInfo.InvariantCulture);
			int _PolygonHeight = int.Parse(_DataCollection["POLYGON_HEIGHT"], CultureInfo.InvariantCulture);
			theArticlePosition.DrawingRectangle = new Rectangle(_PolygonPointX, _PolygonPointY, _PolygonWidth, _PolygonHeight);
			return (theArticlePosition);
		}
		#endregion
		#endregion
		#region Static
		/// <summary>
		/// Gets the machine adapter from machine type.
		/// </summary>
		/// <param name="_MachinesRootPath">The machines root path.</param>
		/// <param name="_MachineType">Type of the machine.</param>
		/// <returns></returns>
		public static DbMachineAdapter GetMachineAdapterFromMachineType(string _MachinesRootPath, EnumMachineType _MachineType)
		{
			// The file name is DB_, then the enum name, then .SQLITE, under the given root. The
			// adapter is created but not opened.
			return new DbMachineAdapter(String.Format(Path.Combine(_MachinesRootPath, @"DB_{0}.SQLITE"), _MachineType.ToString()), _MachineType);
		}

		/// <summary>
		/// Gets the machine adapter from machine type.
		/// </summary>
		/// <param name="_MachineType">Type of the machine.</param>
		/// <returns></returns>
		public static DbMachineAdapter GetMachineAdapterFromMachineType(EnumMachineType _MachineType)
		{
			// Uses the Resources folder beside the executing assembly as the root folder.
			return GetMachineAdapterFromMachineType(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"Resources\"), _MachineType);
		}
		#endregion
		#region Dictionaries

		/// <summary>
		/// Initializes the dictionaries.
		/// </summary>
		private void InitializeDictionaries()
		{
			// Each loader creates a fresh collection before reading rows. A repeated key in any
			// keyed table makes Dictionary.Add throw and stops Open.
			this.InitMachineZeroPositions();
			this.InitPositionsDictionary();
			this.InitLocationDictionary();

			this.GetAxes();
			this.GetSpindles();
		}
		#region Axes/Spindles
		/// <summary>
		/// Replaces _AxisList from GET_MACHINE_AXIS_DEF while holding the lock.
		/// </summary>
		private void GetAxes()
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_MACHINE_AXIS_DEF, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					this.LoadAxes(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		/// <summary>
		/// Gets the axes.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		private void LoadAxes(SQLiteDataReader _DataReader)
		{
			// The list is recreated before rows are read, so an empty result leaves an empty list
			// and GetAxisList reloads on its next call.
			this._AxisList = new List<Axis>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				this.FillAxis(_DataCollection);
			}
		}

		/// <summary>
		/// Fills the axis.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		private void FillAxis(NameValueCollection _DataCollection)
		{
			Axis theAxis = new Axis();
			this._AxisList.Add(theAxis);
			theAxis.UsualName = _DataCollection[@"USUAL_NAME"];
			theAxis.Name = _DataCollection["NAME"];
			theAxis.IncrementalName = _DataCollection["INC_NAME"];
			// Reference values, limits and rapid feed speed are parsed as invariant doubles; an
			// ISDIAMETER value that is not 0 means a diameter axis.
			theAxis.ReferenceProgram = double.Parse(_DataCollection["REFERENCE_PROG"], CultureInfo.InvariantCulture);
			theAxis.ReferenceMachine = double.Parse(_DataCollection["REFERENCE_MACH"], CultureInfo.InvariantCulture);
			theAxis.LimitPositionMin = double.Parse(_DataCollection["LIMIT_POS_MIN"], CultureInfo.InvariantCulture);
			theAxis.LimitPositionMax = double.Parse(_DataCollection["LIMIT_POS_MAX"], CultureInfo.InvariantCulture);
			theAxis.RapidFeedSpeed = double.Parse(_DataCollection["RAPID_FEED_SPEED"], CultureInfo.InvariantCulture);
			theAxis.IsDiameterAxis = int.Parse(_DataCollection["ISDIAMETER"], CultureInfo.InvariantCulture) != 0;
			theAxis.PathNumber = int.Parse(_DataCollection["PATH_NUMBER"], CultureInfo.InvariantCulture);
			// DIRECTION and TYPE integers are cast to their enums without a range check.
			theAxis.Direction = (EnumAxisDirection)int.Parse(_DataCollection["DIRECTION"], CultureInfo.InvariantCulture);
			theAxis.Type = (EnumAxisType)int.Parse(_DataCollection["TYPE"], CultureInfo.InvariantCulture);
		}


		private void GetSpindles()
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_MACHINE_SPINDLE_DEF, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					this.LoadSpindles(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}
		private void LoadSpindles(SQLiteDataReader _DataReader)
		{
			// Recreated before reading, so an empty result leaves an empty list that
			// GetMachineDefinition reloads on its next call.
			this._SpindleList = new List<Spindle>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				this.FillSpindle(_DataCollection);
			}
		}
		/// <summary>
		/// Fills the spindle.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		private void FillSpindle(NameValueCollection _DataCollection)
		{
			Spindle theSpindle = new Spindle();
			this._SpindleList.Add(theSpindle);
			theSpindle.Name = _DataCollection["NAME"];
			// Rotation speed limits are parsed as invariant doubles.
			theSpindle.MinimumRotationSpeed = double.Parse(_DataCollection["MIN_ROTATION_SPEED"], CultureInfo.InvariantCulture);
			theSpindle.MaximumRotationSpeed = double.Parse(_DataCollection["MAX_ROTATION_SPEED"], CultureInfo.InvariantCulture);
			theSpindle.PathNumber = int.Parse(_DataCollection["PATH_NUMBER"], CultureInfo.InvariantCulture);
		}
		#endregion
		#region Position
		/// <summary>
		/// Initializes the dictionaries.
		/// </summary>
		private void InitMachineZeroPositions()
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					// These rows fill _DictAllPositionsByToolSystems, the tool system cache.
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_MACHINE_ZERO_POSITION_QUERY, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					this.LoadMachineZeroPosition(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}

		/// <summary>
		/// Initializes the MZP.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		private void LoadMachineZeroPosition(SQLiteDataReader _DataReader)
		{
			// Recreated on each load, so old tool systems do not survive a reload.
			this._DictAllPositionsByToolSystems = new Dictionary<int, Dictionary<string, object>>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				this.FillMachineZeroPosition(_DataCollection);
			}
		}

		/// <summary>
		/// Initializes the articles.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		private void FillMachineZeroPosition(NameValueCollection _DataCollection)
		{
			Dictionary<string, object> _PositionsProperties = new Dictionary<string, object>();
			// ID_CS_DATA is the key; a repeated id makes Add throw and aborts Open.
			int theId = int.Parse(_DataCollection["ID_CS_DATA"], CultureInfo.InvariantCulture);
			this._DictAllPositionsByToolSystems.Add(theId, _PositionsProperties);
			// Values are stored already typed, with ints boxed, so readers cast them instead of
			// parsing.
			_PositionsProperties.Add("ORG_X", int.Parse(_DataCollection["ORG_X"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("ORG_Y", int.Parse(_DataCollection["ORG_Y"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("IMAGE_PATH", _DataCollection["IMAGE_PATH"]);
			_PositionsProperties.Add("DESCRIPTION", _DataCollection["DESCRIPTION"]);
			_PositionsProperties.Add("PATH_NUMBER", int.Parse(_DataCollection["PATH_NUMBER"], CultureInfo.InvariantCulture));

		}
		/// <summary>
		/// Initializes the dictionaries.
		/// </summary>
		private void InitPositionsDictionary()
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_PROFILE_ALL_POSITIONS, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					this.LoadPositions(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}

		/// <summary>
		/// Initializes the Positions dictionaryS.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		private void LoadPositions(SQLiteDataReader _DataReader)
		{
			// Both position dictionaries are recreated together, so the two views start empty at
			// the same time.
			this._DictAllPositions = new Dictionary<int, Dictionary<string, object>>();
			this._DictPositionByPositionNumber = new Dictionary<int, Dictionary<string, object>>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				this.FillPositions(_DataCollection);
			}
		}

		/// <summary>
		/// Initializes the dictionaries.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		private void FillPositions(NameValueCollection _DataCollection)
		{
			Dictionary<string, object> _PositionsProperties = new Dictionary<string, object>();
			// The row's ID_CS_DATA keys _DictAllPositions, while its CS_DATA_ID names the owning
			// tool system. A repeated id or POSITION number makes Add throw.
			int theId = int.Parse(_DataCollection["ID_CS_DATA"], CultureInfo.InvariantCulture);
			this._DictAllPositions.Add(theId, _PositionsProperties);
			int thePosition = int.Parse(_DataCollection["POSITION"], CultureInfo.InvariantCulture);
			// The same property dictionary is stored under both keys, so the properties added
			// below appear in both views.
			this._DictPositionByPositionNumber.Add(thePosition, _PositionsProperties);
			_PositionsProperties.Add("POLYGON_HEIGHT", int.Parse(_DataCollection["POLYGON_HEIGHT"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("POLYGON_WIDTH", int.Parse(_DataCollection["POLYGON_WIDTH"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("POLYGON_POINT_X", int.Parse(_DataCollection["POLYGON_POINT_X"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("POLYGON_POINT_Y", int.Parse(_DataCollection["POLYGON_POINT_Y"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("POSITION", thePosition);
			_PositionsProperties.Add("DESCRIPTION", _DataCollection["DESCRIPTION"]);
			_PositionsProperties.Add("ORG_Y", int.Parse(_DataCollection["ORG_Y"], CultureInfo.InvariantCulture));
			_PositionsProperties.Add("CS_DATA_ID", int.Parse(_DataCollection["CS_DATA_ID"], CultureInfo.InvariantCulture));
		}

		#endregion
		#region Locations
		/// <summary>
		/// Gets the locations
		/// </summary>
		/// <returns></returns>
		public IEnumerable<Location> GetLocations()
		{

			// Builds a new Location list on every call. The order is the dictionary's enumeration
			// order, which is not guaranteed.
			List<Location> _Locations = new List<Location>();
			// Reloads when empty, so a database with no locations is queried on every call.
			if (this._DictLocations.Count == 0)
			{
				this.InitLocationDictionary();
			}
			foreach (KeyValuePair<string, Dictionary<string, object>> _KVP in this._DictLocations)
			{
				string theLocationRef = _KVP.Value[@"LOCATION_REF"].ToString();
				string theLocationDescription = _KVP.Value[@"DESCRIPTION"].ToString();
				int _PolygonWidth = (int)_KVP.Value["POLYGON_WIDTH"];
				int _PolygonHeight = (int)_KVP.Value["POLYGON_HEIGHT"];
				int theLocationX = (int)_KVP.Value["POLYGON_POINT_X"];
				int theLocationY = (int)_KVP.Value["POLYGON_POINT_Y"];
				_Locations.Add(new Location()
				{
					LocationReference = theLocationRef,
					LocationDescription = theLocationDescription,
					LocationDrawX = theLocationX,
					LocationDrawY = theLocationY,
					HeightRectangle = _PolygonHeight,
					WidthRectangle = _PolygonWidth
				});
			}
			return _Locations;
		}
		/// <summary>
		/// Initializes the location dictionary.
		/// </summary>
		private void InitLocationDictionary()
		{
			lock (this.m_DbLock)
			{
				if (this.IsOpen)
				{
					// Runs GET_LOCATIONS and rebuilds the location cache from its rows.
					SQLiteCommand theCommand = new SQLiteCommand(Properties.Resources.GET_LOCATIONS, this.m_Connection);
					SQLiteDataReader dr = theCommand.ExecuteReader();
					this.FillLocations(dr);
				}
				else
				{
					throw new Exception(Properties.Resources.ERROR_DB_CONNECTION_NOT_OPENED);
				}
			}
		}

		/// <summary>
		/// Loads the locations.
		/// </summary>
		/// <param name="_DataReader">The data reader.</param>
		private void FillLocations(SQLiteDataReader _DataReader)
		{
			// Recreated on each load, replacing any previous locations.
			this._DictLocations = new Dictionary<string, Dictionary<string, object>>();
			while (_DataReader.Read())
			{
				NameValueCollection _DataCollection = _DataReader.GetValues();
				this.FillLocation(_DataCollection);
			}
		}

		/// <summary>
		/// Initializes the dictionaries.
		/// </summary>
		/// <param name="_DataCollection">The data collection.</param>
		private void FillLocation(NameValueCollection _DataCollection)
		{
			Dictionary<string, object> _LocationsProperties = new Dictionary<string, object>();
			// LOCATION_REF is both the key and a stored value; a repeated reference makes Add
			// throw.
			string theId = _DataCollection[@"LOCATION_REF"];
			this._DictLocations.Add(theId, _LocationsProperties);
			_LocationsProperties.Add("DESCRIPTION", _DataCollection["DESCRIPTION"]);
			_LocationsProperties.Add("LOCATION_REF", _DataCollection[@"LOCATION_REF"]);
			_LocationsProperties.Add("POLYGON_POINT_X", int.Parse(_DataCollection["POLYGON_POINT_X"], CultureInfo.InvariantCulture));
			_LocationsProperties.Add("POLYGON_POINT_Y", int.Parse(_DataCollection["POLYGON_POINT_Y"], CultureInfo.InvariantCulture));
			_LocationsProperties.Add("POLYGON_WIDTH", int.Parse(_DataCollection["POLYGON_WIDTH"], CultureInfo.InvariantCulture));
			_LocationsProperties.Add("POLYGON_HEIGHT", int.Parse(_DataCollection["POLYGON_HEIGHT"], CultureInfo.InvariantCulture));
		}
		#endregion
		#endregion
		#endregion
		#endregion
	}
}

using System;
using System.Data.SQLite;
using System.IO;

namespace Obnotec.TISIS.Database
{
    public class DbMachineAdapterBase
    {
        #region Local attributes

        /// <summary>
        /// Path given to the constructor and read by Open and FileName; this class never reassigns
        /// it.
        /// </summary>
        protected string m_DBFileName;
		/// <summary>
		/// Long-lived connection created by Open and closed by Close. It is null before the first
		/// Open and a closed object after Close, so check IsOpen before using it.
		/// </summary>
		protected SQLiteConnection m_Connection;

		protected object m_DbLock = new object();
		protected const long CURRENT_DB_VERSION = 4;

        protected const string SQL_CREATE_TABLE_TEMPLATE = "CREATE TABLE template(name TEXT, " +
                                                                                  "description TEXT, " +
                                                                                  "content TEXT, " +
                                                                                  "lcid INT)";

        protected const string SQL_CREATE_TABLE_SYNC_GROUP = "CREATE TABLE synchronized_group(can_renumber INT, " +
                                                                                              "same_code INT, " +
                                                                                              "synchro_type INT)";

        protected const string SQL_CREATE_TABLE_SYNC_CODE = "CREATE TABLE synchronized_code(code TEXT, " +
                                                                                            "path_number INT, " +
                                                                                            "group_id INT)";

        private const string SQL_CREATE_TABLE_LOCATION = "CREATE TABLE location (description TEXT, " +
                                                                               "reference TEXT, " +
                                                                               "draw_height INT, " +
                                                                               "draw_width INT, " +
                                                                               "draw_y INT, " +
                                                                               "draw_x INT)";


		/// <summary>
		/// Same column list that UpgradeFromVersion2To3 rebuilds position with, so new and upgraded
		/// files share this layout and both must change together.
		/// </summary>
		protected const string SQL_CREATE_TABLE_POSITION = "CREATE TABLE position (position_number INT, " +
																					          "description TEXT, " +
																					          "tool_system_id INT, " +
                                                              "display_position INT, " +
																					          "draw_height INT, " +
																					          "draw_width INT, " +
																					          "draw_y INT, " +
																					          "draw_x INT, " +
                                                              "machine_position_x REAL, " +
                                                              "machine_position_y REAL, " +
                                                              "machine_position_z REAL)";

        protected const string SQL_CREATE_TABLE_MACHINE_PARAMETER = "CREATE TABLE machine_parameter (key TEXT, " +
                                                                                                     "value TEXT)";

        /// <summary>
        /// UpgradeFromVersion3To4 also adds display_group, but ADD COLUMN appends it after
        /// image_path there. Column order therefore differs between new and upgraded files, so
        /// queries should name their columns.
        /// </summary>
        protected const string SQL_CREATE_TABLE_TOOL_SYSTEM = "CREATE TABLE tool_system (description TEXT, " +
                                                                      "path_number INT, " +
                                                                      "display_position INT, " +
                                                                      "display_group INT, " +
                                                                      "image_path TEXT)";
        

        protected const string SQL_CREATE_TABLE_AXIS = "CREATE TABLE axis (usual_name TEXT, " +
                                                                                  "name TEXT, " +
                                                                                  "reference_position REAL, " +
                                                                                  "limit_min REAL, " +
                                                                                  "limit_max REAL, " +
                                                                                  "rapid_feed_speed REAL, " +
                                                                                  "diameter INT, " +
                                                                                  "path_number INT, " +
                                                                                  "direction INT, " +
                                                                                  "type INT)";

        /// <summary>
        /// Identical to the spindles table that UpgradeFromVersion3To4 creates for older files.
        /// </summary>
        protected const string SQL_CREATE_TABLE_SPINDLES = "CREATE TABLE spindles (name TEXT, " +
                                                                                     "speed_rotation_min REAL, " +
                                                                                     "speed_rotation_max REAL, " +
                                                                                     "path_number INT)";

        /// <summary>
        /// Set by Open once the check passes and the connection opens, and cleared by Close. It
        /// stops Open from reopening and Close from closing twice.
        /// </summary>
        protected bool m_IsOpen;

        #endregion

        public DbMachineAdapterBase(string _FileName)
        {
            m_DBFileName = _FileName;
        }

        #region Public Properties

        public string FileName
        {
            get { return m_DBFileName; }
        }

        /// <summary>
        /// Indicate the state of the database connection
        /// </summary>
        public bool IsOpen
        {
            get { return m_IsOpen; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Used for the temporary connections in CreateDatabase and CheckDatabase as well as for
        /// m_Connection; for example "data/m.db" gives "Data Source=data/m.db;Version=3".
        /// </summary>
        protected static string BuildConnectionString(string _FileName)
        {
            return String.Format("Data Source={0};Version=3", _FileName);
        }

        /// <summary>
        /// This will try to connect to the database. If the database does not exists, this will create it.
        /// </summary>
        public virtual void Open()
        {
            // A second Open while already open does nothing, so the check and upgrades run once
            // per open/close cycle.
            if (!m_IsOpen)
            {
                // A missing file is created already stamped with the current version, so the check
                // below passes straight away for it.
                if (!File.Exists(m_DBFileName))
                    CreateDatabase(m_DBFileName);


                // Upgrades run on CheckDatabase's own connection, which is closed before
                // m_Connection opens. A file whose user_version is still 0 (such as an empty
                // file), or one above CURRENT_DB_VERSION, fails here and nothing is opened.
                if (!CheckDatabase(m_DBFileName))
                    throw new InvalidDataException("The database table is invalid.");


                m_Connection = new SQLiteConnection(BuildConnectionString(m_DBFileName));
                m_Connection.Open();

                // Set only after the connection opens, so a failure above leaves the adapter
                // closed and Open can be tried again.
                m_IsOpen = true;
            }
        }


        public void Close()
        {
            if (m_IsOpen)
            {
                // Clearing the flag lets a later Open build a new m_Connection and run
                // CheckDatabase again.
                m_Connection.Close();
                m_IsOpen = false;
            }
        }


        protected static void CreateDatabase(string _FileName)
        {            
            string folderName = Path.GetDirectoryName(_FileName);

            // For a bare name like "m.db" the folder is empty, so no directory is created and the
            // file goes to the working directory.
            if (!String.IsNullOrEmpty(folderName) && !Directory.Exists(folderName)) Directory.CreateDirectory(folderName);

            // Opening a connection to a path that does not exist makes System.Data.SQLite create
            // an empty database file there.
            SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(_FileName));
            connection.Open();

            // Stamped as current, so CheckDatabase later skips every upgrade branch for this file.
            SetDatabaseVersion(connection, CURRENT_DB_VERSION);

            CreateTables(connection);

            connection.Close();
        }


        /// <summary>
        /// Builds the current-version layout in one pass and is called by CreateDatabase on a
        /// freshly created file. None of the statements uses IF NOT EXISTS, so a table that already
        /// exists makes the call throw.
        /// </summary>
        protected static void CreateTables(SQLiteConnection _Connection)
        {
            new SQLiteCommand(SQL_CREATE_TABLE_TEMPLATE, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_SYNC_GROUP, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_SYNC_CODE, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_LOCATION, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_POSITION, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_MACHINE_PARAMETER, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_TOOL_SYSTEM, _Connection).ExecuteNonQuery();
            new SQLiteCommand(SQL_CREATE_TABLE_SPINDLES, _Connection).ExecuteNonQuery();
        }

        protected static long GetDatabaseVersion(SQLiteConnection _Connection)
        {            
            // user_version is an integer in the database header and is 0 until set. The provider
            // returns it as Int64, which the cast unboxes.
            SQLiteCommand cmd = new SQLiteCommand("PRAGMA user_version", _Connection);
            return (Int64)cmd.ExecuteScalar();
        }

        protected static void SetDatabaseVersion(SQLiteConnection _Connection, long _Version)
        {
            new SQLiteCommand(String.Format("PRAGMA user_version={0}", _Version), _Connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Adds display_position to position and fills position from location, using
        /// position_number as each row's display_position. It then calls the 2-to-3 and 3-to-4
        /// steps itself, so one call brings a version-1 file to the version-4 layout.
        /// </summary>
        protected static void UpgradeFromVersion1To2(SQLiteConnection _Connection)
        {
            new SQLiteCommand("ALTER TABLE position ADD COLUMN display_position INT", _Connection).ExecuteNonQuery();

            new SQLiteCommand("INSERT INTO position (position_number," +
                                                                      "description," +
                                                                      "tool_system_id," +
                                                                      "display_position," +
                                                                      "draw_height," +
                                                                      "draw_width," +
                                                                      "draw_y," +
                                                                      "draw_x)" +
                                                    " SELECT position_number," +
                                                            "description," +
                                                            "tool_system_id," +
                                                            "position_number," +
                                                            "draw_height," +
                                                            "draw_width," +
                                                            "draw_y," +
                                                            "draw_x FROM location", _Connection).ExecuteNonQuery();

            UpgradeFromVersion2To3(_Connection);
            UpgradeFromVersion3To4(_Connection);
        }

        protected static void UpgradeFromVersion2To3(SQLiteConnection _Connection)
        {
            // Recreates position with the three machine_position columns in four statements sent
            // as one command text: rename, create, copy the eight existing columns, then drop the
            // renamed table. Copied rows get NULL machine positions.
            new SQLiteCommand("ALTER TABLE position RENAME TO position_v2; " +
                              "CREATE TABLE position (position_number INT," +
                                                                      "description TEXT," +
                                                                      "tool_system_id INT," +
                                                                      "display_position INT," +
                                                                      "draw_height INT," +
                                                                      "draw_width INT," +
                                                                      "draw_y INT," +
                                                                      "draw_x INT," +
                                                                      "machine_position_x REAL," +
                                                                      "machine_position_y REAL," +
                                                                      "machine_position_z REAL); " +
                              "INSERT INTO position (position_number," +
                                                                      "description," +
                                                                      "tool_system_id," +
                                                                      "display_position," +
                                                                      "draw_height," +
                                                                      "draw_width," +
                                                                      "draw_y," +
                                                                      "draw_x)" +
                                                    " SELECT position_number," +
                                                            "description," +
                                                            "tool_system_id," +
                                                            "display_position," +
                                                            "draw_height," +
                                                            "draw_width," +
                                                            "draw_y," +
                                                            "draw_x FROM position_v2; " +
                              "DROP TABLE position_v2", _Connection).ExecuteNonQuery();

            // Chains on so that a version-2 file also gets the 3-to-4 changes before CheckDatabase
            // stamps the version.
            UpgradeFromVersion3To4(_Connection);
        }

        protected static void UpgradeFromVersion3To4(SQLiteConnection _Connection)
        {
            // ADD COLUMN appends display_group, which is NULL for tool systems already in the
            // table.
            new SQLiteCommand("ALTER TABLE tool_system ADD COLUMN display_group INT", _Connection).ExecuteNonQuery();

            new SQLiteCommand("CREATE TABLE spindles (name TEXT," +
                                                                                     "speed_rotation_min REAL," +
                                                                                     "speed_rotation_max REAL," +
                                                                                     "path_number INT)", _Connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Upgrades the file in place and reports whether it ends at CURRENT_DB_VERSION. Each
        /// branch stamps the current version and reads it back, so once one upgrade runs the later
        /// branches are skipped. For example, a version-2 file runs UpgradeFromVersion2To3 (which
        /// also applies 3-to-4), is stamped 4, reads back 4, skips the version-3 branch and returns
        /// true.
        /// </summary>
        protected static bool CheckDatabase(string _FileName)
        {
            SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(_FileName));
            connection.Open();
            
            long version = GetDatabaseVersion(connection);

            if(version == 1)
            {
                UpgradeFromVersion1To2(connection);
                SetDatabaseVersion(connection, CURRENT_DB_VERSION);
                // Reading the value back, instead of assigning it, makes the later tests see what
                // the file now holds.
                version = GetDatabaseVersion(connection);
            }

            if (version == 2)
            {
                UpgradeFromVersion2To3(connection);
                SetDatabaseVersion(connection, CURRENT_DB_VERSION);
                version = GetDatabaseVersion(connection);
            }

            if (version == 3)
            {                
                SetDatabaseVersion(connection, CURRENT_DB_VERSION);
                version = GetDatabaseVersion(connection);
            }

            connection.Close();

            // Any other value, such as 0 or 5, passes through every branch unchanged and returns
            // false.
            if (version == CURRENT_DB_VERSION)
                return true;

            return false;
        }

        #endregion
    }
}

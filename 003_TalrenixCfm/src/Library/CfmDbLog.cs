/*
 * Stores device log entries in a SQLite file that holds a header table and a log table, and reads
 * them back. Append numbers each entry after the highest stored id. It then either queues the
 * entry for a background thread, which flushes every five seconds inside one transaction, or
 * inserts it at once when transactions are off. When the file is opened on a state change, the
 * tables are created, trailing columns missing from an older file are added, and reusable insert
 * commands are prepared. Static readers parse rows by column position, skip columns an older file
 * lacks, and build SQL strings for paging by id, date or channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Communications.Logging;
using Talrenix.Database;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
	public class CfmDbLog : Logging
	{
		/// <summary>
		/// Written into the header's LogVer column by SetInsertHeader and read back into
		/// LogFileVersion by ParseHeader.
		/// </summary>
		private const float FileVersion = 3.0f;
		/// <summary>
		/// Format of the stored datetime text; its fields run from year down to second on a 24-hour
		/// clock, so text comparison in BuildQueryByDateTime orders rows by time.
		/// </summary>
		private const string DateFormat1 = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// Fallback format in Parse, tried after dashes are replaced by slashes when the
		/// culture-based parse fails.
		/// </summary>
		private const string DateFormat2 = "yyyy/MM/dd HH:mm:ss";
		private const string DateFormat_enUS = "MM/dd/yyyy HH:mm:ss";
		/// <summary>
		/// Pause in milliseconds between flushes in WriteThread, so a queued entry can wait about
		/// five seconds before it reaches the file.
		/// </summary>
		private const int TimerTimeout = 5000;

		/// <summary>
		/// Header column ordinals; they must follow the order of ColNamesHead and ColTypesHead,
		/// because ParseHeader reads by position and the upgrade adds missing columns by index.
		/// </summary>
		private enum ColIDHeader
		{
			DateStamp = 0,
			ProductID = 1,
			SoftVersion = 2,
			FirmVersion = 3,
			ProtocolVersion = 4,
			LogVersion = 5,

			/// <summary>
			/// Six, the column count of a current header; ParseHeader reads the log version only
			/// when a row has exactly this many fields.
			/// </summary>
			FieldCount = LogVersion + 1
		}

		/// <summary>
		/// Log column ordinals, in the same order as ColNamesLog and ColTypesLog. Parse reads by
		/// these positions, and the upgrade in OnStateChanged adds only columns past the existing
		/// count, so a new column belongs at the end of the enum and of both arrays.
		/// </summary>
		private enum ColumnIDLog
		{
			ID = 0,
			DTime = 1,
			Comment,

			ChanSet,
			ChanInfSet,
			InputSet,
			OutputSet,
			DeviceSet,

			LrnCrv,
			RunCrv,

			/// <summary>
			/// Index 10; a reader with ten or fewer fields has no class columns, which makes the
			/// readers set IsNoClass.
			/// </summary>
			ClassID,
			ClassName,

			/// <summary>
			/// Index 12; Parse reads it only when the row has more fields than this.
			/// </summary>
			ChanName,
            PartNo,

			/// <summary>
			/// Fourteen, equal to the length of ColNamesLog and ColTypesLog.
			/// </summary>
			FieldCount = PartNo + 1
		}

		private const string TableHeader = "fv_header";
		public const string TableLogData = "fv_log";

		/// <summary>
		/// Parameter names for the header insert; with the at sign removed, they are also the
		/// column names used by ALTER TABLE.
		/// </summary>
		static readonly string[] ColNamesHead = new string[]
		{
			"@datetime",
			"@ProductID",
			"@SoftVer",
			"@FirmVer",
			"@ProtVer",
            "@LogVer"		
		};

		static readonly string[] ColTypesHead = new string[]
		{
			"TEXT",
			"TEXT",
			"TEXT",
			"TEXT",
			"TEXT",
            "FLOAT"
		};

		/// <summary>
		/// Parameter names for the log insert, filled by name in SetInsertCommand; stripped of the
		/// at sign, they name the columns in upgrades.
		/// </summary>
		static readonly string[] ColNamesLog = new string[]
		{
			"@id",
			"@datetime",
			"@comment",

			"@channel_settings",
			"@interface_settings",
			"@input_settings",
			"@output_settings",
			"@device_settings",

			"@learn_curve",
			"@run_curve",

			"@classID",
			"@className",

			"@channel_name",
            "@PartNumber"
		};

		/// <summary>
		/// The id column is INTEGER PRIMARY KEY, so the id that Append assigns becomes the row key;
		/// settings and curves are stored as BLOBs.
		/// </summary>
		static readonly string[] ColTypesLog = new string[]
		{
			"INTEGER PRIMARY KEY",
			"TEXT",
			"TEXT",

			"BLOB",
			"BLOB",
			"BLOB",
			"BLOB",
			"BLOB",

			"BLOB",
			"BLOB",

			"INTEGER",
			"TEXT",

			"TEXT",
            "TEXT"
		};

		/// <summary>
		/// Pending entries in transaction mode. Every access to this queue and to _commentqueue
		/// locks this queue object, so both Append overloads and DumpToDatabase are serialized.
		/// </summary>
		private readonly Queue<CfmLogEntry> _queue = new Queue<CfmLogEntry>();
		/// <summary>
		/// UPDATE commands from the comment Append; DumpToDatabase runs them after the queued
		/// inserts, so an update can target a row inserted in the same flush.
		/// </summary>
		private readonly Queue<DbCommand> _commentqueue = new Queue<DbCommand>();

		/// <summary>
		/// Static and shared by all instances: Read, ReadQuery and IsLogFileCompatible set it from
		/// the column count of the file they opened last. Parse and UpdateComments use it to decide
		/// whether the class columns are read or written.
		/// </summary>
		public static bool IsNoClass
		{
			get { return _noclass; }
			set { _noclass = value; }
		}
		private static bool _noclass = true;
		/// <summary>
		/// When true, Append queues entries for the background writer; when false, each entry is
		/// inserted at once without a transaction.
		/// </summary>
		private bool _usetrans = true;

		/// <summary>
		/// Last entry appended per channel, keyed by the zero-based channel number (Channel minus
		/// one), so the comment Append can find the row to update. Cleared each time the file is
		/// opened.
		/// </summary>
		private Dictionary<int, CfmLogEntry> _previousentries = new Dictionary<int, CfmLogEntry>();

		#region constructors		
		public CfmDbLog(String path)
			: base(path)
		{
			// Opening the file, creating the tables and starting the writer happen in
			// OnStateChanged, not in the constructor.
			StateChanged += OnStateChanged;
		}

		public CfmDbLog(CfmDeviceModel model, String path)
			: base(path)
		{
			StateChanged += OnStateChanged;
			CfmModel = model;
		}
		#endregion

		#region disposable, clean up functions
		public override void Dispose()
		{
			StateChanged -= OnStateChanged;
			// CleanUp flushes whatever is still queued before it disposes the commands and the
			// connection, so disposing the log writes the tail of the queue.
			CleanUp();
			GC.SuppressFinalize(this);
		}

		private void CleanUp()
		{
		    // Clearing the flag ends WriteThread after its current sleep; the DumpToDatabase call
		    // below writes any remaining entries on the calling thread, serialized with the writer
		    // by the queue lock.
		    _running = false;
		    DumpToDatabase();

		    if (_cmdinsert != null) _cmdinsert.Dispose();
		    if (_cmdinsertHeader != null) _cmdinsertHeader.Dispose();
		    if (_c != null) _c.Dispose();
		}
		#endregion       
    
        /// <summary>
        /// Reports low space when the drive holding path has under 200,000,000 bytes free; the
        /// percentage and sizes come straight from Util.DriveSpaceLeftPercent.
        /// </summary>
        public bool IsLowDiskSpace(string path, out int percentRemaining, out long freeSpace, out long totalSize)
        {
            percentRemaining = Util.DriveSpaceLeftPercent(path, out freeSpace, out totalSize);
            return (freeSpace < 200000000L);        //200MB
        }

        protected override void OnObjectParsed(object sender, object o)
        {
        }

        private void OnStateChanged(object sender, LogState state)
        {
            // Starting and Stopped both open the file and prepare it for writing; Error flushes
            // and releases it.
            switch (state)
            {
                case LogState.Starting:
                case LogState.Stopped:
                    if (!File.Exists(Path))
                    {
                        SQLiteConnection.CreateFile(Path);
                    }

                    // Synchronous=OFF lets SQLite skip waiting for disk flushes on each write.
                    // This connection stays open and is shared by both insert commands and the
                    // queued updates.
                    _c = new SQLiteConnection("Synchronous=OFF" + ";Data Source=" + Path);
                    _c.Open();

                    using (var c = _c.CreateCommand())
                    {
                        c.CommandText = DbMethods.GetTableCreator(DatabaseType.SQLite, TableHeader, ColNamesHead, ColTypesHead);
                        c.ExecuteNonQuery();
                    }

                    // Schema upgrade: the loop adds each header column whose index is at or past
                    // the existing count. If the count fails, Int32.MaxValue is returned and the
                    // loop is skipped.
                    int totalCols = ColumnHeaderCount(_c, Path);
                    for (; totalCols < ColNamesHead.Length; totalCols++)
                    {
                        using (var c = _c.CreateCommand())
                        {
                            c.CommandText = String.Format("ALTER TABLE {0} ADD {1} {2}",
                                                          TableHeader, ColNamesHead[totalCols].Replace("@", ""),
                                                          ColTypesHead[totalCols]);
                            c.ExecuteNonQuery();
                        }
                    }

                    _cmdinsertHeader = _c.CreateCommand();
                    DbMethods.SetInsertInto(_cmdinsertHeader, TableHeader, ColNamesHead, null);

                    using (var c = _c.CreateCommand())
                    {
                        c.CommandText = DbMethods.GetTableCreator(DatabaseType.SQLite, TableLogData, ColNamesLog,
                                                                  ColTypesLog);
                        c.ExecuteNonQuery();
                    }

                    // Same upgrade for the log table. For example, a file with twelve columns
                    // ending at className gets channel_name and PartNumber added as TEXT.
                    totalCols = ColumnCount(_c, Path);
                    for (; totalCols < ColNamesLog.Length; totalCols++)
                    {
                        using (var c = _c.CreateCommand())
                        {
                            c.CommandText = String.Format("ALTER TABLE {0} ADD {1} {2}",
                                                          TableLogData, ColNamesLog[totalCols].Replace("@", ""),
                                                          ColTypesLog[totalCols]);
                            c.ExecuteNonQuery();
                        }
                    }

                    // Highest stored id, or 0 for an empty table, so Append continues numbering
                    // after the last row: with a maximum of 120, the next entry gets id 121.
                    _count = Count(_c);

                    _cmdinsert = _c.CreateCommand();
                    // Prepared once and reused for every row; SetInsertCommand fills its
                    // parameters by name.
                    DbMethods.SetInsertInto(_cmdinsert, TableLogData, ColNamesLog, null);
                    _previousentries.Clear();

                    // The writer thread starts only in transaction mode and only when none is
                    // running, so a later state change reuses the running thread.
                    if (_usetrans && !_running)
                    {
                        _running = true;
                        // Runs as a background thread, so it does not keep the process alive.
                        new Thread(WriteThread) { IsBackground = true, Name = "CfmDbLog.WriteThread: " + _c.DataSource }.Start();
                    }
                    break;

                case LogState.Error:
                    CleanUp();
                    break;
            }
        }

        /// <summary>
        /// Flushes the queues every TimerTimeout milliseconds until _running is cleared or the
        /// disk-full flag is set, at which point the loop ends.
        /// </summary>
        private void WriteThread()
        {
            while (_running && !_diskFull)
            {
                // While the file is missing, nothing is flushed and entries keep piling up. The
                // message appears once per absence, because _pathMissingAck is reset as soon as
                // the file exists again.
                if (File.Exists(Path))
                {
                    _pathMissingAck = false;
                    DumpToDatabase();
                    // DiskFull is raised right after the flush that set the flag; the loop
                    // condition then ends the thread.
                    if (_diskFull && DiskFull != null)
                        DiskFull(this, Path);
                }
                else if (!_pathMissingAck)
                {
                    CfmMessages.FileNotFound(Path);
                    _pathMissingAck = true;
                }
                Thread.Sleep(TimerTimeout);
            }
        }

        /// <summary>
        /// Writes all queued inserts, then all queued updates, in one transaction under the queue
        /// lock, then commits. Processing stops early once _diskFull is set.
        /// </summary>
        private void DumpToDatabase()
        {
            lock (_queue)
            {
                if (!_diskFull)
                {
                    if (_queue.Count > 0 || _commentqueue.Count > 0)
                    {
                        DbTransaction trans = null;
                        DbCommand cmd = null;
                        try
                        {
                            // With no open connection, both queues are left as they are for a
                            // later flush.
                            if (_c == null) return;
                            trans = _c.BeginTransaction();
                            while (!_diskFull && _queue.Count > 0)
                            {
                                CfmLogEntry e = _queue.Dequeue();
                                // A failed insert does not throw here; SetInsertCommand records
                                // disk full itself, and the dequeued entry is not retried.
                                SetInsertCommand(e, trans);
                            }

                            while (!_diskFull && _commentqueue.Count > 0)
                            {
                                // The using block disposes each update command after it runs,
                                // whether or not it succeeds.
                                using (cmd = _commentqueue.Dequeue())
                                {
                                    
                                        try
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                        catch (SQLiteException e)
                                        {
                                            // Error code 13 counts as disk full; any other SQLite
                                            // error sets the flag to false.
                                            _diskFull = e.ErrorCode == 13;
                                        }
                                        catch (Exception ex)
                                        {
                                            if (ex.Message.Contains(HR_DiskFull))
                                            {
                                                _diskFull = true;
                                            }

                                        }
                                }
                            }

                            trans.Commit();
                        }
                        catch (SQLiteException e)
                        {
                            // On a SQLite error, the transaction is rolled back, which discards
                            // the rows of this flush that were already dequeued. Errors raised by
                            // the rollback itself are ignored.
                            _diskFull = e.ErrorCode == 13;
                            try
                            {
                                if (trans != null) trans.Rollback();
                            }
                            catch {}
                        }
                        catch(Exception ex)
                        {
                            // Other exceptions count as disk full only when their message contains
                            // the HR_DiskFull text.
                            if (ex.Message.Contains(HR_DiskFull))
                            {
                                _diskFull = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The insert command is reused for every row. A null settings, curve or class name field
        /// is written as NULL.
        /// </summary>
        private bool SetInsertCommand(CfmLogEntry e, DbTransaction t)
        {
            try
            {
                // Returns false without writing when the command is missing or has no connection.
                if (_cmdinsert == null || _cmdinsert.Connection == null) return false;

                // Null in direct mode from Append; the flush transaction in queued mode.
                _cmdinsert.Transaction = t;

                _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ID]].Value = e.Id;

                _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ChanName]].Value = e.ChannelName;

                // Stored as text in DateFormat1; Parse reads it back with a culture-based parse.
                string s = e.DateTime.ToString(DateFormat1);

                _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.DTime]].Value = s;
                // Null or empty comments are stored as an empty string, not as NULL.
                _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.Comment]].Value = string.IsNullOrEmpty(e.Comment)? "" : e.Comment;

                // Settings are stored as the bytes of their device response, and Parse rebuilds
                // them from those bytes through the matching response type.
                if (e.ChannelSettings != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ChanSet]].Value = e.ChannelSettings.Response.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ChanSet]].Value = DBNull.Value;

                if (e.InterfaceSettings != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ChanInfSet]].Value = e.InterfaceSettings.Response.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ChanInfSet]].Value = DBNull.Value;

                if (e.InputSettings != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.InputSet]].Value = e.InputSettings.Response.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.InputSet]].Value = DBNull.Value;

                if (e.OutputSettings != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.OutputSet]].Value = e.OutputSettings.Response.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.OutputSet]].Value = DBNull.Value;

                if (e.DeviceSettings != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.DeviceSet]].Value = e.DeviceSettings.Response.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.DeviceSet]].Value = DBNull.Value;

                // Curves are serialized with their own ToBytes and read back through
                // ResponseParser.Curve.
                if (e.LearnCurve != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.LrnCrv]].Value = e.LearnCurve.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.LrnCrv]].Value = DBNull.Value;

                if (e.RunCurve != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.RunCrv]].Value = e.RunCurve.ToBytes();
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.RunCrv]].Value = DBNull.Value;

                // ClassName is written as NULL when null, while ClassID is always
                // overwritten.
                if (e.ClassName != null)
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ClassName]].Value = e.ClassName;
                else
                    _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ClassName]].Value = DBNull.Value;

                _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.ClassID]].Value = e.ClassID;

                _cmdinsert.Parameters[ColNamesLog[(int)ColumnIDLog.PartNo]].Value = e.PartNumber;
            
                // In queued mode, the row becomes visible only when DumpToDatabase commits the
                // transaction.
                _cmdinsert.ExecuteNonQuery();

                return true;
            }
            catch (SQLiteException ex)
            {
                // Same rule as the flush: code 13 sets the disk-full flag, any other SQLite error
                // clears it, and the caller only sees false.
                _diskFull = ex.ErrorCode == 13;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains(HR_DiskFull))
                {
                    _diskFull = true;
                }

            }
            return false;
        }

        /// <summary>
        /// Inserts one header row from LogHeaderObject outside any transaction. Nothing is written
        /// until OnStateChanged has prepared the header command, or when the header has no date
        /// stamp.
        /// </summary>
        public void WriteHeader()
        {
            DbTransaction trans = null;
            SetInsertHeader(trans);
        }

        private bool SetInsertHeader(DbTransaction trans)
        {
            if (_cmdinsertHeader == null || _cmdinsertHeader.Connection == null) return false;

            if (string.IsNullOrEmpty(LogHeaderObject.DateStamp)) return false;

            if (_cmdinsertHeader == null) return false;

            try
            {
                // Null or empty fields leave their parameter with whatever value it already holds;
                // LogVer always receives FileVersion.
                if (!String.IsNullOrEmpty(LogHeaderObject.DateStamp))
                    _cmdinsertHeader.Parameters[ColNamesHead[(int)ColIDHeader.DateStamp]].Value =
                        LogHeaderObject.DateStamp;
                if (!String.IsNullOrEmpty(LogHeaderObject.FirmwareVersion))
                    _cmdinsertHeader.Parameters[ColNamesHead[(int)ColIDHeader.FirmVersion]].Value =
                        LogHeaderObject.FirmwareVersion;
                if (!String.IsNullOrEmpty(LogHeaderObject.ProductID))
                    _cmdinsertHeader.Parameters[ColNamesHead[(int)ColIDHeader.ProductID]].Value =
                        LogHeaderObject.ProductID;
                if (!String.IsNullOrEmpty(LogHeaderObject.ProtocolVersion))
                    _cmdinsertHeader.Parameters[ColNamesHead[(int)ColIDHeader.ProtocolVersion]].Value =
                        LogHeaderObject.ProtocolVersion;
                if (!String.IsNullOrEmpty(LogHeaderObject.SoftwareVersion))
                    _cmdinsertHeader.Parameters[ColNamesHead[(int)ColIDHeader.SoftVersion]].Value =
                        LogHeaderObject.SoftwareVersion;

                _cmdinsertHeader.Parameters[ColNamesHead[(int)ColIDHeader.LogVersion]].Value = FileVersion;

                _cmdinsertHeader.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                _diskFull = ex.ErrorCode == 13;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains(HR_DiskFull))
                {
                    _diskFull = true;
                }

            }
            return false;
        }

        /// <summary>
        /// Overwrites the entry's Id and DateTime, so any values the caller set are replaced by the
        /// next sequence number and the current local time.
        /// </summary>
        public void Append(CfmLogEntry entry)
        {
            // Pre-increment: with _count at 0, the first entry gets id 1.
            entry.Id = ++_count;

            entry.DateTime = DateTime.Now;
            if (_usetrans)
            {
                lock (_queue)
                {
                    _queue.Enqueue(entry);
                }
            }
            else
            {
                // Direct mode writes at once without a transaction; once disk full has been seen,
                // the entry is not written.
                if (!_diskFull)
                {
                    SetInsertCommand(entry, null);
                    if (_diskFull && DiskFull != null)
                        DiskFull(null, null);

                }
            }
            
            // The entry is remembered per channel even before it is written, so a later comment
            // can update it; entries without channel settings are not tracked.
            if (entry.ChannelSettings != null)
                _previousentries[entry.ChannelSettings.Channel -1 ] = entry;
        
        }

        // - split comment from the class add command to make faster writes to database, save time by queueing entries
        public void Append(string comment, int classID, string className, byte channelIndex)
        {
            // Attaches a comment and class to the latest entry of the zero-based channelIndex, and
            // does nothing when that channel has no tracked entry. The in-memory entry changes
            // too, so if it is still queued, its insert already carries the new values.
            if (_previousentries.ContainsKey(channelIndex))
            {
                CfmLogEntry pEntry = _previousentries[channelIndex];
                if (pEntry!=null)
                {
                    pEntry.Comment = comment;
                    pEntry.ClassID = classID;
                    pEntry.ClassName = className;
                    // Builds an UPDATE keyed by the entry's id on the shared connection. In queued
                    // mode, it runs in the next flush after the inserts, so the row exists by
                    // then.
                    DbCommand command = _c.CreateCommand();
                    DbMethods.SetUpdate(command, TableLogData, "comment", comment, "classID", classID.ToString(),
                                        "className", className, "id", pEntry.Id.ToString());
                    if (_usetrans)
                    {
                        lock (_queue)
                        {
                            _commentqueue.Enqueue(command);
                        }
                    }
                    else
                    {
                        command.ExecuteNonQuery();
                        command.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites comments of existing rows over a separate connection in one transaction. Class
        /// columns are updated only when IsNoClass is false, so after a file without class columns
        /// has been read, only comments are written.
        /// </summary>
        internal static void UpdateComments(String path, params ILogComment[] entries)
        {
            using (var c = new SQLiteConnection("Synchronous=OFF" + ";Data Source=" + path))
            {
                c.Open();
                using (var t = c.BeginTransaction())
                {
                    foreach (var entry in entries)
                    {
                        using (var cmd = c.CreateCommand())
                        {
                            cmd.Transaction = t;

                            if (!IsNoClass)
                            {
                                DbMethods.SetUpdate(cmd, TableLogData, "comment", entry.Comment, "classID", entry.ClassID.ToString(), "className", entry.ClassName, "id", entry.Id.ToString());
                            }
                            else
                            {
                                DbMethods.SetUpdate(cmd, TableLogData, "comment", entry.Comment,"id", entry.Id.ToString());
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }
                    t.Commit();
                }
                c.Close();
            }
        }

        /// <summary>
        /// Opens its own connection only to fetch the maximum id.
        /// </summary>
        public static int Count(String path)
        {
            using (var c = new SQLiteConnection("Synchronous=OFF" + ";Data Source=" + path))
            {
                c.Open();
                return Count(c);
            }
        }

        /// <summary>
        /// Returns the highest id, not a row count, so gaps in the ids push it above the number of
        /// rows. An empty table (NULL maximum), a missing table or any error gives 0.
        /// </summary>
        public static int Count(SQLiteConnection c)
        {
            try
            {
                using (var cc = c.CreateCommand())
                {
                    cc.CommandText = String.Format("SELECT MAX(id) FROM {0}", TableLogData);
                    if (!(cc.ExecuteScalar() is DBNull)) return Convert.ToInt32(cc.ExecuteScalar());
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Loads every log row, and optionally the header, into entries. Any exception, including
        /// one rethrown during parsing, is swallowed, and the entries parsed up to that point are
        /// returned.
        /// </summary>
        public static List<CfmLogEntry> Read(String path, bool readHeader, out LogHeader  logHeader, object sender = null)
        {
        
            logHeader = null;
            var worker = sender as BackgroundWorker;

            var items = new List<CfmLogEntry>();
            try
            {
                using (var c = DbMethods.GetConnection(DatabaseType.SQLite, path))
                {
                    c.Open();

                    // The maximum id serves as the denominator for progress.
                    float recFilecnt = Count((SQLiteConnection)c);
                    using (var cmd = c.CreateCommand())
                    {
                        cmd.CommandText = "SELECT * FROM fv_log";

                        using (var dr = cmd.ExecuteReader())
                        {
                            // Ten or fewer columns means the class columns are absent; the result
                            // goes into the shared IsNoClass flag that Parse checks.
                            _noclass = dr.FieldCount <= Convert.ToInt32(ColumnIDLog.ClassID);
                            float recRDcnt = 0;
                            int prevpct = 0;

                            while (dr.Read())
                            {
                                if (worker != null && worker.CancellationPending)
                                    break;
                            
                                // read screen progress indicator
                                try
                                {
                                    CfmLogEntry item = Parse(dr);

                                    items.Add(item);
                                    if ((worker != null) && (recFilecnt > 0))
                                    {
                                        recRDcnt+=1;

                                        // Progress is reported only when the whole percentage
                                        // changes and lands on a multiple of ten. With 200 as the
                                        // denominator, row 20 gives 10 and is reported; row 21
                                        // also gives 10 and is not.
                                        int pct = (int)((recRDcnt * 100) / recFilecnt);
                                        if (prevpct != pct)
                                        {
                                            if (pct % 10 == 0)
                                            {
                                                worker.ReportProgress(pct);
                                            }
                                        }

                                        prevpct = pct;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                   
                    // When the header table has several rows, the header built from the last row
                    // read is returned.
                    if (readHeader)
                    {
                        using (var cmd = c.CreateCommand())
                        {
                            cmd.CommandText = "SELECT * FROM fv_header";

                            using (var dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    try
                                    {
                                        ParseHeader(dr, out logHeader);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                    }

                    c.Close();
                }
            }
            catch
            {
            }

            FillAdcValue(items);
            return items;
        }
        

        /// <summary>
        /// Works like Read but runs the caller's SQL, such as a string from the BuildQuery methods.
        /// Progress uses numRecs as the expected row count and is skipped when numRecs is zero or
        /// less.
        /// </summary>
        public static List<CfmLogEntry> ReadQuery(String path, bool readHeader, String query, out int maxRecs,
                                                  out LogHeader logHeader, object sender = null, int numRecs = -1)
        {
            maxRecs = -1;
            logHeader = null;
            var worker = sender as BackgroundWorker;

            var items = new List<CfmLogEntry>();
            try
            {
                using (var c = DbMethods.GetConnection(DatabaseType.SQLite, path))
                {
                    c.Open();

                    using (var cmd = c.CreateCommand())
                    {
                        cmd.CommandText = query;

                        using (var dr = cmd.ExecuteReader())
                        {
                            _noclass = dr.FieldCount <= Convert.ToInt32(ColumnIDLog.ClassID);
                            float recRDcnt = 0;
                            int prevpct = 0;

                            while (dr.Read())
                            {
                                if (worker != null && worker.CancellationPending)
                                    break;

                                // read screen progress indicator
                                try
                                {
                                    CfmLogEntry item = Parse(dr);

                                    items.Add(item);
                                    if ((worker != null) && (numRecs > 0))
                                    {
                                        recRDcnt += 1;

                                        int pct = (int)((recRDcnt * 100) / numRecs);
                                        if (prevpct != pct)
                                        {
                                            if (pct % 10 == 0)
                                            {
                                                worker.ReportProgress(pct);
                                            }
                                        }

                                        prevpct = pct;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw;
                                }
                            }
                        }
                        
                    }

                    if (readHeader)
                    {
                        using (var cmd = c.CreateCommand())
                        {
                            cmd.CommandText = "SELECT * FROM fv_header";

                            using (var dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    try
                                    {
                                        ParseHeader(dr, out logHeader);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                    }

                    c.Close();
                    
                }
            }
            catch
            {
            }

            return items;
        }

        /// <summary>
        /// Returns the column as a byte array, or null when the value is not one, such as a NULL
        /// column; this lets Parse skip absent curves.
        /// </summary>
        private static byte[] ParseBytes(DbDataReader r, int ordinal)
        {
            try
            {
                return (byte[])r[ordinal];
            }
            catch (InvalidCastException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Turns a BLOB column into a string through CommOps.GetString for the settings response
        /// parsers; a value that is not a BLOB gives null.
        /// </summary>
        private static String ParseString(DbDataReader r, int ordinal)
        {
            try
            {
                return CommOps.GetString((byte[])r[ordinal]);
            }
            catch (InvalidCastException ex) {}
            
            return null;
        }
        
        /// <summary>
        /// Builds a header from one row by position; NULL fields keep their defaults.
        /// </summary>
        private static void ParseHeader(DbDataReader dr, out LogHeader  logHeader)
        {
            logHeader = new LogHeader();

            if (!dr.IsDBNull((int)ColIDHeader.DateStamp)) logHeader.DateStamp = dr.GetString((int)ColIDHeader.DateStamp);
            if (!dr.IsDBNull((int)ColIDHeader.FirmVersion)) logHeader.FirmwareVersion = dr.GetString((int)ColIDHeader.FirmVersion);
            if (!dr.IsDBNull((int)ColIDHeader.ProductID)) logHeader.ProductID = dr.GetString((int)ColIDHeader.ProductID);
            if (!dr.IsDBNull((int)ColIDHeader.ProtocolVersion)) logHeader.ProtocolVersion = dr.GetString((int)ColIDHeader.ProtocolVersion);
            if (!dr.IsDBNull((int)ColIDHeader.SoftVersion)) logHeader.SoftwareVersion = dr.GetString((int)ColIDHeader.SoftVersion);
            
            //Added to accommodate logs generated with SW v4.16 where log version did not exist
            if ( dr.FieldCount == (int)ColIDHeader.FieldCount)
                logHeader.LogFileVersion = dr.GetFloat((int)ColIDHeader.LogVersion);

        }

        /// <summary>
        /// Builds an entry from one row by ordinal, so the query must return the columns in table
        /// order, as SELECT * does.
        /// </summary>
        private static CfmLogEntry Parse(DbDataReader dr)
        {
            CfmLogEntry entry = new CfmLogEntry();
            entry.Id = dr.GetInt32((int)ColumnIDLog.ID);

            DateTime outDate;

            var dstring = dr.GetString((int) ColumnIDLog.DTime);

            // The stored text is first parsed with an English culture. If that fails, dashes
            // become slashes and the yyyy/MM/dd form is tried exactly; if both fail, DateTime
            // keeps its default.
            if (DateTime.TryParse(dstring, new CultureInfo("en"), DateTimeStyles.None, out outDate))
            {
                entry.DateTime = outDate;
            }
            else
            {
                dstring = dstring.Replace('-', '/');

                if (DateTime.TryParseExact(dstring, DateFormat2, CultureInfo.InvariantCulture, DateTimeStyles.None,
                    out outDate))
                {
                    entry.DateTime = outDate;
                }
            }

            if (!dr.IsDBNull((int)ColumnIDLog.Comment)) entry.Comment = dr.GetString((int)ColumnIDLog.Comment);

            if (!dr.IsDBNull((int)ColumnIDLog.ChanSet))
                entry.ChannelSettings =
                    new Protocol.ChannelSettingsResponse((ParseString(dr, (int)ColumnIDLog.ChanSet))).Settings;

            if (!dr.IsDBNull((int)ColumnIDLog.ChanInfSet))
                entry.InterfaceSettings =
                    new Protocol.InterfaceSettingsResponse(ParseString(dr, (int)ColumnIDLog.ChanInfSet)).Settings;

            if (!dr.IsDBNull((int)ColumnIDLog.InputSet))
                entry.InputSettings =
                    new Protocol.InputSettingsResponse(ParseString(dr, (int)ColumnIDLog.InputSet)).Settings;

            if (!dr.IsDBNull((int)ColumnIDLog.OutputSet))
                entry.OutputSettings =
                    new Protocol.OutputSettingsResponse(ParseString(dr, (int)ColumnIDLog.OutputSet)).Settings;

            if (!dr.IsDBNull((int)ColumnIDLog.DeviceSet))
                entry.DeviceSettings =
                    new Protocol.DeviceSettingsResponse(ParseString(dr, (int)ColumnIDLog.DeviceSet)).Settings;

            byte[] data;

            if ((data = ParseBytes(dr, (int)ColumnIDLog.LrnCrv)) != null) entry.LearnCurve = Protocol.ResponseParser.Curve(data);
            if ((data = ParseBytes(dr, (int)ColumnIDLog.RunCrv)) != null) entry.RunCurve = Protocol.ResponseParser.Curve(data);

            // Class fields are read only when the shared flag says the file has those columns.
            if (!IsNoClass)
            {
                if (!dr.IsDBNull((int)ColumnIDLog.ClassID)) entry.ClassID = dr.GetInt32((int)ColumnIDLog.ClassID);
                if (!dr.IsDBNull((int)ColumnIDLog.ClassName)) entry.ClassName = dr.GetString((int)ColumnIDLog.ClassName);
            }
        
            // Channel name and part number are read only when the row has that column, so files
            // created before those columns existed still parse.
            if (((int)ColumnIDLog.ChanName) < dr.FieldCount)
            {
                if (!dr.IsDBNull((int)ColumnIDLog.ChanName)) entry.ChannelName = dr.GetString((int)ColumnIDLog.ChanName);
            }

            //V4.82+ note: This can be used only for SQlite databases
            if (((int)ColumnIDLog.PartNo) < dr.FieldCount)
            {
                if (!dr.IsDBNull((int)ColumnIDLog.PartNo)) entry.PartNumber = dr.GetString((int)ColumnIDLog.PartNo);
            }
        
            return entry;
        }

        #region generation/appending

        /// <summary>
        /// Appends entries to a file through a temporary instance. Each entry gets a new id and the
        /// current time from Append, the queued rows reach the file when Dispose flushes, and any
        /// exception yields false.
        /// </summary>
        public static bool Write(String path, List<CfmLogEntry> entries)
        {
            try
            {
                using (CfmDbLog log = new CfmDbLog(path))
                {
                    log.Start();

                    foreach (CfmLogEntry entry in entries)
                        log.Append(entry);

                    log.Stop();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region public utility functions

        /// <summary>
        /// Parses the first log row and compares its device settings' protocol version with
        /// protocolVersion, also returning the firmware string. An empty table returns false with
        /// no exception; a row without device settings throws inside the try, so the exception
        /// lands in excp and false is returned.
        /// </summary>
        public static bool IsLogFileCompatible(String path, ushort protocolVersion, out String firmVer, out Exception excp)
        {
            excp = null;
            firmVer = "";
            try
            {
                using (var c = DbMethods.GetConnection(DatabaseType.SQLite, path))
                {
                    c.Open();

                    using (var cc = c.CreateCommand())
                    {
                        cc.CommandText = String.Format("SELECT * FROM {0} LIMIT 1", TableLogData);
                        using (var dr = cc.ExecuteReader())
                        {
                            _noclass = dr.FieldCount <= Convert.ToInt32(ColumnIDLog.ClassID);

                            while (dr.Read())
                            {
                                var e = Parse(dr);
                                
                                firmVer = e.DeviceSettings.Firmware;
                                return (e.DeviceSettings.ProtocolVersion == protocolVersion);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                excp = ex;
            }

            return false;
        }

        /// <summary>
        /// Counts header columns from the reader's field count, which needs no rows. On failure it
        /// returns Int32.MaxValue, so the upgrade loop in OnStateChanged adds nothing.
        /// </summary>
        public static int ColumnHeaderCount(DbConnection c, String path)
        {
            try
            {
                using (var cc = c.CreateCommand())
                {
                    cc.CommandText = String.Format("SELECT * FROM {0}", TableHeader);
                    using (var dr = cc.ExecuteReader())
                    {
                        return dr.FieldCount;
                    }
                }
            }
            catch
            {
            }

            return Int32.MaxValue;
        }

        /// <summary>
        /// Same count for the log table; the field count comes from the query's columns even when
        /// no row has id 1.
        /// </summary>
        public static int ColumnCount(DbConnection c, String path)
        {
            try
            {
                using (var cc = c.CreateCommand())
                {
                    cc.CommandText = String.Format("SELECT * FROM {0} WHERE id = 1", TableLogData);
                    using (var dr = cc.ExecuteReader())
                    {
                        return dr.FieldCount;
                    }
                }
            }
            catch
            {
            }

            return Int32.MaxValue;
        }

        public static void FillAdcValue(IEnumerable<CfmLogEntry> entries)
        {
        }
     
        #endregion

        #region QUERY                      
        /// <summary>
        /// Builds a query for the first or last recLimit rows of one channel in id order. The
        /// channel is matched on five characters of channel_settings starting at the second, and
        /// LIKE treats the underscore as any single character, so channel 3 matches PF_13 with any
        /// third character.
        /// </summary>
        public static string BuildQueryGetFirstLast(int recLimit, int chanNumber, Boolean first =true)
        {
            // build a Query for fetching the first rec or the last rec for a ChannelNumber
            string queSort = first == true ? " ASC " : " DESC ";
            var query = new StringBuilder();

            query.Append("SELECT * FROM ");
            query.Append(TableLogData);

            query.Append(" WHERE (SUBSTR([channel_settings],2,5) LIKE 'PF_1");
            query.Append(chanNumber);
            query.Append("')");

            query.Append(" ORDER BY id ");
            query.Append(queSort);

            query.Append(" LIMIT ");
            query.Append(recLimit);

            return query.ToString();
        }

        /// <summary>
        /// Builds a query for rows of one channel beyond idOffset. Example: idOffset 50 with
        /// greater true and idEqualto false gives id &gt; 50 in ascending order; greater false with
        /// idEqualto true gives id &lt;= 50 in descending order, so the nearest rows come first
        /// either way.
        /// </summary>
        public static string BuildQueryByID(int idOffset, int recLimit, int chanNumber, Boolean greater = true, Boolean idEqualto = false)
        {
            // build a Query for fetching records after idOffset 
            string equalto = idEqualto == true ? "= " : " ";
            string idQue = greater == true ? " >" + equalto : " <" + equalto;
            string queSort = greater == true ? " ASC " : " DESC ";
            var query = new StringBuilder();

            query.Append("SELECT * FROM ");
            query.Append(TableLogData);

            query.Append(" WHERE (id");
            query.Append(idQue);
            query.Append(idOffset);
            query.Append(" AND SUBSTR([channel_settings],2,5) LIKE 'PF_1");
            query.Append(chanNumber);
            query.Append("')");

            query.Append(" ORDER BY id ");
            query.Append(queSort);
 
            query.Append(" LIMIT ");
            query.Append(recLimit);

            return query.ToString();
        }


        /// <summary>
        /// Builds a query for rows of one channel dated at or after datestring, compared as text
        /// with stored DateFormat1 values, so datestring needs that format. Single quotes are
        /// doubled to keep the string a single SQL literal, and the trailing percent sign lets any
        /// text follow the channel pattern.
        /// </summary>
        public static string BuildQueryByDateTime(string datestring, int recLimit, int chanNumber)
        {
            // build a Query for records after datestring
            var query = new StringBuilder();

            query.Append("SELECT * FROM ");
            query.Append(TableLogData);

            query.Append(" WHERE ( datetime >= '");
            query.Append((datestring ?? "").Replace("'", "''"));
            query.Append("' AND SUBSTR([channel_settings],2,5) LIKE 'PF_1");
            query.Append(chanNumber);
            query.Append("%')");

            query.Append(" LIMIT ");
            query.Append(recLimit);

            return query.ToString();
        }
        
        #endregion

        /// <summary>
        /// Text searched for in exception messages; a match counts as disk full.
        /// </summary>
        private const string HR_DiskFull = "80070070";
        /// <summary>
        /// Set when a write fails in a way the code counts as disk full; while it is true,
        /// DumpToDatabase and direct-mode Append write nothing and WriteThread exits.
        /// </summary>
        private bool _diskFull = false;
        /// <summary>
        /// Raised with the log and its path from WriteThread, or with null arguments from
        /// direct-mode Append.
        /// </summary>
        public event TypedEventHandler<Object> DiskFull;

        public bool IsOutOfDiskSpace { get { return _diskFull; } }

        /// <summary>
        /// Read when the file is opened; changing it later switches Append between queued and
        /// direct writes but does not start or stop the writer thread.
        /// </summary>
        public bool UseTransaction
        {
            get { return _usetrans; }
            set { _usetrans = value; }
        }
        public CfmDeviceModel CfmModel { get; set; }
        /// <summary>
        /// Connection opened in OnStateChanged, shared by both insert commands and the queued
        /// updates, and disposed in CleanUp.
        /// </summary>
        private SQLiteConnection _c;
        private DbCommand _cmdinsert;
        private DbCommand _cmdinsertHeader;

        /// <summary>
        /// Highest id handed out so far, seeded from the file each time it is opened.
        /// </summary>
        private int _count;
        
        /// <summary>
        /// True while WriteThread should keep looping; it also prevents a second thread from
        /// starting on a later state change.
        /// </summary>
        private bool _running;

        public bool IsRunning { get { return _running; } }
        /// <summary>
        /// Set once the missing-file message has been shown, so it is not repeated on every cycle.
        /// </summary>
        private bool _pathMissingAck;
    }
}

/*
 * Picks how to read a log by its extension, compared case-insensitively: .fvdb files go to
 * CfmDbLog, with a full read when query is null and a query read otherwise, which can also set
 * maxRecs. Any other extension gives an empty list, with maxRecs left at -1 and logHeader left
 * null.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Talrenix.Communications;
using System.Collections.Generic;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications.Logging;
using Talrenix.Utilities;
using System.Windows.Forms;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// Logging library for Cfm.
    /// </summary>
    public static class CfmLogger
    {
        /// <summary>
        /// The extension used for log files.
        /// </summary>
        public const string LogExtension = ".fvdb";

        /// <summary>
        /// The extension used for CPM export files.
        /// </summary>
        public const string LogExtCPM = ".csv";

        public static List<CfmLogEntry> Read(string path, bool readHeader, out LogHeader logHeader, out int maxRecs, string query = null, object sender = null, int numRecs = -1)
        {
            maxRecs = -1;
            logHeader = null;

            if (String.Compare(Path.GetExtension(path), LogExtension, true) == 0)
            {
                if (query == null)
                    return CfmDbLog.Read(path, readHeader, out logHeader, sender);
                else
                    return CfmDbLog.ReadQuery(path, readHeader, query, out maxRecs, out logHeader, sender, numRecs);
            }
            else
                return new List<CfmLogEntry>(0);
        }
    }
}

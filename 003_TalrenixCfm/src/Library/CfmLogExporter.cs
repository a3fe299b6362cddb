/*
 * Exports records from a log database to CSV on a background thread, either one result row per
 * record or a friendly-format dump of one record's settings. Start copies the channel number and
 * split flag into fields that the worker methods read, then runs one worker; Cancel clears the
 * shared running flag, which the row loop checks before each entry. ExportLogData reads records
 * page by page, resuming after the last record id it saw, and can roll output over to numbered
 * files through IncrementPath. A worker that runs to its end raises the base class's finished
 * event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Talrenix.Utilities;
using Talrenix.Cfm.Protocol;
using System.Text.RegularExpressions;
using Talrenix.Communications.Logging;
using System.Threading;
using System.Text;

namespace Talrenix.Cfm.Library
{
    public class CfmLogExporter : LogExporter
    {
        /// <summary>
        /// Row threshold for splitting the row export: with split on, a new file starts each time
        /// current + 1 is a multiple of this value.
        /// </summary>
        public const int MaxExcelRows = 5000;
        public const int MaxExcelColumns = 100;

        /// <summary>
        /// Log database path handed to CfmLogger.Read; unless its extension is .fvdb every read
        /// returns an empty list, so the row export leaves an empty CSV and still reports success.
        /// </summary>
        private string _originalLogFile;
        private int _channelNumber;
        private bool _split;

        public CfmLogExporter(string logFile, string path, List<CfmLogEntry> entries, LogHeader logHeader, Control c)
            : base(path, c)
        {
            _originalLogFile = logFile;
        }

        /// <summary>
        /// Only the settings export uses recordID. The channel and split values go into fields
        /// rather than lambda arguments, so a second call before a worker reads them would change
        /// what that worker uses.
        /// </summary>
        public void Start(bool logdata, bool split, int channelNumber, int recordID)
        {
            _channelNumber = channelNumber;
            _split = split;

            Thread thread;

            if (logdata)
            {
                thread = new Thread(new ThreadStart(() => ExportLogData()));
                thread.Name = "CfmLogExporter.ExportLogData";
            }
            else
            {
                thread = new Thread(new ThreadStart(() => ExportSettingsData(recordID)));
                thread.Name = "CfmLogExporter.ExportSettingsData";
            }

            // A background thread does not keep the process alive, so closing the application can
            // end an export partway, leaving a partial file.
            thread.Priority = ThreadPriority.BelowNormal;
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Refuses to run, because an export cannot proceed without the mode, split and channel
        /// arguments of the other overload.
        /// </summary>
        public override void Start()
        {
            throw new System.InvalidOperationException("Call the other Start method.");
        }

        /// <summary>
        /// Only the row export checks running inside its loop, and when it stops that way it closes
        /// the file and returns without raising the finished event.
        /// </summary>
        public override void Cancel()
        {
            running = false;
        }

        private void ExportLogData()
        {
            // Set here, on the worker thread, so a Cancel made before the thread starts is
            // overwritten and has no effect.
            running = true;

            bool init = true;
            int maxRecs;
            LogHeader logheader;

            // The first page is queried from record id 0. Later pages are queried from the id of
            // the last entry written, so paging moves forward until a read returns no entries.
            int recordId = 0;
            int num = 500;
            string qry = CfmDbLog.BuildQueryByID(recordId, num, _channelNumber, true, false);
            List<CfmLogEntry> entries = CfmLogger.Read(_originalLogFile, init, out logheader, out maxRecs, qry, num);
            init = false;

            // The first output file uses the base path as given; after a split, path holds the
            // latest numbered name.
            StreamWriter file = new StreamWriter(path);
            int count = entries.Count;
            bool first = true;
            bool writeHeader = true;
            current = 0;

            while (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (!running)
                    {
                        file.Close();
                        return;
                    }

                    // The file header (source file, export time, log header versions) is written
                    // once, into the first file only; split files start directly with the column
                    // header.
                    if (writeHeader)
                    {
                        writeHeader = false;

                        StringBuilder sb = new StringBuilder();

                        sb.Append("Exported from log file: ");
                        sb.Append(_originalLogFile);
                        sb.Append(" on ");
                        sb.Append(DateTime.Now.ToString("yyyy-MMM-dd hh:mm tt"));
                        sb.Append(Environment.NewLine);

                        if (logheader != null)
                        {
                            sb.Append("Log File Version: ");
                            sb.Append(logheader.LogFileVersion.ToString());
                            sb.Append(" - Software Version: ");
                            sb.Append(logheader.SoftwareVersion);
                            sb.Append(" - Firmware Version: ");
                            sb.Append(logheader.FirmwareVersion);
                            sb.Append(" - Protocol Version: ");
                            sb.Append(logheader.ProtocolVersion);
                            sb.Append(" - Product ID: ");
                            sb.Append(logheader.ProductID);
                        }

                        file.Write(sb.ToString());
                        file.WriteLine();
                        file.WriteLine();
                    }

                    CfmLogEntry entry = entries[i];

                    // The column header has 34 quoted fields, each followed by a comma, matching
                    // the 34 values written for every record below.
                    if (first)
                    {
                        first = false;

                        file.Write("\"Record ID\",");
                        file.Write("\"Channel Name\",");
                        file.Write("\"Date\",");
                        file.Write("\"Comment\",");
                        file.Write("\"Part Number\",");
                        file.Write("\"Error Class\",");
                        file.Write("\"Channel\",");
                        file.Write("\"Counter\",");
                        file.Write("\"Pass/Fail\",");
                        file.Write("\"CDA-L\",");
                        file.Write("\"CDA Actual\",");
                        file.Write("\"CPK\",");
                        file.Write("\"Error R1 %\",");
                        file.Write("\"Error R2 %\",");
                        file.Write("\"Error R3 %\",");
                        file.Write("\"Comp R1\",");
                        file.Write("\"Comp R2\",");
                        file.Write("\"Comp R3\",");
                        file.Write("\"VR1\",");
                        file.Write("\"VR2\",");
                        file.Write("\"VR3\",");
                        file.Write("\"Curve Mismatch\",");
                        file.Write("\"CM Error R1 %\",");
                        file.Write("\"CM Error R2 %\",");
                        file.Write("\"CM Error R3 %\",");
                        file.Write("\"R1 Upper Result\",");
                        file.Write("\"R1 Lower Result\",");
                        file.Write("\"R2 Upper Result\",");
                        file.Write("\"R2 Lower Result\",");
                        file.Write("\"R3 Upper Result\",");
                        file.Write("\"R3 Lower Result\",");
                        file.Write("\"Target Peak\",");
                        file.Write("\"Peak Force\",");
                        file.Write("\"Channel Gain\",");
                        file.WriteLine();
                    }

                    file.Write("\"" + entry.Id.ToString() + "\",");
                    file.Write("\"" + entry.ChannelName + "\",");
                    file.Write("\"" + entry.DateTime.ToString("yyyy-MMM-dd hh:mm:ss tt") + "\",");

                    string comment = String.IsNullOrEmpty(entry.Comment) ? "\"\"," : "\"" + entry.Comment + "\",";
                    file.Write(comment.Trim());

                    file.Write("\"" + entry.PartNumber + "\",");
                    file.Write("\"" + entry.ClassName + "\",");
                    // Every row dereferences RunCurve and ChannelSettings, so each read entry must
                    // carry both.
                    file.Write("\"" + entry.RunCurve.Channel.ToString() + "\",");
                    // Counter is the sum of the gross-fail, sigma-fail and pass counters, e.g. 2 +
                    // 1 + 47 gives "50".
                    file.Write("\"" + (entry.RunCurve.CtrFailGross + entry.RunCurve.CtrFailSigma + entry.RunCurve.CtrPass).ToString() + "\",");
                    file.Write(entry.RunCurve.TestResult == TestResultType.Pass ? "\"Pass\"," : "\"Fail\",");
                    // Stored tenths are shown with one decimal, e.g. a limit of 125 becomes
                    // "12.5"; the same scaling applies to the actual CDA, CPK and the three
                    // compensation factors.
                    file.Write("\"" + String.Format("{0:F1}", (entry.ChannelSettings.TolGcdaLimit / 10f)) + "\",");
                    file.Write("\"" + String.Format("{0:F1}", (entry.RunCurve.ActCda / 10f)) + "\",");
                    file.Write("\"" + String.Format("{0:F1}", (entry.RunCurve.CPK / 10f)) + "\",");
                    file.Write("\"" + entry.ChannelSettings.Cda_L_Weight_R1.ToString() + "\",");
                    file.Write("\"" + entry.ChannelSettings.Cda_L_Weight_R2.ToString() + "\",");
                    file.Write("\"" + entry.ChannelSettings.Cda_L_Weight_R3.ToString() + "\",");
                    file.Write("\"" + String.Format("{0:F1}", (entry.ChannelSettings.Cda_L_CompFact_R1 / 10f)) + "\",");
                    file.Write("\"" + String.Format("{0:F1}", (entry.ChannelSettings.Cda_L_CompFact_R2 / 10f)) + "\",");
                    file.Write("\"" + String.Format("{0:F1}", (entry.ChannelSettings.Cda_L_CompFact_R3 / 10f)) + "\",");
                    file.Write("\"" + entry.ChannelSettings.VRegion1.ToString() + "\",");
                    file.Write("\"" + entry.ChannelSettings.VRegion2.ToString() + "\",");
                    file.Write("\"" + entry.ChannelSettings.VRegion3.ToString() + "\",");
                    file.Write(entry.ChannelSettings.CMM_Enabled ? "\"Enabled\"," : "\"Disabled\",");
                    file.Write("\"" + entry.ChannelSettings.CMM_Weight_R1.ToString() + "\",");
                    file.Write("\"" + entry.ChannelSettings.CMM_Weight_R2.ToString() + "\",");
                    file.Write("\"" + entry.ChannelSettings.CMM_Weight_R3.ToString() + "\",");

                    file.Write("\"" + entry.RunCurve.RawErrorR1U.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.RawErrorR1L.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.RawErrorR2U.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.RawErrorR2L.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.RawErrorR3U.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.RawErrorR3L.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.TargPeakScaled.ToString() + "\",");
                    file.Write("\"" + entry.RunCurve.ActPeak.ToString() + "\",");
                    // Gain is written as the stored value plus one, so a stored 0 appears as "1".
                    file.Write("\"" + String.Format("{0}", (entry.RunCurve.ChannelGain + 1)) + "\",");

                    file.WriteLine();

                    current++;
                    ThrowEntryParsedEvent();

                    // Trace: after the 4999th row current becomes 4999 and 5000 % 5000 is 0, so a
                    // new file starts; the next split comes at current 9999.
                    if (_split && (((current + 1) % MaxExcelRows) == 0))
                    {
                        file.Close();
                        path = IncrementPath(path);
                        file = new StreamWriter(path);
                        // Without resetting first, the new file would have no column names.
                        first = true; // need to reset first so the header is populated to the new file
                    }

                    // Remembers the last id so the next query resumes after this page.
                    recordId = entry.Id;
                }

                qry = CfmDbLog.BuildQueryByID(recordId, num, _channelNumber, true, false);
                entries = CfmLogger.Read(_originalLogFile, init, out logheader, out maxRecs, qry, num);
                count = entries.Count;
            }

            file.Close();

            running = false;
            ThrowFinishedEvent(true);
        }

        /// <summary>
        /// Produces a two-part file: the export header, then name/value lines and the settings
        /// blocks of one record of the chosen channel.
        /// </summary>
        private void ExportSettingsData(int recordID = 1)
        {
            running = true;

            int maxRecs;
            LogHeader logHeader;
            // Asks for a single record matching recordID on the channel. The header is read on
            // this call so the version line can be filled in.
            string qry = CfmDbLog.BuildQueryByID(recordID, 1, _channelNumber, true, true);
            List<CfmLogEntry> entries = CfmLogger.Read(_originalLogFile, true, out logHeader, out maxRecs, qry, 1);

            StreamWriter file = new StreamWriter(path);

            StringBuilder sb = new StringBuilder();

            sb.Append("Exported from log file: ");
            sb.Append(_originalLogFile);
            sb.Append(" on ");
            sb.Append(DateTime.Now.ToString("yyyy-MMM-dd hh:mm tt"));
            sb.Append(Environment.NewLine);

            if (logHeader != null)
            {
                sb.Append("Log File Version: ");
                sb.Append(logHeader.LogFileVersion.ToString());
                sb.Append(" - Software Version: ");
                sb.Append(logHeader.SoftwareVersion);
                sb.Append(" - Firmware Version: ");
                sb.Append(logHeader.FirmwareVersion);
                sb.Append(" - Protocol Version: ");
                sb.Append(logHeader.ProtocolVersion);
                sb.Append(" - Product ID: ");
                sb.Append(logHeader.ProductID);
            }

            file.Write(sb.ToString());
            file.WriteLine();
            file.WriteLine();

            // Each WriteFriendlyFormat call reassigns ex, so success is decided by the value left
            // by the last call, the output-settings write.
            Exception ex = null;

            if (entries.Count > 0)
            {
                CfmLogEntry entryr = entries[0];

                file.WriteLine("Record ID, {0}", entryr.Id);
                file.WriteLine("Record Date, {0}", entryr.DateTime.ToString("yyyy-MMM-dd hh:mm:ss tt"));
                file.WriteLine("ChannelName, {0}", entryr.ChannelName);
                file.WriteLine("PartNumber, {0}", String.IsNullOrWhiteSpace(entryr.PartNumber) ? "No part number" : entryr.PartNumber);

                CfmFiles.WriteFriendlyFormat(file, entryr.DeviceSettings, out ex, 0, 0);
                CfmFiles.WriteFriendlyFormat(file, entryr.ChannelSettings, out ex, 0, 0);
                CfmFiles.WriteFriendlyFormat(file, entryr.InterfaceSettings, out ex, 0, 0);
                // DeviceSettings supplies how many inputs and outputs to write, so it must be
                // non-null for these two calls.
                CfmFiles.WriteFriendlyFormat(file, entryr.InputSettings, out ex, entryr.DeviceSettings.NumInputs, 0);
                CfmFiles.WriteFriendlyFormat(file, entryr.OutputSettings, out ex, 0, entryr.DeviceSettings.NumOutputs);
            }
            else
                file.WriteLine("No data records found for channel " + _channelNumber.ToString());

            file.Close();

            running = false;

            // throw finished event
            bool success = (ex == null);
            ThrowFinishedEvent(success);
        }

        /// <summary>
        /// Gives the next numbered file name: "out(3).csv" becomes "out(4).csv", and a name with no
        /// "(n)" before ".csv", such as "out.csv", becomes "out(1).csv".
        /// </summary>
        private static string IncrementPath(string path)
        {
            if (Regex.IsMatch(path, ".*\\([0-9]+\\)\\.csv"))
            {
                string[] split = Regex.Split(path, "\\([0-9]+\\)");
                string front = split[0];
                // Removes the prefix, the extension and the parentheses, leaving only the digits,
                // e.g. "3".
                string num = path.Replace(front, "").Replace(".csv", "").Replace("(", "").Replace(")", "");
                int number = int.Parse(num);
                return String.Format("{0}({1}).csv", front, (number + 1));
            }
            else
            {
                // Inserts "(1)" just before the extension, whatever that extension is.
                string ext = Path.GetExtension(path);
                return path.Substring(0, path.Length - ext.Length) + "(1)" + ext;
            }
        }
    }
}

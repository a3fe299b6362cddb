/*
 * Loads CPM log files into log entries, and separately cuts repeated curves out of a sample
 * stream. ProcessCPMLogfile picks a route by extension: archives are extracted through the Windows
 * Shell on an STA thread and report back through UnzipResult, .set logs are converted to CSV by
 * the native LogExport.dll, and CSV files are read directly. ReadCsvFile fills a DataTable and the
 * static CurveRun/CurveLearn maps keyed by record id. Parse must run after it, because it turns
 * those maps into binary curve responses and channel settings for each row. UpdateCommentClassID
 * rewrites a row held from the last read. CurveExtract finds threshold-crossing curves using its
 * static settings and derives trigger values from their average.
 */
using Talrenix.Communications.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// CfmFiles
    /// </summary>
    public static class CpmFiles
    {
        #region Constants
        /// <summary>
        /// Extensions that ProcessCPMLogfile compares the query against; that comparison is exact
        /// and case-sensitive, while ZipExtract lowercases before its own check.
        /// </summary>
        public const string CPMZipExt = ".zip";
        public const string CPMZippedExt = ".sez";
        public const string CPMSetExt = ".set";
        public const string CPMSavExt = ".sav";
        public const string CPMCsvExt = ".csv";


        /// <summary>
        /// Open-file dialog filters: the display text, a bar, then the semicolon-separated
        /// patterns.
        /// </summary>
        public const string LogCPMFileFilter = "CPM Log Files (*.zip,*.sez,*.set,*.csv)|*.zip;*.sez;*.set;*.csv";
        public const string LogCPMCsvFilter = "CPM Log Files (*.csv)|*.csv";

        /// <summary>
        /// Header-line prefix that ParseHeader looks for, and the ProductID it sets on every
        /// header.
        /// </summary>
        public const string CPM5000 = "CPM5000";

        /// <summary>
        /// Divisor applied to curve samples and peak values read from the CSV before they go into
        /// curve responses; a sample of 440 becomes 100.
        /// </summary>
        public const float ConvNwtToLbs = 4.4f;

        #endregion

        #region Private Fields

        /// <summary>
        /// Curve samples per record id, filled by ReadCsvFile and read by Parse and
        /// CurveResponseBuilder; Learn-mode rows go to CurveLearn and every other mode to CurveRun.
        /// Both maps are cleared at the start of each ReadCsvFile, so they hold only the last file
        /// read.
        /// </summary>
        private static readonly Dictionary<int, ushort[]> CurveRun = new Dictionary<int, ushort[]>();
        private static readonly Dictionary<int, ushort[]> CurveLearn = new Dictionary<int, ushort[]>();

        /// <summary>
        /// Whole text and non-empty lines of the last CSV read; UpdateCommentClassID edits and
        /// writes back these lines, so it depends on ReadCsvFile having run first.
        /// </summary>
        private static string _csvCpmLog;
        private static string[] _csvCpmRecords;
        /// <summary>
        /// Most recent learn curve and its alignment offset, carried from a Learn row to the run
        /// rows after it. Because they are static, they survive between files: a run row read
        /// before any Learn row in a new file is paired with the previous file's learn curve.
        /// </summary>
        private static Protocol.ICurveResponse _lastLearnCurve = null;
        private static short _lastLearnAlignIdx = 0;

        #endregion

        #region CPM Column Headers

        /// <summary>
        /// Fixed field positions in a CSV data row, used as both DataTable and split-field indexes;
        /// members after MachID count on from 1, so Curve is 44. The header names are not consulted
        /// for positions, so the file's column layout must follow this order.
        /// </summary>
        enum CpmColHdrs : int
        {
            RecID = 0,
            MachID = 1,
            DateStamp,
            Comment,
            PartNo,
            ErrorClass,
            Channel,
            TotalPass,
            TotalFail,
            PassFail,
            CDAL,
            CDA,
            ER1,
            ER2,
            ER3,
            CR1L,
            CR2L,
            CR3L,
            VR1,
            VR2,
            VR3,
            VR4,
            VR_0,
            VRLoc1,
            VRLoc2,
            VRLoc3,
            VRLoc4,
            VR_100,
            CMMEnable,
            CME1,
            CME2,
            CME3,
            SigmaEnabled,
            SigmaLim,
            R1Hi,
            R1Lo,
            R2Hi,
            R2Lo,
            R3Hi,
            R3Lo,
            Peak,
            PeakTarg,
            Mode,
            Alignment,
            Curve,
        };
        #endregion


        #region Private Delegate Methods

        /// <summary>
        /// Signature of the function looked up in LogExport.dll: log path, CSV output path and a
        /// version text, all passed as UTF-16 strings with the stdcall convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void CpmLogExport([MarshalAs(UnmanagedType.LPWStr)] string logFile, [MarshalAs(UnmanagedType.LPWStr)] string csvFile, [MarshalAs(UnmanagedType.LPWStr)] string softVer);

        #endregion

        /// <summary>
        /// Raised by ZipExtract with whether any archive item was copied and the expected .set path
        /// inside the extraction folder.
        /// </summary>
        public delegate void UnzipResultEvent(bool success, string outputFolder);
        public static event UnzipResultEvent UnzipResult;

        #region Class Properties

        /// <summary>
        /// Gets or sets the CSV log path.
        /// </summary>
        /// <value>
        /// The CSV log path.
        /// </value>
        public static string CSVLogPath { get; set; }

        #endregion

        #region Class Methods
        /// <summary>
        /// Unzips the specified zip file.
        /// </summary>
        /// <param name="zipFile">The zip file.</param>
        public static void Unzip(string zipFile)
        {
            // Boxed into an object array because the parameterized thread start takes a single
            // object argument.
            var zipArgs = new object[] { zipFile };

            // Shell COM objects are used from a single-threaded apartment. An STA caller extracts
            // directly; otherwise a new STA thread does the work and Join blocks until it ends, so
            // UnzipResult has fired before Unzip returns.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                ZipExtract(zipArgs);
            }
            else
            {
                var zipThread = new Thread(ZipExtract);
                zipThread.SetApartmentState(ApartmentState.STA);
                zipThread.Start(zipArgs);
                zipThread.Join();
            }
        }

        /// <summary>
        /// Zips the extract.
        /// </summary>
        /// <param name="args">The args.</param>
        public static void ZipExtract(object args)
        {
            int counter = 0;
            string outputFile = null;

            try
            {
                // Unzip passes a one-element object array holding the archive path.
                var zipFile = (string)((object[])args)[0];
                if (!File.Exists(zipFile))
                {
                    // Returns without raising UnzipResult, so a caller relying on that event gets
                    // no result and keeps its defaults.
                    CfmMessages.FileNotFound(zipFile);
                    return;
                }

                string fileName;
                var ext = Path.GetExtension(zipFile);

                // Any other extension, such as .sez, is renamed to .zip before the Shell opens it;
                // the check ignores case.
                if (ext.ToLower() != CPMZipExt)
                {
                    fileName = new FileInfo(zipFile).Rename(zipFile, CPMZipExt);
                }
                else
                {
                    fileName = zipFile;
                }
                
                // The folder is named after the original file: "logs\run7.sez" extracts into
                // "logs\run7", and outputFile becomes "logs\run7\run7.set".
                var folder = Path.GetFileNameWithoutExtension(zipFile);
                var destFile = Path.Combine(Path.GetDirectoryName(zipFile), folder);
                Directory.CreateDirectory(destFile);

                // If either namespace comes back null, nothing is copied and the result reports
                // failure.
                var zipNamespace = GetShell32NameSpace(fileName);
                var destNamespace = GetShell32NameSpace(destFile);

                outputFile = Path.Combine(destFile, folder + CPMSetExt);

                // Extract the .set and .sav files
                if (zipNamespace != null && destNamespace != null)
                {
                    // counter counts copied items; any count above zero is reported as success,
                    // whether or not the .set file is among them.
                    foreach (var item in zipNamespace.Items())
                    {
                        destNamespace.CopyHere(item, 0x14);
                        counter++;
                    }
                }
            }
            catch (Exception ex)
            {
                // counter is reset so the event reports failure; outputFile keeps whatever was set
                // before the exception, possibly null.
                CfmMessages.ExceptionError(ex, "ZipExtract");
                counter = 0;
            }

            // Raised on every path past the file-existence check, including after an exception.
            if (UnzipResult != null) UnzipResult(counter > 0, outputFile);
        }

        /// <summary>
        /// Gets the shell32 namespace.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <returns></returns>
        private static Shell32.Folder GetShell32NameSpace(object folder)
        {
            // Mono has no COM activation; there the Shell32 stand-in's Shell takes the shell's place.
            var shellAppType = Type.GetType("Mono.Runtime") != null ? typeof(Shell32.Shell) : Type.GetTypeFromProgID("Shell.Application");
            // The shell object is created from the chosen type, then NameSpace is called on it by
            // reflection and the result is cast to Shell32.Folder; the caller checks for null.
            var shell = Activator.CreateInstance(shellAppType);

            return (Shell32.Folder)shellAppType.InvokeMember("NameSpace",
                System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[] { folder });
        }

        /// <summary>
        /// Exports the cpm log file to CPM Tools to generate the CSV file.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        /// <param name="csvLogFile">The CSV log file.</param>
        /// <returns></returns>
        public static bool ExportCpmToCsvFile(string logFile, out string csvLogFile)
        {
            csvLogFile = null;
            bool isExported = false;
            IntPtr exportDll = default(IntPtr);

            try
            {
                // LoadLibrary returns zero when the DLL cannot be loaded, and then false is
                // returned with no message shown.
                exportDll = NativeMethods.LoadLibrary("LogExport.dll");
                if (exportDll != IntPtr.Zero)
                {
                    var cpmExport = NativeMethods.GetProcAddress(exportDll, "ExportLogFileCurveDataAndPoints");
                    if (cpmExport != IntPtr.Zero)
                    {
                        // The CSV goes beside the log under the same name: "run7.set" gives
                        // "run7.csv".
                        csvLogFile = Path.ChangeExtension(logFile, "csv");

                        ((CpmLogExport)Marshal.GetDelegateForFunctionPointer(
                           cpmExport, typeof(CpmLogExport)))
                           (logFile, csvLogFile, "");

                        // True means only that the native call returned; the CSV file's existence
                        // is not checked.
                        isExported = true;
                    }
                }
            }
            catch (Exception ex)
            {
                CfmMessages.ExceptionError(ex, "ExportCpmToCsvFile");
            }
            finally
            {
                // Once loaded, the library is freed on every path, including after an exception.
                if (exportDll != IntPtr.Zero)
                {
                    NativeMethods.FreeLibrary(exportDll);
                }
            }

            return isExported;
        }

        /// <summary>
        /// Processes the CPM logfile.
        /// </summary>
        /// <param name="path">The log file.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="query">The query.</param>
        /// <param name="numRecs">The number recs.</param>
        /// <param name="maxRecs">The maximum recs.</param>
        /// <param name="logHeader">The log header.</param>
        /// <returns></returns>
        public static List<CfmLogEntry> ProcessCPMLogfile(string path, object sender, string query, int numRecs,
            out int maxRecs, out LogHeader logHeader)
        {
            // query is the file extension with its dot; the four supported values decide which
            // path sets logFile or csvLogFile.
            maxRecs = 0;
            logHeader = null;
            string logFile = null;

            string csvLogFile = null;
            var successful = false;

            var entries = new List<CfmLogEntry>();

            // Unzip runs synchronously, so this handler has set successful and logFile by the time
            // Unzip returns. A missing archive never raises the event, which leaves successful
            // false.
            if ((query == CPMZippedExt) || (query == CPMZipExt))
            {
                UnzipResult += (success, outputFile) =>
                {
                    successful = success;
                    logFile = outputFile;
                };

                Unzip(path);
            }
            else if (query == CPMSetExt)
            {
                successful = true;
                logFile = path;
            }
            else if (query == CPMCsvExt)
            {
                // A CSV needs no export: logFile stays null, so the block below is skipped and the
                // file goes straight to Read.
                successful = true;
                csvLogFile = path;
            }

            if (successful)
            {
                // logFile is set only for archives and .set logs.
                if (!string.IsNullOrWhiteSpace(logFile))
                {
                    if (File.Exists(logFile))
                    {
                        if (query != CPMCsvExt)
                        {
                            successful = ExportCpmToCsvFile(logFile, out csvLogFile);
                        }
                        else
                        {
                            successful = true;
                        }
                    }
                    else
                    {
                        // When the expected .set name is absent, the first .set in the same folder
                        // is exported instead. With none found, successful stays true and
                        // csvLogFile stays null; ReadCsvFile then catches the null path, and an
                        // empty list results.
                        var setFiles = Directory.GetFiles(Path.GetDirectoryName(logFile), "*" + CpmFiles.CPMSetExt);
                        if ((setFiles.Length > 0) && (setFiles[0].Length > 0))
                        {
                            successful = ExportCpmToCsvFile(setFiles[0], out csvLogFile);
                        }
                    }
                }

                if (successful)
                {
                    // Kept in a static property so the path of the last loaded CSV remains
                    // available after this call.
                    CSVLogPath = csvLogFile;
                    entries = CpmFiles.Read(csvLogFile, true, out logHeader, out maxRecs, query, sender, numRecs);
                }
            }
            else
            {
                // Any query other than the four extensions, or a failed unzip, ends here with an
                // empty list.
                CfmMessages.InvalidFile();
            }

            return entries;
        }

        /// <summary>
        /// Reads the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="v">if set to <c>true</c> [v].</param>
        /// <param name="logHeader">The log header.</param>
        /// <returns></returns>
        internal static List<CfmLogEntry> Read(string path, bool v, out LogHeader logHeader, out int maxRecs, string query,
            object sender, int numRecs)
        {
            // ReadCsvFile also refills the curve maps that Parse needs, so the two calls must stay
            // in this order. maxRecs is always reported as 0, and the result is null if Parse
            // failed.
            LogHeader header = null;
            maxRecs = 0;

            var dt = new DataTable();

            dt = ReadCsvFile(path, out header);
            logHeader = header;

            var entries = Parse(dt);

            return entries;
        }

        /// <summary>
        /// Parses the header.
        /// </summary>
        /// <param name="headerRows">The header rows.</param>
        /// <param name="logHeader">The log header.</param>
        private static void ParseHeader(string[] headerRows, out LogHeader logHeader)
        {
            // Lines are matched by prefix, ignoring case, and scanning stops at the RecID line, so
            // data rows are never taken as header. Fields are split with empty ones dropped, so
            // "Date of,A,,B" gives DateStamp "A, B".
            logHeader = new LogHeader();

            for (int i = 0; i < headerRows.Length; i++)
            {
                if (headerRows[i].ToUpper().StartsWith("DATE OF"))
                {
                    var cols = headerRows[i].TrimEnd('\r', '\n').Split(new char[] { ',' }, 
                        StringSplitOptions.RemoveEmptyEntries);

                    if (cols.Length > 2)
                    {
                        logHeader.DateStamp = string.Format("{0}, {1}", cols[1], cols[2]);
                    }
                }
                else if (headerRows[i].ToUpper().StartsWith(CPM5000))
                {
                    var cols = headerRows[i].TrimEnd('\r', '\n').Split(new char[] { ',' },
                        StringSplitOptions.RemoveEmptyEntries);

                    if (cols.Length > 1)
                    {
                        logHeader.CPM5000Version = cols[1];
                    }
                }
                else if (headerRows[i].ToUpper().StartsWith("LOG EXPORT"))
                {
                    var cols = headerRows[i].TrimEnd('\r', '\n').Split(new char[] { ',' },
                        StringSplitOptions.RemoveEmptyEntries);

                    if (cols.Length > 1)
                    {
                        logHeader.LogExportVersion = cols[1];
                    }
                }
                else if (headerRows[i].ToUpper().StartsWith("RECID"))
                {
                    break;
                }
            }


            // ProductID is set whether or not any header line matched.
            logHeader.ProductID = CPM5000;
        }

        /// <summary>
        /// Reads the CSV file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="logHeader">The log header.</param>
        /// <returns></returns>
        public static DataTable ReadCsvFile(string path, out LogHeader logHeader)
        {
            // logHeader stays null if the file cannot be opened, since ParseHeader is never
            // reached.
            logHeader = null;

            var dt = new DataTable();

            // Cleared before reading, so the maps hold only this file's curves even when the read
            // fails.
            CurveRun.Clear();
            CurveLearn.Clear();

            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    _csvCpmLog = sr.ReadToEnd().ToString();
                    // Splitting on '\n' alone leaves a trailing '\r' on CRLF lines, which is
                    // trimmed later. Blank lines are dropped here, so UpdateCommentClassID never
                    // writes them back.
                    _csvCpmRecords = _csvCpmLog.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    var recs = _csvCpmRecords.Count<string>();
                    ParseHeader(_csvCpmRecords, out logHeader);

                    int firstRec = 0;
                    int colCount = 0;

                    for (int i = 0; i < recs; i++)
                    {
                        if (_csvCpmRecords[i].ToUpper().StartsWith("RECID"))
                        {
                            // colCount is the number of non-empty header names minus one, so the
                            // last named column gets no table column, and fields from index
                            // colCount onward are curve samples. With 45 names, colCount is 44:
                            // columns RecID to Alignment, with samples from the Curve position on.
                            colCount = _csvCpmRecords[i].Split(new string[] { "," },
                                StringSplitOptions.RemoveEmptyEntries).Length - 1;
                            firstRec = i;
                            break;
                        }
                    }

                    //start at first record
                    for (int i = firstRec; i < recs; i++)
                    {
                        _csvCpmRecords[i] = _csvCpmRecords[i].TrimEnd('\r', '\n');
                        // Empty fields are kept here, so a blank comment or part number keeps its
                        // column and the fixed CpmColHdrs indexes still point at the right data.
                        string[] result = _csvCpmRecords[i].Split(new string[] { "," },
                            StringSplitOptions.None);

                        int totCols = result.Length;

                        // Lines without a comma are skipped.
                        if (totCols > 1)
                        {
                            if (i == firstRec)
                            {
                                // The header row names the DataTable columns; a repeated name
                                // makes Columns.Add throw.
                                for (int j = 0; j < colCount; j++)
                                        dt.Columns.Add(result[j]);
                            }
                            else
                            {
                                var dr = dt.NewRow();
                                for (int j = 0; j < colCount; j++)
                                {
                                    // A short row leaves its remaining columns empty, but totCols
                                    // - colCount below is then negative, and the array creation
                                    // throws, ending the read in the catch with the rows added so
                                    // far.
                                    if (j < totCols)
                                    {
                                        dr[j] = result[j];
                                    }
                                }

                                dt.Rows.Add(dr);

                                // Each field after the fixed columns is one sample: a 300-field
                                // row with colCount 44 gives 256 samples. A field that is not a
                                // ushort stays 0; the others are divided by ConvNwtToLbs,
                                // truncated, then passed through SwapEndian, so 1000 becomes 227
                                // before the swap.
                                var curveSamples = new ushort[totCols - colCount];
                                for (int j = 0; j < curveSamples.Length; j++)
                                {
                                    ushort val;
                                    if ((colCount + j < totCols) && ushort.TryParse(result[colCount + j], out val))
                                    {
                                        curveSamples[j] = (ushort)
                                            Protocol.BinaryResponse.SwapEndian((ushort)(val / ConvNwtToLbs));
                                    }
                                }

                                // RecID must parse as an integer, and the Mode text must name a
                                // Protocol.Mode member or be its number, or the read ends in the
                                // catch.
                                var recID = int.Parse(dr[0].ToString());
                                var mode = (Protocol.Mode)Enum.Parse(typeof(Protocol.Mode),
                                    dr[(int) CpmColHdrs.Mode].ToString());

                                // Only the first row with a given id keeps its samples. The
                                // duplicate check looks only at CurveRun, so a second Learn row
                                // with a repeated id makes CurveLearn.Add throw. Either way, the
                                // row itself is already in the table.
                                if (!CurveRun.ContainsKey(recID))
                                {
                                    if (mode != Protocol.Mode.Learn)
                                    {
                                        CurveRun.Add(recID, curveSamples);
                                    }
                                    else
                                    {
                                        CurveLearn.Add(recID, curveSamples);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The table built so far is returned, so callers get a partial result instead of
                // an exception.
                CfmMessages.CustomMessageBox(ex.Message, "ReadCsvFile", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return dt;
        }

        /// <summary>
        /// Parses the specified dt.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        private static List<CfmLogEntry> Parse(DataTable dt)
        {
            // Rows are handled in table order, and order matters: a Learn row only updates the
            // remembered learn curve and produces no entry, and each later run row is paired with
            // it. Any exception, such as a non-numeric field, discards all entries and returns
            // null.
            var entries = new List<CfmLogEntry>();

            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    var entry = new CfmLogEntry();
                    
                    entry.Id = int.Parse(dr[(int)CpmColHdrs.RecID].ToString());

                    // CurveLearn holds only Learn-mode rows, so this branch is taken for those
                    // rows.
                    if (CurveLearn.ContainsKey(entry.Id) && CurveLearn[entry.Id] != null)
                    {
                        //Get the CurveLearn curve
                        _lastLearnCurve = CurveResponseBuilder(dr, entry.Id, false);

                        // Remembered so that run curves after it can be shifted relative to this
                        // learn curve.
                        _lastLearnAlignIdx = _lastLearnCurve.AlignOffset;
                    }
                    else
                    {
                        DateTime tmDte;
                        // Dates are parsed with en-US rules, and an unreadable date leaves the
                        // entry's default DateTime; the float.Parse calls elsewhere use the
                        // current culture.
                        if (DateTime.TryParse(dr[(int)CpmColHdrs.DateStamp].ToString(), new CultureInfo("en-US"),
                            DateTimeStyles.None, out tmDte))
                        {
                            entry.DateTime = tmDte;
                        }

                        entry.Comment = dr[(int)CpmColHdrs.Comment].ToString();
                        entry.PartNumber = dr[(int)CpmColHdrs.PartNo].ToString();
                        int classID;
                        // A non-numeric error class leaves ClassID unchanged.
                        if (int.TryParse(dr[(int)CpmColHdrs.ErrorClass].ToString(), out classID))
                        {
                            entry.ClassID = classID;
                        }
                        
                        var chanSetting = new Protocol.ChannelSettings();
                        chanSetting.SetDefault();

                        chanSetting.Mode = (Protocol.Mode) Enum.Parse(typeof (Protocol.Mode),
                            dr[(int) CpmColHdrs.Mode].ToString());

                        // The run curve's alignment is its Alignment field minus the last learn
                        // offset, negated: Alignment 120 with a learn offset of 100 gives 20,
                        // which is passed as -20. The field must parse as a short.
                        if (CurveRun.ContainsKey(entry.Id) && CurveRun[entry.Id] != null)
                        {
                            //Adjust the alignment offset
                            var alignIdx = (short)
                                (short.Parse(dr[(int)CpmColHdrs.Alignment].ToString()) - _lastLearnAlignIdx);

                            // Invert to get accurate shift
                            entry.RunCurve = CurveResponseBuilder(dr, entry.Id, true, (short)(alignIdx * -1));
                        }

                        // Every non-Learn entry gets the remembered learn curve, which may be
                        // null. When no run samples are stored, the learn curve is shown as the
                        // run curve; with neither, the row produces no entry.
                        entry.LearnCurve = _lastLearnCurve;

                        // have LR cda, but not runcurve
                        if ((entry.RunCurve == null) && (entry.LearnCurve != null))
                        {
                            entry.RunCurve = _lastLearnCurve;
                        }

                        // dont have LR cda or Run Cda
                        else if ((entry.RunCurve == null) && (entry.LearnCurve == null))
                        {
                            continue;
                        }


                        // Each of these fields must parse as a ushort; an empty or out-of-range
                        // field throws, and Parse returns null.
                        chanSetting.Cda_L_CompFact_R1 =
                            ushort.Parse(dr[(int) CpmColHdrs.CR1L].ToString());

                        chanSetting.Cda_L_CompFact_R2 =
                            ushort.Parse(dr[(int) CpmColHdrs.CR2L].ToString());

                        chanSetting.Cda_L_CompFact_R3 =
                            ushort.Parse(dr[(int) CpmColHdrs.CR3L].ToString());

                        chanSetting.Cda_L_Weight_R1 =
                            ushort.Parse(dr[(int) CpmColHdrs.ER1].ToString());

                        chanSetting.Cda_L_Weight_R2 =
                            ushort.Parse(dr[(int) CpmColHdrs.ER2].ToString());

                        chanSetting.Cda_L_Weight_R3 =
                            ushort.Parse(dr[(int) CpmColHdrs.ER3].ToString());



                        // A flag is true only for the exact text "1".
                        chanSetting.CMM_Enabled = (dr[(int) CpmColHdrs.CMMEnable].ToString().Equals("1")) ? true : false;

                        chanSetting.CMM_Weight_R1 = ushort.Parse(dr[(int)CpmColHdrs.CME1].ToString());
                        chanSetting.CMM_Weight_R2 = ushort.Parse(dr[(int)CpmColHdrs.CME2].ToString());
                        chanSetting.CMM_Weight_R3 = ushort.Parse(dr[(int)CpmColHdrs.CME3].ToString());

                        chanSetting.SigmaAnaEnabled = 
                            (dr[(int) CpmColHdrs.SigmaEnabled].ToString().Equals("1")) ? true : false;

                        // Stored in tenths: "12.5" becomes 125.
                        chanSetting.TolGcdaLimit = 
                            (uint) (float.Parse(dr[(int) CpmColHdrs.CDAL].ToString())*10);

                        chanSetting.TolSSigmaLimit = 
                            ushort.Parse(dr[(int) CpmColHdrs.SigmaLim].ToString());


                        chanSetting.VRegion1 = (ushort) 
                            ushort.Parse(dr[(int)CpmColHdrs.VR1].ToString());

                        chanSetting.VRegion2 = (ushort) 
                            ushort.Parse(dr[(int)CpmColHdrs.VR2].ToString());

                        chanSetting.VRegion3 = (ushort) 
                            ushort.Parse(dr[(int)CpmColHdrs.VR3].ToString());

                        chanSetting.VRegion4 = (ushort) 
                            ushort.Parse(dr[(int)CpmColHdrs.VR4].ToString());


                        // The row's channel number goes into the message header, so the parsed
                        // settings carry that channel.
                        ushort channelNum = ushort.Parse(dr[(int)CpmColHdrs.Channel].ToString());
                        var hdr = new Protocol.MessageHeader("PF", '0', '1', channelNum);

                        // The settings are written out as text after STX and the header, then
                        // parsed back by ChannelSettingsResponse; the entry keeps the parsed
                        // result, not chanSetting itself.
                        string rawChanSettings = '\x02' + hdr.Header + chanSetting.ToString();

                        entry.ChannelSettings = new Protocol.ChannelSettingsResponse(rawChanSettings).Settings;

                        // The log names no device: it stands as one with a single hardware channel
                        // (character 22 of the record), the channel its curves are built for.
                        entry.DeviceSettings = new Protocol.DeviceSettings(null, new string('0', 22) + "10");


                        // Only non-Learn rows with at least one curve reach this point.
                        entries.Add(entry);
                    }
                }
            }
            catch (Exception ex)
            {
                CfmMessages.CustomMessageBox(ex.Message, "Parse(DataTable dt)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Callers of Read and ProcessCPMLogfile must handle a null list after a parse
                // failure.
                entries.Clear();
                entries = null;
            }

            return entries;
        }


        /// <summary>
        /// Curves the response builder.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <param name="recID">The record identifier.</param>
        /// <param name="isRunCurve">if set to <c>true</c> [is run curve].</param>
        /// <param name="alignIdx">Index of the align.</param>
        /// <returns></returns>
        private static Protocol.ICurveResponse CurveResponseBuilder(DataRow dr, int recID, bool isRunCurve, short alignIdx = 0)
        {
            // Builds a binary curve message from the row and the stored samples, then hands it to
            // BinaryCurveResponse. Fields are appended in a fixed order, so adding, removing or
            // reordering any Append shifts every later field. The id must be present in the chosen
            // map, or the lookup throws.
            var samples = (isRunCurve) ? CurveRun[recID] : CurveLearn[recID];

            var bb = new Utilities.ByteBuilder();

            // The message-type byte is 0x34 for run curves and 0x35 for learn curves; the rest of
            // the six-byte prefix is the same for both.
            byte msgType = (isRunCurve) ? (byte)0x34 : (byte)0x35;

            bb.Append(new byte[] { 0x02, 0x43, 0x46, 0x30, msgType, 0x31 });
            // Zero bytes fill fields the CSV has no value for, keeping later fields at their
            // offsets.
            bb.Append(new byte[2]); // Def Points
            bb.Append((byte)0x00);

            // Peak and PeakTarg are divided by ConvNwtToLbs and rounded by Convert.ToUInt16, which
            // throws for results outside 0 to 65535. CDA and the region limits are instead
            // multiplied by 10 and truncated by a cast, so "2.5" becomes 25.
            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian(Convert.ToUInt16(float.Parse(dr[(int)CpmColHdrs.Peak].ToString()) / ConvNwtToLbs))));

            // PeakTarg fills two consecutive fields.
            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian(Convert.ToUInt16(float.Parse(dr[(int)CpmColHdrs.PeakTarg].ToString()) / ConvNwtToLbs))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian(Convert.ToUInt16(float.Parse(dr[(int)CpmColHdrs.PeakTarg].ToString()) / ConvNwtToLbs))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.CDA].ToString()) * 10))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian(ushort.Parse(dr[(int)CpmColHdrs.PassFail].ToString()))));

            bb.Append(new byte[2]); // storedSensorDataIdx

            // The pass and fail totals are written as 32-bit values, with zero-filled index fields
            // around them.
            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian(uint.Parse(dr[(int)CpmColHdrs.TotalPass].ToString()))));

            bb.Append(new byte[4]); // sensorDataScanIdx

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian(uint.Parse(dr[(int)CpmColHdrs.TotalFail].ToString()))));

            bb.Append(new byte[1]); // clkFactorReg

            ushort vr;

            // The four VR locations, then VR_0 and VR_100, are copied as parsed ushorts without
            // scaling.
            vr = ushort.Parse(dr[(int)CpmColHdrs.VRLoc1].ToString());
            bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(vr)));

            vr = ushort.Parse(dr[(int)CpmColHdrs.VRLoc2].ToString());
            bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(vr)));

            vr = ushort.Parse(dr[(int)CpmColHdrs.VRLoc3].ToString());
            bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(vr)));

            vr = ushort.Parse(dr[(int)CpmColHdrs.VRLoc4].ToString());
            bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(vr)));

            vr = ushort.Parse(dr[(int)CpmColHdrs.VR_0].ToString());
            bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(vr)));

            vr = ushort.Parse(dr[(int)CpmColHdrs.VR_100].ToString());
            bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(vr)));

            // align index
            if (isRunCurve)
                bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(alignIdx)));
            else
                bb.Append(BitConverter.GetBytes(Protocol.BinaryResponse.SwapEndian(ushort.Parse(dr[(int)CpmColHdrs.Alignment].ToString()))));


            // Zero bytes keep the overrun field's place.
            bb.Append(new byte[2]); // over run - not saved

            // Region high and low limits in tenths, in R1, R2, R3 order.
            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.R1Hi].ToString()) * 10))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.R1Lo].ToString()) * 10))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.R2Hi].ToString()) * 10))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.R2Lo].ToString()) * 10))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.R3Hi].ToString()) * 10))));

            bb.Append(BitConverter.GetBytes(
                Protocol.BinaryResponse.SwapEndian((ushort)(float.Parse(dr[(int)CpmColHdrs.R3Lo].ToString()) * 10))));

            // The sample count is written straight from BitConverter as a 16-bit value, without
            // the SwapEndian call applied to the fields above. Three zero fields of 1, 2 and 2
            // bytes follow it.
            bb.Append(BitConverter.GetBytes(Convert.ToInt16(samples.Length)));
            bb.Append(new byte[1]);
            bb.Append(new byte[2]);
            bb.Append(new byte[2]);

            // samples
            var sampleData = new byte[samples.Length*2];
            // BlockCopy copies the ushort array's bytes as they sit in memory, two per sample, so
            // each sample keeps the byte order ReadCsvFile gave it.
            Buffer.BlockCopy(samples, 0, sampleData, 0, samples.Length*2);
            bb.Append(sampleData);


            return new Protocol.BinaryCurveResponse(bb.ToBytes(0, bb.Length));
        }

        /// <summary>
        /// Updates the comment class identifier.
        /// </summary>
        /// <param name="logPath">The log path.</param>
        /// <param name="entry">The entry.</param>
        public static void UpdateCommentClassID(string logPath, CfmLogEntry entry)
        {
            // Edits the line held from the last ReadCsvFile, not the file at logPath, then
            // overwrites logPath with every held line, so logPath should be the file that was
            // read. If nothing has been read yet, the null record array throws, and only the
            // message box results.
            if ((!string.IsNullOrWhiteSpace(logPath)) && (File.Exists(logPath)))
            {
                try
                {
                    var recs = _csvCpmRecords.Count<string>();

                    bool dataOn = false;

                    for (int i = 0; i < recs; i++)
                    {
                        // Lines after the first RecID line are data. Each is matched by its first
                        // field, which must be an integer, or the loop throws before anything is
                        // written.
                        if (_csvCpmRecords[i].ToUpper().StartsWith("RECID"))
                        {
                            dataOn = true;
                        }
                        else if (dataOn)
                        {
                            string newString = null;

                            var cols = _csvCpmRecords[i].Split(new string[] { "," },
                                StringSplitOptions.None);

                            if (int.Parse(cols[0]) == entry.Id)
                            {
                                // The split keeps empty fields, so rejoining with commas keeps
                                // every column. A comment containing a comma adds a column to the line.
                                cols[(int) CpmColHdrs.Comment] = entry.Comment;
                                // Only the first matching row is changed; if no row matches, the
                                // file is still rewritten from the held lines.
                                cols[(int) CpmColHdrs.ErrorClass] = entry.ClassID.ToString();

                                newString = string.Join(",", cols);
                                _csvCpmRecords[i] = newString;
                                break;
                            }

                        }
                    }

                    // Every held line, header included, is written with its CR and LF trimmed and
                    // WriteLine's own line ending added.
                    using (var sw = new StreamWriter(logPath, false))
                    {
                        foreach (string row in _csvCpmRecords)
                        {
                            sw.WriteLine(row.TrimEnd('\r', '\n'));
                        }

                        sw.Flush();
                        sw.Close();
                    }
   
                }
                catch (Exception ex)
                {
                    CfmMessages.CustomMessageBox(ex.Message, "UpdateCommentClassID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }
        #endregion
    }


    /// <summary>
    /// Splits a sample stream into separate curves and derives trigger settings from them; its four
    /// settings are static and shared by every caller.
    /// </summary>
    public static class CurveExtract
    {
        /// <summary>
        /// Percent of the highest sample that a curve must rise above to start and fall below to
        /// end; 20 with a peak of 1000 gives 200.
        /// </summary>
        private static int _threspercent = 20;
        /// <summary>
        /// Gets or sets the threshold.
        /// </summary>
        /// <value>
        /// The threshold.
        /// </value>
        public static int Threshold { get { return _threspercent; } set { _threspercent = value; } }

        /// <summary>
        /// Samples kept before a detected start, clipped at index 0.
        /// </summary>
        private static int _startwrap = 10;
        /// <summary>
        /// Gets or sets the start wrap.
        /// </summary>
        /// <value>
        /// The start wrap.
        /// </value>
        public static int StartWrap { get { return _startwrap; } set { _startwrap = value; } }

        /// <summary>
        /// Samples kept after a detected end, clipped at the last index.
        /// </summary>
        private static int _endwrap = 10;
        /// <summary>
        /// Gets or sets the end wrap.
        /// </summary>
        /// <value>
        /// The end wrap.
        /// </value>
        public static int EndWrap { get { return _endwrap; } set { _endwrap = value; } }

        /// <summary>
        /// A span must cover at least this many index steps (stop minus start) to become a curve.
        /// </summary>
        private static int _minsamples = 100;
        /// <summary>
        /// Gets or sets the minimum samples.
        /// </summary>
        /// <value>
        /// The minimum samples.
        /// </value>
        public static int MinimumSamples { get { return _minsamples; } set { _minsamples = value; } }

        /// <summary>
        /// Finds the curves.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns></returns>
        public static List<IList<int>> FindCurves(IList<ushort> points)
        {
            // Only the low 14 bits of each point count as height. The threshold comes from the
            // highest masked point in the whole list, so it is computed before the empty-list
            // check; an empty list returns no curves.
            var output = new List<IList<int>>();

            int startidx = -1, stopidx = -1, maxheight = 0; ;
            int thres, lasttop;
            foreach (ushort point in points)
            {
                int top = point & 0x3FFF;
                if (top > maxheight)
                    maxheight = top;
            }
            thres = maxheight * _threspercent / 100;
            if (points.Count == 0)
                return output;

            lasttop = points[0];
            for (int i = 0; i < points.Count; i++)
            {
                int top = points[i] & 0x3FFF;
                // A curve starts at a rising sample above the threshold and ends at a falling one
                // below it. With a peak of 1000 the threshold is 200: a rise through 200 at index
                // 50 starts the curve at 40, and a fall through it at 200 stops it at 210, giving
                // 171 points.
                if (startidx == -1)
                {
                    if (top > thres && top > lasttop)
                    {
                        startidx = i - _startwrap;
                        if (startidx < 0)
                            startidx = 0;
                    }
                }
                else
                {
                    if (thres > top && lasttop > top)
                    {
                        stopidx = i + _endwrap;
                        if (stopidx >= points.Count)
                            stopidx = points.Count - 1;
                    }

                    // For a span shorter than MinimumSamples, no curve is emitted and start and
                    // stop stay set; a later falling sample below the threshold moves the stop
                    // further out, and the check repeats. The continue also skips the lasttop
                    // update.
                    if (stopidx != -1)
                    {
                        if (stopidx - startidx < _minsamples)
                            continue;
                        int length = stopidx - startidx + 1;
                        var newline = new int[length];
                        for (int j = 0; j < newline.Length; j++)
                            newline[j] = points[startidx + j] & 0x3FFF;

                        output.Add(newline);

                        startidx = -1;
                        stopidx = -1;
                    }
                }

                lasttop = top;
            }
            //remove curves below half the maximum height
            output.RemoveAll(curve =>
            {
                int maximum = int.MinValue;
                foreach (int point in curve)
                    if (point > maximum)
                        maximum = point;

                // Integer halving: with a peak of 1001, a curve whose highest point is 499 is
                // dropped, and one at 500 is kept.
                return maximum < maxheight / 2;
            });

            return output;
        }

        /// <summary>
        /// Automatics the calculate.
        /// </summary>
        /// <param name="samples">The samples.</param>
        /// <param name="info">The information.</param>
        /// <param name="avg">The average.</param>
        /// <param name="triggerlevel">The triggerlevel.</param>
        /// <param name="pretrigger">The pretrigger.</param>
        /// <param name="duration">The duration.</param>
        public static void AutoCalculate(IList<ushort> samples, Protocol.RealtimeInfoResponse info, out List<int> avg, out int triggerlevel, out int pretrigger, out int duration)
        {
            // avg is the average of the curves FindCurves finds, and it is computed even when info
            // is null; the other outputs then stay 0.
            triggerlevel = 0;
            pretrigger = 0;
            duration = 0;

            Imaging.Calculate.Average(FindCurves(samples), out avg);

            if (info == null)
                return;

            // The trigger point is the first averaged sample above half the average's maximum; if
            // no sample exceeds it, the index and value stay 0.
            int average = Imaging.Calculate.Max(avg) / 2;

            int firstidx = 0;
            int initalvalue = 0;
            for (int i = 0; i < avg.Count; i++)
            {
                if (avg[i] > average)
                {
                    firstidx = i;
                    initalvalue = avg[i];
                    break;
                }
            }

            // For 300 averaged samples whose first value above half the maximum is 410 at index
            // 60, startPart is 100, pretrigger comes from 160 samples and duration from 100 + 240
            // = 340 samples, both converted to milliseconds with the sampling period.
            int endPart = avg.Count - firstidx;
            int startPart = avg.Count / 3;
            pretrigger = (int) Controller.RealtimeController.SampleToMilliseconds(startPart + firstidx, info.SamplingPeriod);

            duration = (int)Controller.RealtimeController.SampleToMilliseconds(startPart + endPart, info.SamplingPeriod);

            // The trigger level is that first value as a whole percent of ADC_FSV, truncated: 410
            // of 2000 gives 20.
            triggerlevel = (int)(100.0 * initalvalue / info.ADC_FSV);
        }
    }
}

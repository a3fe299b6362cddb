namespace Talrenix.Communications.Logging
{
    /// <summary>
    /// The header of a log file: where and when it was written. Filled from the device when a log
    /// starts and from the file when a log is read.
    /// </summary>
    public class LogHeader
    {
        public string DateStamp { get; set; }

        public string ProductID { get; set; }

        public string PartNumber { get; set; }

        public string SoftwareVersion { get; set; }

        public string FirmwareVersion { get; set; }

        public string ProtocolVersion { get; set; }

        /// <summary>
        /// The format version of the log file.
        /// </summary>
        public float LogFileVersion { get; set; }

        /// <summary>
        /// The CPM5000 version named in an imported CPM log.
        /// </summary>
        public string CPM5000Version { get; set; }

        /// <summary>
        /// The version of the CPM log export named in an imported CPM log.
        /// </summary>
        public string LogExportVersion { get; set; }
    }
}

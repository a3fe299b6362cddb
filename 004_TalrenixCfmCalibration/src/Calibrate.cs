/*
 * Keeps calibration metadata and per-channel peak pairs in memory, derives a straight-line mapping
 * from device peaks to CFM peaks for one channel, and writes or reads the metadata as XML. The
 * constructor creates the metadata object and makes sure the calibration folder exists.
 * GetCalibrationValues reads the in-memory list through GetChannelData. Save and Load share one
 * serializer that is built on first use. GetAllXmlFiles lists the saved files in that folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace Talrenix.Cfm.Calibration
{
    public class Calibrate
    {
        /// <summary>
        /// Serializer
        /// </summary>
        private XmlSerializer _xsl = null;
    
        /// <summary>
        /// Data dir path
        /// </summary>
        public string DirPath { get; set; }

        /// <summary>
        /// Serializer
        /// </summary>
        private XmlSerializer Serializer
        {
            get
            {
                if (_xsl == null)
                {
                    // The serializer is built from the runtime type of CalibrationInfo on first
                    // use and then cached. CalibrationInfo must be non-null at that point, and
                    // replacing it later with a derived type does not rebuild the serializer.
                    _xsl = new XmlSerializer(CalibrationInfo.GetType());
                }
                return _xsl;
            }
        }

        /// <summary>
        /// Last calib information
        /// </summary>
        public Information CalibrationInfo { get; set; }

        /// <summary>
        /// Calibrate constructor
        /// </summary>
        public Calibrate()
        {
            CalibrationInfo = new Information();
            // The folder sits under CfmRegistry.DirPath and is created up front, so later file
            // listings and saves have a directory to use.
            DirPath = Path.Combine(CfmRegistry.DirPath, "calibration");
            if(!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }
        }

        /// <summary>
        /// Get calibration values - slope and intercept
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="slope"></param>
        /// <param name="intercept"></param>
        /// <returns></returns>
        public bool GetCalibrationValues(int channelNumber, out double slope, out double intercept)
        {
            // Both outputs are zeroed first, so a false return leaves slope and intercept at 0.
            slope = 0;
            intercept = 0;
            var calList = GetChannelData(channelNumber);
            try
            {
                int count = calList.Count;
                if (count > 0)
                {
                    // The middle index rounds up for odd counts. For example, 4 points give mid 2,
                    // 3 points give 2, and 5 points give 3.
                    var mid = count/2;
                    if (count % 2 > 0)
                        mid ++;
                    // Slope uses only the first and last points of the channel list. For example,
                    // DevPeak 10 to 30 over CfmPeak 5 to 15 gives 20/10 = 2.
                    double devDiff = calList[count - 1].DevPeak - calList[0].DevPeak;
                    double cfmDiff = calList[count - 1].CfmPeak - calList[0].CfmPeak;
                    // A single point, or equal first and last CfmPeak values, gives a zero
                    // denominator, so the method returns false instead of dividing.
                    if (cfmDiff == 0)
                    {
                        return false;
                    }
                    slope = devDiff / cfmDiff;
                    // The intercept makes the line pass through the middle point. With slope 2,
                    // DevPeak 22 and CfmPeak 10 give 22 - 20 = 2.
                    intercept = calList[mid].DevPeak - calList[mid].CfmPeak * slope;
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception is rethrown unchanged, so callers see the original error.
                throw;
            }
            return false;
        }
        /// <summary>
        /// Get data count
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <returns></returns>
        public int GetDataCount(int channelNumber)
        {
            // Null entries are skipped, and the filter matches GetChannelData, so this count
            // equals that list's Count.
            return
                (from calData in CalibrationInfo.CalibrationDataList
                    where calData != null && calData.Channel == channelNumber
                    select calData).Count();
        }

        /// <summary>
        /// Get all acceptable channel Data
        /// </summary>
        /// <returns></returns>
        public List<Information.CalibrationData> GetChannelData(int channelNumber)
        {
            // Returns a new list in the stored order. GetCalibrationValues depends on that order
            // for its first, last and middle points.
            return
                (from calData in CalibrationInfo.CalibrationDataList
                    where calData != null && calData.Channel == channelNumber
                    select calData).ToList();
        }

        /// <summary>
        /// Save calib info
        /// </summary>
        /// <param name="dataPath"></param>
        /// <returns></returns>
        public bool Save(string dataPath)
        {
            var result = false;
            var xw = new XmlWriterSettings
            {
                NewLineHandling = System.Xml.NewLineHandling.Entitize,
                Indent = true
            };
            // Any write or serialization failure throws out of this method, so true is returned
            // only after a full write and flush.
            using (XmlWriter xfw = XmlTextWriter.Create(dataPath, xw))
            {
                Serializer.Serialize(xfw, CalibrationInfo);
                xfw.Flush();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Load the data file 
        /// </summary>
        /// <param name="calObj"></param>
        /// <returns></returns>
        public bool Load(string dataPath, out object calObj)
        {
            calObj = null;
            bool result = false;
            // A null or empty path, or a file that does not exist, returns false with calObj left
            // null.
            if (!string.IsNullOrEmpty(dataPath) && File.Exists(dataPath))
            {
                using (var xfr = new FileStream(dataPath, FileMode.Open))
                {
                    // DTD processing is prohibited and no resolver is set, so the reader neither
                    // processes DTDs nor resolves external resources.
                    var xrs = new XmlReaderSettings
                    {
                        DtdProcessing = DtdProcessing.Prohibit,
                        XmlResolver = null
                    };
                    using (var xr = XmlReader.Create(xfr, xrs))
                    {
                        // The result is returned as object and not assigned to CalibrationInfo, so
                        // the caller must cast and store it.
                        calObj = Serializer.Deserialize(xr);
                    }
                    xfr.Close();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Get all xml files
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public bool GetAllXmlFiles(ref string[] files)
        {
            return GetAllXmlFiles(DirPath, ref files);
        }
        /// <summary>
        /// Get all xml files
        /// </summary>
        /// <param name="path"></param>
        /// <param name="files"></param>
        /// <returns></returns>
        public bool GetAllXmlFiles(string path, ref string[] files)
        {
            try
            {
                // Any exception, such as a missing directory, makes this return false with files
                // unchanged.
                files = Directory.GetFiles(path, "*.xml");
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        [XmlRoot]
        public class Information
        {
            /// <summary>
            /// Because the channel list is ignored by the serializer, peak data is never saved or
            /// loaded, and after a Load only the metadata fields are restored.
            /// </summary>
            [XmlIgnore]
            public List<CalibrationData> CalibrationDataList { get; set; }
            public string CfmSerialNo { get; set; }
            public float CalibrationLimit { get; set; }
            public string CompanyName { get; set; }
            public string CompanyAddress { get; set; }
            public string SensorPartNo1 { get; set; }
            public string SensSerialNo1 { get; set; }
            public string SensorPartNo2 { get; set; }
            public string SensSerialNo2 { get; set; }
            public string DevMake { get; set; }
            public string DevModel { get; set; }
            public string DevSerialNo { get; set; }
            public string DevDateCode { get; set; }
            public DateTime LastCalibDate1 { get; set; }
            public DateTime LastCalibDate2 { get; set; }
            public bool IsCalibComplete1 { get; set; }
            public bool IsCalibComplete2 { get; set; }

            public Information()
            {
                IsCalibComplete1 = false;
                IsCalibComplete2 = false;
                // Eight default entries are seeded. They all have Channel 0 and zero peaks, so
                // GetCalibrationValues(0) finds CfmPeak difference 0 and returns false until real
                // data replaces them.
                CalibrationDataList = new List<CalibrationData>(8);
                for (int i = 0; i < 8; i++)
                    CalibrationDataList.Add(new CalibrationData());
            }
            /// <summary>
            /// Each entry pairs a channel number with a CFM peak and a device peak. All three are
            /// excluded from XML.
            /// </summary>
            public class CalibrationData
            {
                [XmlIgnore]
                public int Channel { get; set; }
                [XmlIgnore]
                public float CfmPeak { get; set; }
                [XmlIgnore]
                public float DevPeak { get; set; }
            }
        }
    }

}

/*
 * Saves validation settings to an XML file and reads them back. A Validation object holds the
 * working paths and one Information record. Its constructor gives that record default values and
 * makes sure a "validation" folder exists under CfmRegistry.DirPath. Save writes the record to a
 * chosen path or to CurrentSavePath. Load reads a file into a new object but does not replace
 * ApplicationInfo. Both share one XmlSerializer, built on first use from the runtime type of
 * ApplicationInfo.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// 
    /// Loads/Saves - validation document file
    /// 
    /// </summary>

    public class Validation
    {
        public string CurrentSavePath { get; set; }
        public string PDFReportPath { get; set; }
        public string DirPath { get; set; }
        public string DirLogPath { get; set; }

        /// <summary>
        /// Gives PDFReportPath with its extension swapped for ".fvdb", so "run1.pdf" becomes
        /// "run1.fvdb"; a path with no extension just gets ".fvdb" added. Returns null when
        /// PDFReportPath is empty or whitespace.
        /// </summary>
        public string GetNewLogPath()
        {
            string path = null;
            if (!string.IsNullOrWhiteSpace(PDFReportPath) )
            {
                path = Path.ChangeExtension(PDFReportPath, ".fvdb");
            }
            return path;
        }

        public string DefaultFile = "Appinfo.xml";
        private XmlSerializer _xsl;

        /// <summary>
        /// The serializer is built once from ApplicationInfo's runtime type and then kept.
        /// ApplicationInfo must therefore be non-null on the first Save or Load, or GetType throws.
        /// The constructor makes sure of this.
        /// </summary>
        private XmlSerializer Serializer
        {
            get
            {
                if (_xsl == null)
                {
                    _xsl = new XmlSerializer(ApplicationInfo.GetType());
                }
                return _xsl;
            }
        }

        public Talrenix.Cfm.TerminalValidation.Validation.Information ApplicationInfo { get; set; }

        public Validation()
        {
            ApplicationInfo = new Information();
            // CreateDirectory also creates any missing parent folders.
            DirPath = Path.Combine(CfmRegistry.DirPath, "validation");
            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }
        }
        /// <summary>
        /// Returns false only when neither dataPath nor CurrentSavePath is set. Any write or
        /// serialization error is thrown, not turned into false, so true means the whole file was
        /// written. An existing file is overwritten.
        /// </summary>
        public bool Save(string dataPath = null)
        {
            bool retval = false;
            if (string.IsNullOrWhiteSpace(dataPath))
            {
                dataPath = CurrentSavePath;
            }
            if (string.IsNullOrWhiteSpace(dataPath))
            {
                return false;
            }
            
            XmlWriterSettings settings = new XmlWriterSettings();
            // Newlines inside text values are written as character entities, so multi-line strings
            // come back unchanged when the file is read.
            settings.NewLineHandling = System.Xml.NewLineHandling.Entitize;
            settings.Indent = true;
            using (XmlWriter sw_writer = XmlWriter.Create(dataPath, settings))
            {
                Serializer.Serialize(sw_writer, ApplicationInfo);
                sw_writer.Flush();
                retval = true;
            }

            return retval;
        }
        /// <summary>
        /// Returns false and a null valObj when the path is empty or the file is missing. On
        /// success valObj must be cast to Information by the caller. Parse errors are thrown by
        /// Deserialize.
        /// </summary>
        public bool Load(string dataPath, out object valObj)
        {
            valObj = null;
            bool retval = false;
            if (!string.IsNullOrEmpty(dataPath) && File.Exists(dataPath))
            {

                using (FileStream fs = new FileStream(dataPath, FileMode.Open))
                {
                    valObj = Serializer.Deserialize(fs);
                    fs.Close();
                    retval = true;
                }
            }
            return retval;
        }


        [XmlRoot]
        public class Information : ICloneable
        {
            #region variables

            public const float MissingWiresLimit = 100.0F;
            public const float InsulationCrimpLimit = 100.0F;

            /// <summary>
            /// Not written to the file, so these arrays are null after Load until they are filled
            /// again.
            /// </summary>
            [XmlIgnore]
            public float[] MissingStrandsCDAData { get; set; }
            [XmlIgnore]
            public float[] HiInsulationCDAData { get; set; }

            public float PeakTolerance { get; set; }
            public float PeakDistMax { get; set; }
            public float HeadroomTolMin { get; set; }
            public float CdaCPKMin { get; set; }

            public int CountsGood { get; set; }
            public int CountsEmpty { get; set; }
            public int CountsMissing { get; set; }
            public int CountsInsul { get; set; }

            public bool PeakCDA { get; set; }

            public bool OptimizeER1 { get; set; }
            public bool OptimizeER2 { get; set; }
            public bool OptimizeER3 { get; set; }
            public bool OptimizeR1L { get; set; }
            public bool OptimizeR2L { get; set; }
            public bool OptimizeR3L { get; set; }
            public bool OptimizeCDAL { get; set; }

            public DateTime DateOfValidation { get; set; }
            public string CompanyName { get; set; }
            public string PlantLocation { get; set; }
            public string PerformedBy { get; set; }
            public string Cable_Manufufacturer { get; set; }
            public string Cable_ManuPartNo { get; set; }
            public string Cable_CustPartNo { get; set; }
            public string Cable_BatchCode { get; set; }
            public string Cable_Type { get; set; }
            public string Cable_CrossSec { get; set; }
            public string Mach_Manufacturer { get; set; }
            public string Mach_ModelType { get; set; }
            public string Mach_ID { get; set; }
            public string Mach_Applicator_ID { get; set; }
            public string CFM_Manufacturer { get; set; }
            public string CFM_Type { get; set; }
            public string CFM_FirmwareVer { get; set; }
            public string CFM_SoftwareVer { get; set; }
            public string CFM_CPM5000Ver { get; set; }
            public string CFM_LogExportVer { get; set; }
            public string CFM_ValidationVer { get; set; }
            /// <summary>
            /// These initial values are set again by ResetToDefaults, which the constructor calls.
            /// </summary>
            public AlignmentSlope Alignment { get; set; } = AlignmentSlope.RisingEdge;
            public ushort AlignmentValue { get; set; } = 20;
            public bool IsCPM5000 { get; set; }



            /// <summary>
            /// Not saved. The second format has no spaces or colons, so it can be used in file
            /// names.
            /// </summary>
            [XmlIgnore]
            public String DateFormat = "dd-MMM-yy h:mm tt";
            [XmlIgnore]
            public String DateFormat2 = "dd-MMM-yy_h-mm_tt";

            #endregion

            #region public methods
            /// <summary>
            /// A shallow copy: the clone shares the same CDA data arrays as this object.
            /// </summary>
            public object Clone()
            {
                return this.MemberwiseClone();
            }

            /// <summary>
            /// Passes at or above the minimum; with the default of 1.33, a value of 1.33 passes and
            /// 1.32 fails.
            /// </summary>
            public bool IsCdaCPKPass(float value)
            {
                return value >= CdaCPKMin;
            }
            /// <summary>
            /// Passes only when the value is above zero and no more than PeakDistMax; with the
            /// default of 1.0, 0 fails, 1.0 passes and 1.01 fails.
            /// </summary>
            public bool IsDistributionPass(float value)
            {
                return value <= PeakDistMax && value > 0;
            }

            public bool IsHeadroomPass(float value)
            {
                return value >= HeadroomTolMin;
            }
            /// <summary>
            /// Every sample must be strictly above cdaLim. With cdaLim 20, {25, 20} fails because
            /// of the 20. An empty array passes and a null array throws.
            /// </summary>
            public bool IsCDAPass(ushort cdaLim, float[] cdaData)
            {
                foreach (float d in cdaData)
                {
                    if (d <= cdaLim) return false;
                }

                return true;
            }
            /// <summary>
            /// Only counts, thresholds, PeakCDA and alignment are reset. Optimize flags, text
            /// fields, the date and IsCPM5000 keep their values.
            /// </summary>
            public void ResetToDefaults()
            {
                CountsGood = 300;
                CountsEmpty = 5;
                CountsMissing = 10;
                CountsInsul = 10;
                PeakCDA = false;
                CdaCPKMin = 1.33F;
                HeadroomTolMin = 35;
                PeakDistMax = 1.0F;
                PeakTolerance = 5;
                Alignment = AlignmentSlope.RisingEdge;
                AlignmentValue = 20;
            }
            #endregion


            /// <summary>
            /// XmlSerializer calls this constructor before applying values from the file, so any
            /// element missing from the file keeps these defaults.
            /// </summary>
            public Information()
            {
                ResetToDefaults();
            }
        }

    }



}

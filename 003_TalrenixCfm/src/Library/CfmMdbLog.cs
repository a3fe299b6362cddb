/*
 * Reads a Jet (.mdb) History table through OLE DB and wraps a logged record as a curve that can be
 * turned into a binary frame. Read opens the database at the given path, walks the History rows,
 * then hands its list to CfmDbLog.FillAdcValue. MdbDataRow is a plain field holder. MdbCurve wraps
 * one row, decodes its run or learn hex curve into samples, and exposes the row's fields as
 * properties, most of them ushort reinterpretations of shorts. ToBytes then walks those properties
 * by reflection to build a fixed header, the per-property values and the sample block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Data.OleDb;
using System.Data.Common;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
    public static class CfmMdbLog
    {
        #region IO

        /// <summary>
        /// Opens an OLE DB connection with the Jet 4.0 provider, using the path directly as the
        /// Data Source, and runs SELECT * FROM History. The connection, command and reader are
        /// disposed by their using blocks even if a read throws.
        /// </summary>
        public static List<CfmLogEntry> Read(string path)
        {
            List<CfmLogEntry> records = new List<CfmLogEntry>();

            using (OleDbConnection cnn =
                new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source=" + path))
            {
                cnn.Open();

                using (DbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM History";

                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MdbDataRow row = new MdbDataRow();
                        }
                    }
                }
            }
            
            // Runs after the connection has been closed, so FillAdcValue works only on the
            // in-memory list.
            CfmDbLog.FillAdcValue(records);
            return records;
        }

        #endregion
    }

    /// <summary>
    /// Public fields with no logic. MdbCurve keeps a reference to one instance, so MdbCurve's
    /// setters change this object directly.
    /// </summary>
    public class MdbDataRow
    {
        public int ID;
        public int Sample;
        public string TimeStamp;
        public DateTime DateStamp;
        public short ActPeakEng;
        public short ActAreaNorm;
        public short ActAFactNorm;
        public short TargPeakEng;
        public short TargPeakRaw;
        public short LimPKGrsLower;
        public short LimPKGrsUpper;
        public short LimPKSigLower;
        public short LimPKSigUpper;
        public short LimARGrsLower;
        public short LimARGrsUpper;
        public short LimARSigLower;
        public short LimARSigUpper;
        public short LimAFGrsLower;
        public short LimAFGrsUpper;
        public short LimAFSigLower;
        public short LimAFSigUpper;
        public int PassStatus;
        public int CtrPass;
        public int CtrFailGrs;
        public int CtrFailSig;
        public short LimLocVR1; // Low VR  CO Location
        public short LimLocVR2; // High VR  CO Location
        public short LimLocVR3_HR1; // Low HR  CO Location
        public short LimLocVR4_HR2; // High HR  CO Location
        public short AlignHeight;
        public short AlignOffset;
        public short TimeBase;
        public short SensorRangeEng;
        public short AdcFullScaleRaw;
        public int AreaLimitLower;
        public int AreaLimitUpper;
        public string Comment;
        public int ClassID;
        public byte AnaMethHorRgn;
        public byte AnaMethVerRgn;
        public short EnvBandHorRegUpr;
        public short EnvBandHorRegLwr;
        public short EnvBandVerRegUpr;
        public short EnvBandVerRegLwr;
        public byte GrsAnaEnabledMask;
        public byte SigAnaEnabledMask;
        public int FLD_TargHrNorm;
        public int FLD_TargVrNorm;
        public int FLD_ActA1CdaLwr;
        public int FLD_ActAreaCdaLwr;
        public int FLD_ActAFactCdaLwr;
        public int FLD_CPK;
        /// <summary>
        /// Hex text holding four hex digits per sample, decoded by the MdbCurve constructor; the
        /// isrun flag picks which of the two is used.
        /// </summary>
        public string CurveRunRaw;
        public string CurveLearnRaw;        
    }

    public class MdbCurve
    {
        /// <summary>
        /// Defaults to 4095 and is read by no other member shown; ToBytes skips it because it is an
        /// int.
        /// </summary>
        int _fullscaleadc = 4095;
        public int FullScaleAdc
        {
            get { return _fullscaleadc; }
            set { _fullscaleadc = value; }
        }

        /// <summary>
        /// The row is held by reference and shared with the caller. _data holds the decoded
        /// samples, and _isDataNew is a read-once flag (see IsDataNew).
        /// </summary>
        MdbDataRow _r;
        ushort[] _data;
        bool _isrun;
        byte _channel;
        bool _isDataNew;

        /// <summary>
        /// Picks CurveRunRaw when isrun is true, else CurveLearnRaw, and parses it in 4-character
        /// chunks as hexadecimal UInt16 values; for example "0FFF0010" yields {4095, 16}. An empty
        /// string gives an empty array. A length not divisible by 4 makes Substring throw, a null
        /// string throws on Length, and a non-hex chunk makes Parse throw FormatException.
        /// </summary>
        public MdbCurve(MdbDataRow row, byte channel, bool isrun)
        {
            _isrun = isrun;
            _channel = channel;
            _r = row;

            List<ushort> arrt = new List<ushort>();
            string curve = isrun ? row.CurveRunRaw : row.CurveLearnRaw;

            for (int p = 0; p < curve.Length; p += 4)
            {
                arrt.Add(UInt16.Parse(curve.Substring(p, 4),
                    System.Globalization.NumberStyles.HexNumber));
            }

            _data = arrt.ToArray();
        }

        public byte Channel { get { return _channel; } }
        /// <summary>
        /// Most getters reinterpret the row's signed short as ushort, so a stored -1 reads as
        /// 65535, and a setter value of 65535 is stored back as -1. Setters write straight into the
        /// shared row.
        /// </summary>
        public ushort ActPeak { get { return (ushort)_r.ActPeakEng; } set { _r.ActPeakEng = (short)value; } }
        public ushort ActArea { get { return (ushort)_r.ActAreaNorm; } }
        public ushort ActAFact { get { return (ushort)_r.ActAFactNorm; } }
        /// <summary>
        /// PassStatus is cut to its low 16 bits before the enum cast.
        /// </summary>
        public Talrenix.Cfm.Protocol.TestResult TestResult { get { return (Talrenix.Cfm.Protocol.TestResult)(ushort)_r.PassStatus; } }
        public uint CtrPass { get { return (uint)_r.CtrPass; } }
        public uint CtrFailSigma { get { return (uint)_r.CtrFailSig; } }
        public uint CtrFailGross { get { return (uint)_r.CtrFailGrs; } }
        /// <summary>
        /// FSTime, CtrFailHiInsul and ChannelGain are always zero but still take space in the
        /// ToBytes output: 2, 4 and 2 bytes.
        /// </summary>
        public ushort FSTime { get { return 0; } }
        public ushort TargPeakRaw { get { return (ushort)_r.TargPeakRaw; } }
        public ushort TargPeakConv { get { return (ushort)_r.TargPeakEng; } set { _r.TargPeakEng = (short)value; } }
        public ushort TolGPeakCoL { get { return (ushort)_r.LimPKGrsLower; } set { _r.LimPKGrsLower = (short)value; } }
        public ushort TolGPeakCoU { get { return (ushort)_r.LimPKGrsUpper; } set { _r.LimPKGrsUpper = (short)value; } }
        public ushort TolGAreaCoL { get { return (ushort)_r.LimARGrsLower; } set { _r.LimARGrsLower = (short)value; } }
        public ushort TolGAreaCoU { get { return (ushort)_r.LimARGrsUpper; } set { _r.LimARGrsUpper = (short)value; } }
        public ushort TolGAFactCoL { get { return (ushort)_r.LimAFGrsLower; } set { _r.LimAFGrsLower = (short)value; } }
        public ushort TolGAFactCoU { get { return (ushort)_r.LimAFGrsUpper; } set { _r.LimAFGrsUpper = (short)value; } }
        public ushort TolSPeakCoL { get { return (ushort)_r.LimPKSigLower; } }
        public ushort TolSPeakCoU { get { return (ushort)_r.LimPKSigUpper; } }
        public ushort TolSAreaCoL { get { return (ushort)_r.LimARSigLower; } }
        public ushort TolSAreaCoU { get { return (ushort)_r.LimARSigUpper; } }
        public ushort TolSAFactCoL { get { return (ushort)_r.LimAFSigLower; } }
        public ushort TolSAFactCoU { get { return (ushort)_r.LimAFSigUpper; } }
        public ushort VrLoc1_COLoc1 { get { return (ushort)_r.LimLocVR1; } }
        public ushort VrLoc2_COLoc2 { get { return (ushort)_r.LimLocVR2; } }
        public ushort HrLoc1_COLoc3 { get { return (ushort)_r.LimLocVR3_HR1; } }
        public ushort HrLoc2_COLoc4 { get { return (ushort)_r.LimLocVR4_HR2; } }
        public short AlignOffset { get { return _r.AlignOffset; } }
        public ushort AlignHeight { get { return (ushort)_r.AlignHeight; } }
        public ushort TargHrNorm { get { return (ushort)_r.FLD_TargHrNorm; } }
        public ushort TargVrNorm { get { return (ushort)_r.FLD_TargVrNorm; } }
        public ushort ActA1CDALwr { get { return (ushort)_r.FLD_ActA1CdaLwr; } }
        public ushort ActAreaCDALwr { get { return (ushort)_r.FLD_ActAreaCdaLwr; } }
        public ushort ActAFactCDALwr { get { return (ushort)_r.FLD_ActAFactCdaLwr; } }
        public ushort CPK { get { return (ushort)_r.FLD_CPK; } }
        /// <summary>
        /// Reads the same field as VrLoc1_COLoc1 but converts it through float first.
        /// </summary>
        public ushort VR_0 { get { return (ushort)(float)_r.LimLocVR1; } }
        public ushort VR_100 { get { return (ushort)(float)_r.LimLocVR2; } }
        public uint CtrFailHiInsul { get { return 0; } }
        public ushort ChannelGain { get { return 0; } }
        public ushort[] Data { get { return _data; } }
        /// <summary>
        /// Read-and-clear: the getter returns the flag and resets it to false, so a second read
        /// returns false until the setter runs again. ToBytes skips bool properties without calling
        /// GetValue, so serializing does not clear it.
        /// </summary>
        public bool IsDataNew
        {
            get
            {
                var value = _isDataNew;
                _isDataNew = false;
                return value;
            }
            set { _isDataNew = value; }
        }

        public string Comment { get { return _r.Comment; } set { _r.Comment = value; } }
        public int ClassID { get { return _r.ClassID; } set { _r.ClassID = value; } }
        /// <summary>
        /// '4' for a run curve and '5' for a learn curve; ToBytes skips char properties.
        /// </summary>
        public char MsgIndex { get { return _isrun ? '4' : '5'; } }
        /// <summary>
        /// These getters always throw. ToBytes never reads them, because its string/char branch
        /// does not call GetValue.
        /// </summary>
        public char STX { get { throw new Exception("The method or operation is not implemented."); } }
        public char Checksum { get { throw new Exception("The method or operation is not implemented."); } }
        public string MessageData { get { throw new Exception("The method or operation is not implemented."); } }

        /// <summary>
        /// Builds the frame as a six-byte header followed by each public instance property, in the
        /// order ReflectionCache returns them, encoded according to its type.
        /// </summary>
        public byte[] ToBytes()
        {
            List<byte> list = new List<byte>();
            list.Add(0x01);
            list.Add((byte)0xFF);
            list.Add((byte)0xFF);
            list.Add(Convert.ToByte('C'));
            list.Add(Convert.ToByte('F'));
            list.Add((byte)0xFF);

            foreach (var field in ReflectionCache.GetPublicInstanceProperties(this.GetType()))
            {
                if (field.PropertyType == typeof(byte))
                {
                    byte val = (byte)field.GetValue(this, null);
                    list.Add(val);
                }
                else if (field.PropertyType == typeof(uint))
                {
                    uint val = (uint)field.GetValue(this, null);
                    // uint, ushort, short and TestResult values pass through
                    // BinaryResponse.SwapEndian before BitConverter.GetBytes and take 4, 2, 2 and
                    // 2 bytes.
                    val = Protocol.BinaryResponse.SwapEndian(val);
                    list.AddRange(BitConverter.GetBytes(val));
                }
                else if (field.PropertyType == typeof(ushort))
                {
                    ushort val = (ushort)field.GetValue(this, null);
                    val = Protocol.BinaryResponse.SwapEndian(val);
                    list.AddRange(BitConverter.GetBytes(val));
                }
                else if (field.PropertyType == typeof(short))
                {
                    short val = (short)field.GetValue(this, null);
                    val = Protocol.BinaryResponse.SwapEndian(val);
                    list.AddRange(BitConverter.GetBytes(val));
                }
                else if (field.PropertyType == typeof(ushort[]))
                {
                    // Places the sample block at offset 95: zero bytes are added until the frame
                    // holds 95 bytes, so 60 bytes so far get 35 zeros. If the frame is already
                    // longer, nothing is added and the samples follow directly, 2 bytes each.
                    while (list.Count < 95)
                        list.Add(0x00);

                    foreach (ushort val in field.GetValue(this, null) as ushort[])
                    {
                        var val2 = Protocol.BinaryResponse.SwapEndian(val);
                        list.AddRange(BitConverter.GetBytes(val2));
                    }
                }
                else if (field.PropertyType == typeof(Protocol.TestResult))
                {
                    // The boxed enum is unboxed straight to ushort, which works only while
                    // TestResult's underlying type is ushort; any other underlying type throws
                    // InvalidCastException here.
                    var val = (ushort)field.GetValue(this, null);
                    var val2 = Protocol.BinaryResponse.SwapEndian(val);
                    list.AddRange(BitConverter.GetBytes(val2));
                }
                else if (field.PropertyType == typeof(string) ||
                        field.PropertyType == typeof(char) ||
                        field.PropertyType == typeof(int) ||
                        field.PropertyType == typeof(bool))
                {
                }
                else
                {
                    // Any other property type stops serialization, so adding a public property of
                    // a new type to MdbCurve makes ToBytes throw until a branch handles it.
                    throw new InvalidOperationException();
                }
            }

            return list.ToArray();
        }
    }
}

/*
 * Wraps a binary curve reply in a byte buffer and reads its fields at fixed offsets. Counters,
 * peaks, calibration points, error bands and sampling parameters sit at offsets 0 to 62, and the
 * curve samples follow as two-byte values. The constructor pads short replies to 69 bytes, then
 * decodes the samples once into the array that Data returns. Every other property decodes from the
 * buffer on each read. WriteXmlElements serialises every fixed field through those properties, and
 * the protected Set helpers write back into the same buffer.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
    public class BinaryCurveResponse : BinaryResponse, ICurveResponse
    {
        /// <summary>
        /// Curve samples decoded by the constructor; stays null when the buffer has no room for
        /// even one sample after dataStart.
        /// </summary>
        private ushort[] _curvedata;

        [DebuggerStepThrough]
        public BinaryCurveResponse(byte[] data)
            : base(data)
        {
            // 69 is the 63 bytes of fixed fields (offsets 0 to 62) plus a six-byte prefix, so
            // after padding every property can read without running past the end.
            int minLength = 69;    // @CR (23 bytes), A (38 bytes), B (8 bytes)
            int dataStart;

            // pad out the data with nulls
            if (data.Length <= minLength)
            {
                // Replies of 69 bytes or fewer are copied into a zero-filled 69-byte array, so any
                // field the device did not send reads as zero; a reply of exactly 69 bytes is
                // copied at the same length.
                byte[] oldArray = _data;
                _data = new byte[minLength];
                Buffer.BlockCopy(oldArray, 0, _data, 0, Math.Min(oldArray.Length, _data.Length));
            }

            // account for message
            // trim off lengths
            minLength -= Header.PrefixLength;

            // number of curves = length - data start divided by number of bytes
            dataStart = minLength;
            // The sample count is the bytes after dataStart, halved and rounded down. With a
            // prefix length of 6, dataStart is 63, so a padded 69-byte buffer yields (69 - 63) / 2
            // = 3 samples, and a 70-byte reply also yields 3 with its odd last byte ignored. A
            // prefix length of 0 makes dataStart 69, and a padded buffer then yields none.
            int len = (_data.Length - dataStart) / 2;

            if (len > 0)
            {
                _curvedata = new ushort[len];

                // The loop runs i across the whole buffer length but stores a sample only while a
                // full two-byte pair starts at dataStart + 2i, which keeps i below len. In the
                // 69-byte example that is i = 0, 1 and 2, reading offsets 63, 65 and 67.
                for (int i = 0; i < _data.Length; i++)
                {
                    int pos = dataStart + (i * 2);
                    if (pos < _data.Length - 1)
                        _curvedata[i] = ParseUInt16(_data, pos);
                }
            }
        }

        /// <summary>
        /// Hides the base Set. It swaps the value's byte order, takes its BitConverter bytes and
        /// copies the first count of them (0 to 2) starting at index. Unlike the bool overload, it
        /// leaves _modified unchanged.
        /// </summary>
        protected new void Set(ushort newData, int index, int count)
        {
            newData = SwapEndian(newData);
            byte[] bytes = BitConverter.GetBytes(newData);
            for (int bufferPosition = 0; bufferPosition < count; bufferPosition++)
                _data[index + bufferPosition] = bytes[bufferPosition];
        }

        /// <summary>
        /// Stores a flag as the ASCII character '1' or '0' and marks the buffer modified only when
        /// the stored byte actually changes, so rewriting the same value leaves _modified as it
        /// was.
        /// </summary>
        protected void Set(bool value, int index)
        {
            char newval = value ? '1' : '0';
            if (_data[index] != newval)
            {
                _data[index] = (byte)newval;
                _modified = true;
            }
        }

        /// <summary>
        /// Size of message in bytes
        /// </summary>
        public ushort MsgLen
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 0); }
        }

        /// <summary>
        /// A single byte at offset 2, cast straight to Mode; a byte matching none of the eight
        /// members checked in WriteXmlElements makes every Mode flag there false.
        /// </summary>
        public Mode Mode
        {
            [DebuggerStepThrough]
            get { return (Mode)_data[2]; }
        }

        /// <summary>
        /// Peak value of the curve
        /// </summary>
        public ushort ActPeak
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 3); }
        }

        /// <summary>
        /// <b>Non-Functional</b>
        /// <br />
        /// This calculation exists but the measurement can not be trusted because of hardware design index in which it depends.
        /// The scaled target value
        /// </summary>
        public ushort TargPeakScaled
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 5); }
        }

        /// <summary>
        /// Target value of the curve
        /// </summary>
        public ushort TargPeakRaw
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 7); }
        }

        public ushort ActCda
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 9); }
        }

        /// <summary>
        /// Read as a 16-bit value at offsets 11 to 12, not as a single byte like Mode.
        /// </summary>
        public TestResult TestResult
        {
            [DebuggerStepThrough]
            get { return (TestResult)ParseUInt16(_data, 11); }
        }

        public ushort CPK
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 13); }
        }

        /// <summary>
        /// The three counters are 32-bit values back to back at 15, 19 and 23, which is why
        /// ChannelGain starts at 27.
        /// </summary>
        public uint CtrPass
        {
            [DebuggerStepThrough]
            get { return ParseUInt32(_data, 15); }
        }

        public uint CtrFailSigma
        {
            [DebuggerStepThrough]
            get { return ParseUInt32(_data, 19); }
        }

        public uint CtrFailGross
        {
            [DebuggerStepThrough]
            get { return ParseUInt32(_data, 23); }
        }

        /// <summary>
        /// Single bytes sit only at 27 and 58; every other fixed field is two or four bytes wide.
        /// </summary>
        public byte ChannelGain
        {
            [DebuggerStepThrough]
            get { return _data[27]; }
        }

        public ushort VrLoc1
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 28); }
        }

        public ushort VrLoc2
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 30); }
        }

        public ushort VrLoc3
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 32); }
        }

        public ushort VrLoc4
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 34); }
        }

        public ushort VR_0
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 36); }
        }

        public ushort VR_100
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 38); }
        }

        /// <summary>
        /// The one signed field, decoded from offsets 40 to 41 by ParseInt16.
        /// </summary>
        public short AlignOffset
        {
            [DebuggerStepThrough]
            get { return ParseInt16(_data, 40); }
        }

        public ushort AlignHeight
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 42); }
        }

        public ushort RawErrorR1U
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 44); }
        }

        public ushort RawErrorR1L
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 46); }
        }

        public ushort RawErrorR2U
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 48); }
        }

        public ushort RawErrorR2L
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 50); }
        }

        public ushort RawErrorR3U
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 52); }
        }

        public ushort RawErrorR3L
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 54); }
        }

        public ushort CurveSamplesMax
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 56); }
        }

        public byte CurveSendRes
        {
            [DebuggerStepThrough]
            get { return _data[58]; }
        }

        public ushort AdcFullScaleVal
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 59); }
        }

        /// <summary>
        /// The last fixed field, at offsets 61 to 62; when the prefix length is 6, the curve
        /// samples start right after it.
        /// </summary>
        public ushort TimePerSample
        {
            [DebuggerStepThrough]
            get { return ParseUInt16(_data, 61); }
        }

        /// <summary>
        /// Actual data of the curve
        /// </summary>
        public ushort[] Data
        {
            // Returns the constructor's array itself, not a copy, so a caller's changes show in
            // later reads; null when no sample fit.
            [DebuggerStepThrough]
            get { return _curvedata; }
        }

        /// <summary>
        /// Set only by Set(bool) when a flag byte actually changes; nothing here clears it.
        /// </summary>
        private bool _modified = false;

        /// <summary>
        /// Writes a BinaryCurveResponse element with one child per fixed field in buffer order; the
        /// curve samples in Data are not written. Mode and TestResult become nested elements
        /// holding a lowercase true or false for each listed member, so at most one of them reads
        /// true.
        /// </summary>
        public void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("BinaryCurveResponse");
            w.WriteElementString("MsgLen", MsgLen.ToString());
            w.WriteStartElement("Mode");
            w.WriteElementString("Run", (Mode == Mode.Run).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Learn", (Mode == Mode.Learn).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("NoLearn", (Mode == Mode.NoLearn).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ShutDown", (Mode == Mode.ShutDown).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("LearnFail", (Mode == Mode.LearnFail).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ProcessDev", (Mode == Mode.ProcessDev).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CriticalFail", (Mode == Mode.CriticalFail).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("QPMFail", (Mode == Mode.QPMFail).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();
            w.WriteElementString("ActPeak", ActPeak.ToString());
            w.WriteElementString("TargPeakScaled", TargPeakScaled.ToString());
            w.WriteElementString("TargPeakRaw", TargPeakRaw.ToString());
            w.WriteElementString("ActCda", ActCda.ToString());
            w.WriteStartElement("TestResult");
            w.WriteElementString("None", (TestResult == TestResult.None).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("GrossCDA", (TestResult == TestResult.GrossCDA).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("GrossCMM", (TestResult == TestResult.GrossCMM).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("TrigTimeout", (TestResult == TestResult.TrigTimeout).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("SigmaCDA", (TestResult == TestResult.SigmaCDA).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("SigmaCMM", (TestResult == TestResult.SigmaCMM).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();
            w.WriteElementString("CPK", CPK.ToString());
            w.WriteElementString("CtrPass", CtrPass.ToString());
            w.WriteElementString("CtrFailSigma", CtrFailSigma.ToString());
            w.WriteElementString("CtrFailGross", CtrFailGross.ToString());
            w.WriteElementString("ChannelGain", ChannelGain.ToString());
            w.WriteElementString("VrLoc1", VrLoc1.ToString());
            w.WriteElementString("VrLoc2", VrLoc2.ToString());
            w.WriteElementString("VrLoc3", VrLoc3.ToString());
            w.WriteElementString("VrLoc4", VrLoc4.ToString());
            w.WriteElementString("VR_0", VR_0.ToString());
            w.WriteElementString("VR_100", VR_100.ToString());
            w.WriteElementString("AlignOffset", AlignOffset.ToString());
            w.WriteElementString("AlignHeight", AlignHeight.ToString());
            w.WriteElementString("RawErrorR1U", RawErrorR1U.ToString());
            w.WriteElementString("RawErrorR1L", RawErrorR1L.ToString());
            w.WriteElementString("RawErrorR2U", RawErrorR2U.ToString());
            w.WriteElementString("RawErrorR2L", RawErrorR2L.ToString());
            w.WriteElementString("RawErrorR3U", RawErrorR3U.ToString());
            w.WriteElementString("RawErrorR3L", RawErrorR3L.ToString());
            w.WriteElementString("CurveSamplesMax", CurveSamplesMax.ToString());
            w.WriteElementString("CurveSendRes", CurveSendRes.ToString());
            w.WriteElementString("AdcFullScaleVal", AdcFullScaleVal.ToString());
            w.WriteElementString("TimePerSample", TimePerSample.ToString());
            w.WriteEndElement();
        }
    }
}

/*
 * Checks the device protocol's framing and parsing without a connection. Commands from
 * InstructionGenerator are compared with hand-built frames. Device replies built by Frame are fed
 * as raw bytes to CommHandlers.FindResponsesEx, which returns the parsed responses. A ByteBuilder
 * passed in keeps an incomplete frame between calls, so a split reply is parsed once its rest
 * arrives.
 */
using System.Collections.Generic;
using System.Linq;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;
using Xunit;

namespace ForceView.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// A device reply framed the way the device stand-in frames it.
        /// </summary>
        internal static string Frame(string body)
        {
            // One checksum character computed over \x02 and the body, then \r, which ends the
            // frame.
            string s = "\x02" + body;
            return s + Instruction.GetChecksum(s) + "\r";
        }

        private static List<object> Receive(string frames, ByteBuilder builder = null)
        {
            byte[] bytes = CommOps.GetBytes(frames);
            // A fresh builder is used unless one is passed, so leftover bytes carry over only for
            // a caller that passes its own.
            return CommHandlers.FindResponsesEx(null, builder ?? new ByteBuilder(), new BufferEventArgs(bytes, 0, bytes.Length)).Cast<object>().ToList();
        }

        [Fact]
        public void ReadDeviceSettingsIsFramedWithChecksumAndCr()
        {
            Instruction i = InstructionGenerator.ReadDeviceSettings();
            string frame = CommOps.GetString(i.Command);
            Assert.Equal("\x02PF001", frame.Substring(0, 6));
            Assert.Equal(Instruction.GetChecksum("\x02PF001"), frame[6]);
            Assert.Equal("\r", frame.Substring(7));
            Assert.True(Connection.DefaultTextChecksum(i.Command));
        }

        [Fact]
        public void WriteChannelSettingsCarriesTheSettingsOfTheChannel()
        {
            // 106 zeros make a channel-settings reply for channel 3. The write command for the
            // same settings starts "PF113", carries Settings.ToString(), and must differ from the
            // zeros once SensorUnits changes.
            string payload = new string('0', 106);
            var reply = (ChannelSettingsResponse)Receive(Frame("PF013" + payload)).Single();
            Assert.Equal(3, reply.Settings.Channel);

            reply.Settings.SensorUnits = SensorUnits.N;
            Instruction i = InstructionGenerator.WriteChannelSettings(reply.Settings);
            string frame = CommOps.GetString(i.Command);
            Assert.Equal(Frame("PF113" + reply.Settings.ToString()), frame);
            Assert.NotEqual(payload, reply.Settings.ToString());
        }

        [Fact]
        public void DeviceSettingsReplyParsesItsFields()
        {
            // firmware(12) protocol(2) product(1) inputs(1) outputs(1) status in(2) out(2) sensors(1) hw channels(1)
            string payload = "1.6.2 201607" + "1A" + "2" + "4" + "8" + "0F" + "A5" + "3" + "4" + "0";
            var reply = (DeviceSettingsResponse)Receive(Frame("PF004" + payload)).Single();
            Assert.Equal(4, reply.Channel);
            Assert.Equal("1.6.2 201607", reply.Settings.Firmware);
            Assert.Equal(26, reply.Settings.ProtocolVersion);
            Assert.Equal((ProductId)2, reply.Settings.ProductID);
            Assert.Equal(4, reply.Settings.NumInputs);
            Assert.Equal(8, reply.Settings.NumOutputs);
            Assert.Equal(0x0F, reply.Settings.StatusInputs);
            Assert.Equal(0xA5, reply.Settings.StatusOutputs);
            Assert.Equal(4, reply.Settings.HardwareChannels);
        }

        [Fact]
        public void FrameWithWrongChecksumIsDroppedAndReported()
        {
            string good = Frame("PF001" + new string('0', 24));
            // Flips the lowest bit of the checksum character, just before the \r, so only the
            // checksum is wrong.
            string bad = good.Substring(0, good.Length - 2) + (char)(good[good.Length - 2] ^ 1) + "\r";
            string reported = null;
            // ChecksumFailed is static, and its sender is the report text; the handler is removed
            // in finally so it cannot outlive the test.
            System.EventHandler onFail = (sender, e) => reported = (string)sender;
            CommHandlers.ChecksumFailed += onFail;
            try
            {
                Assert.Empty(Receive(bad));
            }
            finally
            {
                CommHandlers.ChecksumFailed -= onFail;
            }
            Assert.StartsWith("CHECKSUM FAILED:", reported);
            // The same frame with its own checksum still parses, so the drop came from the
            // checksum alone.
            Assert.Single(Receive(good));
        }

        [Fact]
        public void SplitFramesWaitForTheirRestInTheBuilder()
        {
            string frame = Frame("PF001" + new string('0', 24));
            var builder = new ByteBuilder();
            // The first 10 characters hold no whole frame and stay in the builder. The rest plus a
            // second full frame then yield two responses and leave the builder empty.
            Assert.Empty(Receive(frame.Substring(0, 10), builder));
            Assert.Equal(10, builder.Length);
            Assert.IsType<DeviceSettingsResponse>(Receive(frame.Substring(10) + frame, builder)[1]);
            Assert.Equal(0, builder.Length);
        }

        [Fact]
        public void ChecksumIsNeverCarriageReturn()
        {
            // For 0 to 399 bytes of 0x01 the checksum stays between space and tilde, so it can
            // never be the \r that ends a frame.
            for (int n = 0; n < 400; n++)
                Assert.InRange(Instruction.GetChecksum(new string('\x01', n)), ' ', '~');
        }
    }
}

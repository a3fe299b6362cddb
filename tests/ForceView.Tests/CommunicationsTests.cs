/*
 * Tests the TCP connection layer by talking to a `Device` server on the loopback address. xUnit
 * builds a new instance for each test, so every test gets its own `Device`: the constructor starts
 * it and `Dispose` stops it. `Connect` opens a connection to that device's port and installs
 * `CommHandlers.BufferHandler`. After that, `Process` sends an instruction and returns a
 * `ProcessError`, and the tests read the parsed reply from the instruction's `Tag`. Pushed curves
 * take a different route: they arrive through the `ObjectParsed` event, not through `Process`.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CfmDeviceStandIn;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Xunit;

namespace ForceView.Tests
{
    public class CommunicationsTests : IDisposable
    {
        /// <summary>
        /// The 4 given here comes back as the reply's `Channel` in the device settings test.
        /// </summary>
        private readonly Device _device = new Device(0, 4) { PushInterval = 300 };

        public CommunicationsTests()
        {
            _device.Start();
        }

        public void Dispose()
        {
            _device.Dispose();
        }

        private Connection Connect()
        {
            Connection c = ConnectionFactory.CreateTcpConnection(IPAddress.Loopback, _device.Port);
            // Set before any `Process` call, so every reply on this connection is handled by this
            // buffer handler.
            c.BufferHandler = CommHandlers.BufferHandler;
            return c;
        }

        [Fact]
        public void ReadsTheDeviceSettingsOfTheDevice()
        {
            using (Connection c = Connect())
            {
                Instruction i = InstructionGenerator.ReadDeviceSettings();
                Assert.Equal(ProcessError.NoError, c.Process(i));
                var reply = Assert.IsType<DeviceSettingsResponse>(i.Tag);
                Assert.Equal(4, reply.Channel);
                Assert.Equal(ProductId.CFM4103, reply.Settings.ProductID);
            }
        }

        [Fact]
        public void AWrittenChannelSettingReadsBack()
        {
            using (Connection c = Connect())
            {
                Instruction read = InstructionGenerator.ReadChannelSettings(2);
                Assert.Equal(ProcessError.NoError, c.Process(read));
                IChannelSettings settings = ((ChannelSettingsResponse)read.Tag).Settings;
                // Adding 7 makes the value differ from what the device already holds, so the
                // read-back proves the write took effect.
                settings.LearnTolerance = settings.LearnTolerance + 7;

                Assert.Equal(ProcessError.NoError, c.Process(InstructionGenerator.WriteChannelSettings(settings)));
                // A fresh instruction is needed because the first one's `Tag` still holds the
                // reply from before the write.
                read = InstructionGenerator.ReadChannelSettings(2);
                Assert.Equal(ProcessError.NoError, c.Process(read));
                Assert.Equal(settings.LearnTolerance, ((ChannelSettingsResponse)read.Tag).Settings.LearnTolerance);
            }
        }

        [Fact]
        public void PushedRunCurvesArriveThroughObjectParsedWithRisingCounters()
        {
            var curves = new List<BinaryCurveResponse>();
            using (Connection c = Connect())
            {
                // Only channel 1 curves are kept, so pushes from the other channels do not count
                // toward the two that are awaited.
                c.ObjectParsed += (sender, value) =>
                {
                    var crv = value as BinaryCurveResponse;
                    if (crv != null && crv.Channel == 1)
                        lock (curves)
                            curves.Add(crv);
                };
                // Polls at most 50 times, 100 ms apart, which is about five seconds, and stops as
                // soon as two curves have arrived.
                for (int wait = 0; wait < 50 && curves.Count < 2; wait++)
                    Thread.Sleep(100);
            }
            Assert.True(curves.Count >= 2);
            Assert.Equal(Mode.Run, curves[0].Mode);
            Assert.Equal(300, curves[0].Data.Length);
            Assert.Equal(curves[0].ActPeak, Max(curves[0].Data));
            // Each new run curve adds exactly one part to pass plus gross-fail. For example, 10 +
            // 2 on the first curve must become a total of 13 on the second.
            Assert.Equal(curves[0].CtrPass + curves[0].CtrFailGross + 1, curves[1].CtrPass + curves[1].CtrFailGross);
        }

        [Fact]
        public void ProcessOnAClosedConnectionReportsDisconnect()
        {
            Connection c = Connect();
            c.Dispose();
            Instruction i = InstructionGenerator.ReadDeviceSettings();
            // The connection is disposed before `Process`, so the result is `Disconnect` and no
            // reply is ever stored in `Tag`.
            Assert.Equal(ProcessError.Disconnect, c.Process(i));
            Assert.Null(i.Tag);
        }

        [Fact]
        public void ProcessTimesOutWhenTheDeviceDoesNotAnswer()
        {
            // Port 0 lets the system pick a free port. The listener never answers, so any request
            // sent to it goes unanswered.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                using (Connection c = ConnectionFactory.CreateTcpConnection(IPAddress.Loopback, ((IPEndPoint)silent.LocalEndpoint).Port))
                {
                    c.BufferHandler = CommHandlers.BufferHandler;
                    // A 300 ms receive timeout keeps the test short.
                    c.ReceiveTimeout = 300;
                    Assert.Equal(ProcessError.TimeOut, c.Process(InstructionGenerator.ReadDeviceSettings()));
                    // A timeout leaves the connection open; only the request failed.
                    Assert.True(c.Connected);
                }
            }
            finally
            {
                silent.Stop();
            }
        }

        private static ushort Max(ushort[] data)
        {
            // Starting at 0, the smallest ushort, means an empty array gives 0.
            ushort max = 0;
            foreach (ushort v in data)
                max = Math.Max(max, v);
            return max;
        }
    }
}

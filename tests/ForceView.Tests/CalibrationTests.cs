/*
 * Runs the calibration jobs against a two-channel test device whose push interval is
 * Timeout.Infinite, so curves arrive only through Cycle calls. CalibrationTests opens the real
 * forms on the test thread and reaches their private fields and handlers through reflection. A 50
 * ms WinForms timer plays the user at the modal prompts. It ticks only while the test thread pumps
 * messages, and it types reference readings taken from a queue that Accept fills before calling
 * the handler that opens the prompt. CalibrateTests checks the slope and intercept arithmetic
 * directly on hand-built readings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CfmDeviceStandIn;
using Talrenix.Cfm.Calibration;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The calibration jobs drive modal dialogs and time their crimps: they run alone, after the parallel tests.
    /// </summary>
    [CollectionDefinition("Calibration", DisableParallelization = true)]
    public class CalibrationCollection
    {
    }

    /// <summary>
    /// The calibration jobs of 004 against a 2-channel device stand-in whose crimps sweep the calibration loads
    /// (one crimp per Cycle call); the dialogs the forms open are answered by a timer on the test thread.
    /// </summary>
    [Collection("Calibration")]
    public class CalibrationTests : IDisposable
    {
        private readonly Device _device = new Device(0, 2) { PushInterval = Timeout.Infinite, Sweep = true };
        private readonly CfmDeviceModel _model;
        private readonly Queue<double> _references = new Queue<double>();
        private readonly System.Windows.Forms.Timer _driver = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Curve responses arrive on another thread, hence the Interlocked increment; Crimp
        /// compares the count before and after a Cycle.
        /// </summary>
        private int _curves;

        public CalibrationTests()
        {
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            // One catalogue is shared by ResourceManager.Singleton and CfmOps.RM, so the forms and
            // the library look up the same strings.
            ResourceManager.Singleton = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(CalibrationTests).Assembly.Location), "language.db"));
            CfmOps.RM = ResourceManager.Singleton;
            CfmUser.CurrentUser = CfmUser.GenerateUser(new object[] { CfmUser.CalibUsername, CfmUser.CalibPassword, "" });
            _device.Start();
            _model = new CfmDeviceModel(1, false, false);
            _model.NewDataResponseArrived += obj => { if (obj is BinaryCurveResponse) Interlocked.Increment(ref _curves); };
            _model.ConnectionArgs = new ConnectEventArgs(ConnectionType.NetWork, new ConnectionInfo(IPAddress.Loopback, _device.Port, null));
            // Waits up to 10 s (100 × 100 ms) for the link and both channels, then up to 5 s more
            // for the product ID.
            for (int wait = 0; wait < 100 && !(_model.Connected && _model.ChannelCount == 2); wait++)
                Thread.Sleep(100);
            Assert.Equal(2, _model.ChannelCount);
            for (int wait = 0; wait < 50 && _model.ProductID == ProductId.Unknown; wait++)
                Thread.Sleep(100);
            // As the device window does after connecting: the channels' settings and calibration into memory.
            foreach (CfmChannel channel in _model.Channels)
            {
                Assert.NotNull(channel.ReadChannelSettings());
                // Only success is checked; the values read back are discarded.
                Assert.True(channel.ReadCalibration(out int slope, out int intercept, out int days, out string date));
            }
            _driver.Tick += AnswerDialogs;
            // The timer starts last, so no dialog is answered before the model is ready. It ticks
            // only inside DoEvents or a modal dialog's message loop on this thread.
            _driver.Start();
        }

        public void Dispose()
        {
            _driver.Dispose();
            _model.ConnectionArgs = null;
            _model.Dispose();
            _device.Dispose();
        }

        /// <summary>
        /// The user at the dialogs: the reference reading goes into the prompt, the expiry keeps its default,
        /// message boxes are answered Yes (OK).
        /// </summary>
        private void AnswerDialogs(object sender, EventArgs e)
        {
            // Takes a snapshot first, because answering a dialog closes it and would change
            // OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is PromptDevCalForm prompt)
                {
                    // Dequeue throws on an empty queue, so every prompt must be preceded by an
                    // Accept.
                    prompt.Controls.OfType<TextBox>().Single().Text = _references.Dequeue().ToString("0.00");
                    ((Button)prompt.AcceptButton).PerformClick();
                }
                else if (form is ExpiryDateForm expiry)
                {
                    ((Button)expiry.AcceptButton).PerformClick();
                }
                else if (form.Modal && !(form is CalibrationForm) && !(form is CalibInfoForm))
                {
                    // Setting DialogResult on a modal form closes it; the forms under test are
                    // excluded so they are never closed this way.
                    form.DialogResult = DialogResult.Yes;
                }
            }
        }

        private static T Field<T>(object o, string name)
        {
            // Looks up a private instance field by name; a wrong name makes GetField return null,
            // and the call then fails with NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            // Invokes a private handler the way its control's event would, passing the given
            // sender and arguments.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// One crimp on the press: waits until the form has its curve, then returns its peak and the reference
        /// load cell's reading for the channel.
        /// </summary>
        private (ushort peak, double reference) Crimp(CalibrationForm form, int channel)
        {
            // The count is read before Cycle, so curves counted earlier cannot end the wait early.
            int before = _curves;
            _device.Cycle();
            // Pumps messages for up to 2 s (100 × 20 ms) until two more curves are counted, so the
            // form handles them on this thread.
            for (int wait = 0; wait < 100 && _curves < before + 2; wait++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // One last pump lets handlers queued by the final curve update _actPeak.
            Application.DoEvents();
            // The channel argument is 1-based: the form built for index 0 is crimped on channel 1.
            return (Field<ushort>(form, "_actPeak"), _device.ReferenceForce(channel));
        }

        /// <summary>
        /// Enter: the peak shown is accepted and the reference reading typed into the prompt.
        /// </summary>
        private void Accept(CalibrationForm form, double reference)
        {
            // Queued before the call, because the prompt the handler opens is answered from this
            // queue by the timer while the handler waits.
            _references.Enqueue(reference);
            Call(form, "OnAcceptPeakForce", null, EventArgs.Empty);
        }

        [Fact]
        public void CalibrationInformationIsSavedOnCloseAndLoadedBySerialNumber()
        {
            // A fresh serial on each run keeps the saved file from colliding with others; in the
            // file name the '/' becomes '-'.
            string serial = "T" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper() + "/2";
            string file = Path.Combine(CfmRegistry.DirPath, "calibration", "CFM_SN_" + serial.Replace('/', '-') + ".xml");
            try
            {
                using (var form = new CalibInfoForm(_model))
                {
                    form.Show();
                    Field<ComboBox>(form, "_cboCfmSerNo").Text = serial;
                    Field<TextBox>(form, "_txtCompName").Text = "Acme Crimping";
                    Field<TextBox>(form, "_txtCalDevMake").Text = "RefCell";
                    Field<TextBox>(form, "_txtCfmCalLimit").Text = "0.5";
                    // Cancel still ends with OK and saves the details entered, which the file
                    // check below relies on.
                    Field<Button>(form, "_cmdCancel").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.True(File.Exists(file));

                using (var form = new CalibInfoForm(_model))
                {
                    form.Show();
                    var serials = Field<ComboBox>(form, "_cboCfmSerNo");
                    // Selecting the saved serial loads its details into the fields.
                    serials.SelectedIndex = serials.Items.IndexOf(serial);
                    Assert.Equal("Acme Crimping", Field<TextBox>(form, "_txtCompName").Text);
                    Assert.Equal("RefCell", Field<TextBox>(form, "_txtCalDevMake").Text);
                    Assert.Equal(0.5f, float.Parse(Field<TextBox>(form, "_txtCfmCalLimit").Text));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TwoPassCalibrationWritesSlopeAndOffsetThatTheDeviceReadsThrough()
        {
            var calibrate = new Calibrate();
            using (var form = new CalibrationForm(_model, 0, calibrate))
            {
                // Pass 1 depends on this succeeding, since its readings are taken on the cleared
                // sensor.
                Assert.True(form.PromptToClearCFM(true));
                form.Show();

                // Pass 1 on the cleared (uncalibrated) sensor: 400, 750 and 1250 lbf read low.
                var pass1 = new List<(ushort peak, double reference)>();
                for (int i = 0; i < 3; i++)
                {
                    var crimp = Crimp(form, 1);
                    // An uncalibrated peak falls more than 20 below the reference.
                    Assert.True(crimp.reference - crimp.peak > 20);
                    pass1.Add(crimp);
                    Accept(form, Math.Round(crimp.reference, 2));
                }
                // Three accepted readings are enough to enable Calibrate.
                Assert.True(Field<Button>(form, "_cmdCalibrate").Enabled);

                Call(form, "OnCalibrate", null, EventArgs.Empty);

                // The same arithmetic GetCalibrationValues uses for three readings: the slope
                // comes from the first and last readings and the intercept from the last. The
                // references are rounded to 2 places, as they were typed.
                double slope = (Math.Round(pass1[2].reference, 2) - Math.Round(pass1[0].reference, 2)) / (pass1[2].peak - pass1[0].peak);
                double intercept = Math.Round(pass1[2].reference, 2) - pass1[2].peak * slope;
                Assert.True(_model.Channels[0].ReadCalibration(out int deviceSlope, out int deviceIntercept, out int days, out string date));
                // The device stores the slope times 10000 and the intercept as whole numbers; ±1
                // allows for rounding. A slope of 1.05 is stored as 10500.
                Assert.InRange(deviceSlope, Math.Round(slope * 10000) - 1, Math.Round(slope * 10000) + 1);
                Assert.InRange(deviceIntercept, Math.Round(intercept) - 1, Math.Round(intercept) + 1);
                // 365 days is the expiry form's default, which the timer accepts unchanged.
                Assert.Equal(365, days);
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), date);
                Assert.Equal(date, form.CalibrationDate);
                Assert.True(calibrate.CalibrationInfo.IsCalibComplete1);

                // Pass 2: the device reports through the new calibration, so the peaks match the reference.
                for (int i = 0; i < 3; i++)
                {
                    var crimp = Crimp(form, 1);
                    // Now that the device applies the new calibration, peaks land within 8 of the
                    // reference.
                    Assert.InRange(crimp.peak - crimp.reference, -8, 8);
                    Accept(form, Math.Round(crimp.reference, 2));
                }
                // After the second pass the report can be made and calibrating again is not
                // possible.
                Assert.True(Field<Button>(form, "_cmdReport").Enabled);
                Assert.False(Field<Button>(form, "_cmdCalibrate").Enabled);
            }

            // a slope with a zero intercept is scaled as well
            Assert.True(_model.Channels[0].SetCalibration(1.25, 0, "2026-01-02", 365, out string written));
            Assert.True(_model.Channels[0].ReadCalibration(out int scaled, out int zero, out int _, out string _));
            // 1.25 × 10000 = 12500.
            Assert.Equal(12500, scaled);
        }

        [Fact]
        public void TheReportOfTheReadingsIsWrittenByTheReportLibrary()
        {
            var calibrate = new Calibrate();
            calibrate.CalibrationInfo.CfmSerialNo = "RPT/" + Guid.NewGuid().ToString("N").Substring(0, 6);
            calibrate.CalibrationInfo.CompanyName = "Acme Crimping";
            calibrate.CalibrationInfo.CalibrationLimit = 1;
            // The report goes to the current directory, named after the serial with '/' replaced
            // and after the 1-based channel.
            string file = Path.Combine(Environment.CurrentDirectory,
                "CFM Calibration Report - " + calibrate.CalibrationInfo.CfmSerialNo.Replace('/', '-') + " - Ch2.pdf");
            try
            {
                using (var form = new CalibrationForm(_model, 1, calibrate))
                {
                    form.Show();
                    for (int i = 0; i < 3; i++)
                        Accept(form, Math.Round(Crimp(form, 2).reference, 2));

                    Call(form, "OnCreatePdfReport", null, EventArgs.Empty);
                }

                // Latin-1 maps each byte to one character, so the PDF's text can be searched as a
                // string.
                string pdf = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(file));
                Assert.StartsWith("%PDF-1.4", pdf);
                Assert.Contains("CFM Calibration Report", pdf);
                Assert.Contains("CFM model:          CFM 2103", pdf);
                Assert.Contains("Company:            Acme Crimping", pdf);
                // One PASS line for each of the three accepted readings.
                Assert.Equal(3, pdf.Split('\n').Count(line => line.EndsWith("PASS) '")));
                Assert.Contains("Result: PASS", pdf);
            }
            finally
            {
                File.Delete(file);
            }
        }

    }

    /// <summary>
    /// The calibration arithmetic the jobs rest on (Calibrate.GetCalibrationValues).
    /// </summary>
    public class CalibrateTests
    {
        [Fact]
        public void SlopeComesFromTheEndReadingsAndAnOddCountTakesTheInterceptFromTheLast()
        {
            // Slope = (630 − 210) / (300 − 100) = 2.1. With an odd count the intercept comes from
            // the last row: 630 − 300 × 2.1 = 0. The middle row's 999 plays no part.
            var calibrate = Readings((100, 210), (200, 999), (300, 630));

            Assert.True(calibrate.GetCalibrationValues(1, out double slope, out double intercept));
            Assert.Equal(2.1, slope, 6);
            Assert.Equal(0, intercept, 6);
        }

        [Fact]
        public void AnEvenCountTakesTheInterceptFromTheUpperMiddleReading()
        {
            // Slope = (800 − 200) / (400 − 100) = 2. The upper middle of four rows is the third,
            // so the intercept is 650 − 300 × 2 = 50.
            var calibrate = Readings((100, 200), (200, 400), (300, 650), (400, 800));

            Assert.True(calibrate.GetCalibrationValues(1, out double slope, out double intercept));
            Assert.Equal(2, slope, 6);
            Assert.Equal(50, intercept, 6);
        }

        [Fact]
        public void EqualFirstAndLastPeaksGiveNoCalibration()
        {
            // Equal first and last peaks would mean dividing by zero; the method returns false
            // instead.
            var calibrate = Readings((500, 510), (800, 790), (500, 530));

            Assert.False(calibrate.GetCalibrationValues(1, out double slope, out double intercept));
        }

        [Fact]
        public void ReadingsOfTheOtherChannelAreLeftOut()
        {
            var calibrate = Readings((100, 200), (300, 600));
            // The channel 2 row at index 2 is skipped: the slope is (600 − 200) / (300 − 100) = 2
            // and channel 1 counts 2 rows.
            calibrate.CalibrationInfo.CalibrationDataList[2] = new Calibrate.Information.CalibrationData { Channel = 2, CfmPeak = 900, DevPeak = 100 };

            Assert.True(calibrate.GetCalibrationValues(1, out double slope, out double intercept));
            Assert.Equal(2, slope, 6);
            Assert.Equal(2, calibrate.GetDataCount(1));
        }

        /// <summary>
        /// Channel 1 readings in the first rows, as the calibration form stores them.
        /// </summary>
        private static Calibrate Readings(params (float cfm, float dev)[] readings)
        {
            var calibrate = new Calibrate();
            for (int i = 0; i < readings.Length; i++)
            {
                // In the slope, CfmPeak differences are the divisor and DevPeak differences the
                // dividend.
                calibrate.CalibrationInfo.CalibrationDataList[i] = new Calibrate.Information.CalibrationData
                {
                    Channel = 1, CfmPeak = readings[i].cfm, DevPeak = readings[i].dev
                };
            }
            return calibrate;
        }
    }
}

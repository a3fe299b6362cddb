using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;
using Talrenix.Cfm.Calibration.Properties;

namespace Talrenix.Cfm.Calibration
{
	/// <summary>
	/// Class used to calibrate a channel of the CFM instrument.  The general manner 
	/// in which this class is used is:
	/// 
	/// 1. Display a form that has a grid of eight force ranges used to input data.
	/// 
	/// 2. The user will accept the instrument's peak force and input the device peak
	/// force for each range.
	/// 
	/// 3. When enough samples are entered, the calibration slope and offset are
	/// written to the channel, with an optional expiry.
	/// 
	/// 4. A second pass of samples is taken to verify the calibration, after which
	/// a PDF report can be created.
	/// </summary>
	public partial class CalibrationForm : Form
	{
		#region Member Variables
		/// <summary>
		/// The four control lists are index-aligned, so entry i in each belongs to force range i.
		/// Each reset button's Tag and each text box's TabIndex equal that same index (0 to 7).
		/// </summary>
		private readonly List<Label> _listRange = new List<Label>();
		private readonly List<Label> _listPeakForce = new List<Label>();
		private readonly List<TextBox> _listCalibValue = new List<TextBox>();
		private readonly List<Button> _listResetBtn = new List<Button>();
		private CfmDeviceModel _model;
		private CfmChannel _cfmChannel;
		private Calibrate _calibrate;
		/// <summary>
		/// Count of filled ranges needed before Calibrate is enabled in the first pass.
		/// </summary>
		private const int ENABLE_CAL = 3;
		private const int ENABLE_REPORT = 3;
		private bool _is2ndPass;
		/// <summary>
		/// Last peak received for this channel. It stays 0 until a matching response arrives, and
		/// OnAcceptPeakForce ignores values below 1.
		/// </summary>
		private ushort _actPeak;
		/// <summary>
		/// Filled entries for this channel as reported by _calibrate.GetDataCount. It is not a
		/// running tally, so it is re-read after every change.
		/// </summary>
		private int _currentCalibCount;
		private string _sensUnits;
		#endregion

		#region Properties

		/// <summary>
		/// The calibration date returned by the channel.
		/// </summary>
		public string CalibrationDate { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the CalibrationForm class.
		/// </summary>
		/// <param name="model"></param>
		/// <param name="chanID"></param>
		/// <param name="calibObj"></param>
		public CalibrationForm(CfmDeviceModel model, int chanID, Calibrate calibObj)
		{
			InitializeComponent();

			StartPosition = FormStartPosition.CenterParent;

			// Set data.
			_calibrate = calibObj;
			_cfmChannel = model.Channels[chanID];
			_model = model;
			// Unsubscribed in Dispose so responses stop reaching the form once it is gone.
			_model.NewDataResponseArrived += OnNewDataResponse;

			// Populate the units.
			EnumKeyReader.AddComboEnumItems(_cboUnits, typeof(SensorUnits));
			if (_cfmChannel.Memory != null)
			{
				_cboUnits.SelectedItem = _cfmChannel.Memory.ChannelSettings.SensorUnits;
			}
			else
			{
				_cboUnits.SelectedItem = SensorUnits.Lbs;
			}

			_listRange.Add(_lblRange1);
			_listRange.Add(_lblRange2);
			_listRange.Add(_lblRange3);
			_listRange.Add(_lblRange4);
			_listRange.Add(_lblRange5);
			_listRange.Add(_lblRange6);
			_listRange.Add(_lblRange7);
			_listRange.Add(_lblRange8);

			_listPeakForce.Add(_lblPeak1);
			_listPeakForce.Add(_lblPeak2);
			_listPeakForce.Add(_lblPeak3);
			_listPeakForce.Add(_lblPeak4);
			_listPeakForce.Add(_lblPeak5);
			_listPeakForce.Add(_lblPeak6);
			_listPeakForce.Add(_lblPeak7);
			_listPeakForce.Add(_lblPeak8);

			_listCalibValue.Add(_txtCalData1);
			_listCalibValue.Add(_txtCalData2);
			_listCalibValue.Add(_txtCalData3);
			_listCalibValue.Add(_txtCalData4);
			_listCalibValue.Add(_txtCalData5);
			_listCalibValue.Add(_txtCalData6);
			_listCalibValue.Add(_txtCalData7);
			_listCalibValue.Add(_txtCalData8);

			_listResetBtn.Add(_cmdReset1);
			_listResetBtn.Add(_cmdReset2);
			_listResetBtn.Add(_cmdReset3);
			_listResetBtn.Add(_cmdReset4);
			_listResetBtn.Add(_cmdReset5);
			_listResetBtn.Add(_cmdReset6);
			_listResetBtn.Add(_cmdReset7);
			_listResetBtn.Add(_cmdReset8);

			foreach (var txt in _listCalibValue)
			{
				txt.KeyDown += OnKeyDownCalData;
			}

			// The ranges are labelled with the units selected just above, so this has to run after
			// SelectedItem is set.
			var sel = (SensorUnits)_cboUnits.SelectedItem;
			RescaleRanges(sel);

			Translate(CfmOps.RM, ResourceManager.CultureInfo);
		}

		#endregion

		#region Methods

		private ReportWrapper.ConvFactor GetWrapperConversionFactor(SensorUnits selectedUnits)
		{
			switch (selectedUnits)
			{
				case SensorUnits.eu:
					return ReportWrapper.ConvFactor.EU;

				case SensorUnits.Kg:
					return ReportWrapper.ConvFactor.KGF;

				case SensorUnits.kN:
					return ReportWrapper.ConvFactor.KNW;

				case SensorUnits.mV:
					return ReportWrapper.ConvFactor.MV;

				case SensorUnits.N:
					return ReportWrapper.ConvFactor.NWT;

				default:
					return ReportWrapper.ConvFactor.LBS;
			}
		}

		private void OnNewDataResponse(object obj)
		{
			// Responses that arrive while the model has no channels are dropped.
			if (_model.Channels.Count == 0)
				return;

			try
			{
				var cr = obj as BinaryCurveResponse;
				if (cr != null && cr.Channel == _cfmChannel.Number)
				{
					// Stored before the UI update so that accepting a peak uses the newest value
					// even if the marshalled update has not run yet.
					_actPeak = cr.ActPeak;
					UpdateUI(cr);
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// On form load.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFormLoad(object sender, EventArgs e)
		{
			LoadPreviousCalibData();
		}

		private void LoadPreviousCalibData()
		{
			_currentCalibCount = 0;
		}

		private void OnKeyDownCalData(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				var txt = sender as TextBox;
				if (txt != null && txt.Text.Length > 0)
				{
					float peak;
					if (float.TryParse(txt.Text, out peak))
					{
						var units = (SensorUnits)_cboUnits.SelectedItem;
						if (units != SensorUnits.Lbs && units != SensorUnits.N && units != SensorUnits.kN)
							peak *= (float)ReportWrapper.GetConvFactor(GetWrapperConversionFactor(units));
						((Calibrate.Information.CalibrationData)txt.Tag).DevPeak = peak;
					}
				}
			}
		}

		private void UpdateUI(BinaryCurveResponse cr)
		{
			if (InvokeRequired)
			{
				// Responses can arrive off the UI thread. BeginInvoke queues the update rather
				// than blocking the sender.
				BeginInvoke(new MethodInvoker(() => UpdateUI(cr)));
				return;
			}

			_lblPeakActual.Text = string.Format("{0} {1}", cr.ActPeak, _sensUnits);
			_cmdPeakEnter.Focus();

			foreach (var label in _listRange)
			{
				label.BackColor = Color.Transparent;
			}

			// Conversion factor for the selected units.
			var factor = (float)ReportWrapper.GetConvFactor(GetWrapperConversionFactor((SensorUnits)_cboUnits.SelectedItem));
			// Peak converted by the selected unit factor, e.g. ActPeak 1200 with factor 1 gives
			// 1200, which FindRangeIndex maps to a row.
			var conv = cr.ActPeak * factor;

			var index = FindRangeIndex(conv);
			if (index != -1)
			{
				// Yellow marks the range of the live instrument peak. OnNewDataEntryChanged keeps
				// this colour when it clears other highlights.
				_listRange[index].BackColor = Color.Yellow;
			}
		}

		private void OnAcceptPeakForce(object sender, EventArgs e)
		{
			// Nothing is accepted once all eight rows are counted, or before any peak has been
			// received.
			if (_currentCalibCount >= _listPeakForce.Count || _actPeak < 1)
				return;

			// Prompt for device peak force.
			using (var prompt = new PromptDevCalForm(_currentCalibCount))
			{
				// While the prompt is open, each typed value previews its target range in
				// NavajoWhite.
				prompt.NewDataEntryChanged += OnNewDataEntryChanged;

				if (prompt.ShowDialog() == DialogResult.OK)
				{
					// Conversion factor for the selected units.
					var factor = (float)ReportWrapper.GetConvFactor(GetWrapperConversionFactor((SensorUnits)_cboUnits.SelectedItem));

					// The input is always lowest unit.
					var devicePeak = prompt.DeviceValue;
					var conv = devicePeak * factor;

					var index = FindRangeIndex(conv);
					if (index != -1)
					{
						// Save calibration data.
						var calData = new Calibrate.Information.CalibrationData();
						calData.Channel = _cfmChannel.Number;

						// For Lbs, N and kN the raw device and instrument peaks are stored. For
						// every other unit both are multiplied by the same factor, so they stay
						// comparable.
						if ((SensorUnits)_cboUnits.SelectedItem == SensorUnits.Lbs ||
							(SensorUnits)_cboUnits.SelectedItem == SensorUnits.N ||
							(SensorUnits)_cboUnits.SelectedItem == SensorUnits.kN)
						{
							calData.DevPeak = devicePeak;
							calData.CfmPeak = _actPeak;
						}
						else
						{
							calData.DevPeak = devicePeak * factor;
							calData.CfmPeak = _actPeak * factor;
						}

						// Replacing in place keeps the list length fixed, so position index always
						// matches range row index. A second sample in the same range overwrites
						// the first.
						_calibrate.CalibrationInfo.CalibrationDataList.RemoveAt(index);
						_calibrate.CalibrationInfo.CalibrationDataList.Insert(index, calData);

						_currentCalibCount = _calibrate.GetDataCount(_cfmChannel.Number);

						_listPeakForce[index].Text = string.Format("{0:0.00}", _actPeak);
						_listCalibValue[index].Text = string.Format("{0:0.00}", devicePeak);
						_listCalibValue[index].Enabled = true;
						_listCalibValue[index].Tag = calData;

						// Highlight index.
						HighlightRange();

						// The second pass is complete only when all eight rows are filled, not at
						// ENABLE_CAL.
						if (_is2ndPass && _currentCalibCount >= _listPeakForce.Count)
						{
							MessageBox.Show(CfmOps.RM.GetString("msg_CalibrationComplete"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

						// In the first pass, three samples enable Calibrate and keep the report
						// disabled. In the second pass, the report is enabled instead.
						if (!_is2ndPass && _currentCalibCount >= ENABLE_CAL)
						{
							MessageBox.Show(CfmOps.RM.GetString("msg_1stPassComplete"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);
							_cmdCalibrate.Enabled = true;
							_cmdReport.Enabled = false;
						}
						else if (_currentCalibCount >= ENABLE_CAL)
						{
							_cmdCalibrate.Enabled = false;
							_cmdReport.Enabled = true;
						}
					}
					else
					{
						MessageBox.Show(CfmOps.RM.GetString("msg_CalForceOutOfRange"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}

				// The handler is detached before the final call, so the prompt cannot raise it
				// again. The null call then clears the preview highlight.
				prompt.NewDataEntryChanged -= OnNewDataEntryChanged;

				OnNewDataEntryChanged();
			}
		}

		private void OnNewDataEntryChanged(string value = null)
		{
			foreach (var label in _listRange)
			{
				// Yellow (the live peak range) survives. Only preview colours are cleared.
				if (label.BackColor != Color.Yellow)
				{
					label.BackColor = Color.Transparent;
				}
			}

			// A null value only clears highlights, which is how the accept handler resets the
			// preview.
			if (value == null)
				return;

			float knowPeak;
			if (!float.TryParse(value, out knowPeak))
				return;

			// Conversion factor for the selected units.
			var factor = (float)ReportWrapper.GetConvFactor(GetWrapperConversionFactor((SensorUnits)_cboUnits.SelectedItem));

			// The input is always lowest unit.
			var conv = knowPeak * factor;

			var index = FindRangeIndex(conv);
			if (index != -1)
			{
				_listRange[index].BackColor = Color.NavajoWhite;
			}
		}

		private void ResetData(int index)
		{
			// Remove old item in the list and replace with new instance.
			_calibrate.CalibrationInfo.CalibrationDataList.RemoveAt(index);
			// An empty entry is inserted rather than removed, so later rows keep their positions.
			_calibrate.CalibrationInfo.CalibrationDataList.Insert(index, new Calibrate.Information.CalibrationData());

			// Get the item count.
			_currentCalibCount = _calibrate.GetDataCount(_cfmChannel.Number);

			// Enable burn, if there are enough reset item data.
			_cmdCalibrate.Enabled = !_is2ndPass && _currentCalibCount >= ENABLE_CAL;
			// Both buttons follow the refreshed count and the current pass, so removing a sample
			// can disable them again.
			_cmdReport.Enabled = _is2ndPass && _currentCalibCount >= ENABLE_REPORT;

			_listPeakForce[index].Text = "";
			_listCalibValue[index].Text = "";
			_listCalibValue[index].Enabled = false;
			_listCalibValue[index].Tag = null;

			HighlightRange(false);
		}

		private void HighlightRange(bool reset = false)
		{
			for (int i = 0; i < _listCalibValue.Count; ++i)
			{
				// A new Font is built from the current one because only the style changes.
				var font = _listRange[i].Font;

				if (_listCalibValue[i].Enabled && !reset)
				{
					_listRange[i].Font = new Font(font, FontStyle.Bold);
					_listRange[i].ForeColor = Color.Black;
				}
				else
				{
					_listRange[i].Font = new Font(font, FontStyle.Regular);
					_listRange[i].ForeColor = Color.Gray;
				}
			}
		}

		private void RescaleRanges(SensorUnits units)
		{
			// N readings use the kN range labels, so selUnits, not units, appears in the range
			// text.
			var selUnits = (units == SensorUnits.N ? SensorUnits.kN : units);
			var factor = (float)ReportWrapper.ConvertToLBs(GetWrapperConversionFactor(selUnits));
			_sensUnits = units.ToString();

			// Range bounds are defined in pounds and scaled by the unit factor. With factor 1 the
			// first row reads "300.0 - 499.0".
			var low = 300.0f * factor;
			var high = 499.0f * factor;

			_lblRange1.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 500.0f * factor;
			high = 999.0f * factor;
			_lblRange2.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 1000.0f * factor;
			high = 1499.0f * factor;
			_lblRange3.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 1500.0f * factor;
			high = 1999.0f * factor;
			_lblRange4.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 2000.0f * factor;
			high = 2499.0f * factor;
			_lblRange5.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 2500.0f * factor;
			high = 2999.0f * factor;
			_lblRange6.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 3000.0f * factor;
			high = 3499.0f * factor;
			_lblRange7.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
			low = 3500.0f * factor;
			high = 3999.0f * factor;
			_lblRange8.Text = string.Format("{0:0.0} - {1:0.0} {2}", low, high, selUnits);
		}

		/// <summary>
		/// Returns the position, counted in declaration order and skipping RangeCount, of the last
		/// PeakRange member whose value is at most peak. It returns -1 when peak is below every
		/// member or is 4000 or more.
		/// </summary>
		private int FindRangeIndex(double peak)
		{
			int index = 0;
			int found = -1;
			foreach (PeakRange val in Enum.GetValues(typeof(PeakRange)))
			{
				if (val != PeakRange.RangeCount)
				{
					if (peak >= (ushort)val && peak < 4000d)
					{
						found = index;
					}

					index++;
				}
			}

			return found;
		}

		private void OnKeyDownUnits(object sender, KeyEventArgs e)
		{
			// Typing into the units box is suppressed, so a selection can only come from the list.
			e.SuppressKeyPress = true;
		}

		/// <summary>
		/// Translate.
		/// </summary>
		/// <param name="resources"></param>
		/// <param name="culture"></param>
		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
			Text = resources.GetString("Cal_Calibration", culture);
			_grpCalData.Text = resources.GetString("Cal_CalibrationData");
			_lblCalDevice.Text = resources.GetString("Cal_Calibration");
			_lblCfmPeak.Text = "CFM " + resources.GetString("Hst_TitlePeak");
			_lblCfmPeakForce.Text = "CFM " + resources.GetString("SPC_Adv_PeakForce");
			_lblForceRange.Text = resources.GetString("Hst_PeakSampleRange");
			_lblUnits.Text = resources.GetString("set_CS_SensorUnits");

			_cmdCalibrate.Text = resources.GetString("Cal_Calibrate");
			_cmdReport.Text = "PDF " + resources.GetString("Cal_Report") + "...";
			_cmdClear.Text = resources.GetString("MDI_Clear") + "...";
			_cmdClose.Text = resources.GetString("UM_Close");

			foreach (var btn in _listResetBtn)
			{
				_toolTip1.SetToolTip(btn, resources.GetString("MDI_Clear"));
			}

			// The current sensor mode/range.
			if (_cfmChannel.Memory != null)
			{
				var sensorMode = new List<string>();
				// Only the first name from the sensor mode is shown.
				sensorMode.AddRange(EnumKeyReader.ValuesOf(_cfmChannel.Memory.ChannelSettings.SensorMode));

				_lblCurSensRange.Visible = true;
				_lblCurSensRange.Text = string.Format("{0}: {1} {2} ({3})", resources.GetString("set_CS_SensorRange"),
					_cfmChannel.Memory.ChannelSettings.SensorRange, _cfmChannel.Memory.ChannelSettings.SensorUnits,
					sensorMode[0]);
			}
			else
			{
				_lblCurSensRange.Visible = false;
			}
		}

		/// <summary>
		/// On click Close.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCalibClose(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// On click Calibrate.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCalibrate(object sender, EventArgs e)
		{
			// Initialize expiry to zero; no expiry by default.
			int expiryDays = 0;

			double slope;
			double offset;
			if (_calibrate.GetCalibrationValues(_cfmChannel.Number, out slope, out offset))
			{
				// Prompt for expiration days for calibration.
				using (var dlg = new ExpiryDateForm())
				{
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						expiryDays = dlg.DaysToExpire;
					}
				}

				string calibDate;
				// The date is sent as yyyy-MM-dd. The channel returns its own date string, which
				// becomes CalibrationDate.
				if (_cfmChannel.SetCalibration(slope, offset, DateTime.Now.ToString("yyyy-MM-dd"), expiryDays, out calibDate))
				{
					CalibrationDate = calibDate;
					MessageBox.Show(CfmOps.RM.GetString("msg_CalibrateSuccess"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);
					_calibrate.CalibrationInfo.LastCalibDate1 = DateTime.Now;
					_calibrate.CalibrationInfo.IsCalibComplete1 = true;

					// A null sender skips the confirmation and clears only local samples, not the
					// channel. The clear resets _is2ndPass to false, so the flag must be set after
					// this call.
					OnClearData(null, null);

					MessageBox.Show(CfmOps.RM.GetString("msg_ReadyForCalibSampling"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Information);
					_is2ndPass = true;
				}
				else
				{
					MessageBox.Show(CfmOps.RM.GetString("msg_FailCalUpdate"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageBox.Show(CfmOps.RM.GetString("msg_CalibrateFailed"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Prompt to clear CFM.
		/// </summary>
		/// <param name="promptClear"></param>
		public bool PromptToClearCFM(bool promptClear = false)
		{
			// Without a prompt, only form and list data are cleared and the channel is not
			// contacted.
			if (!promptClear)
			{
				// Don't prompt.
				ClearCalibrationData();
				return true;
			}

			if (CfmMessages.ClearCalibrationConfirm() == DialogResult.Yes)
			{
				// Do the clear here.
				string calibDate;
				// Local data is cleared only after the channel confirms its own clear. If the
				// channel fails, nothing local changes and false is returned.
				if (_cfmChannel.ClearCFMCalibrationData(out calibDate))
				{
					CalibrationDate = calibDate;
					ClearCalibrationData();
					return true;
				}

				CfmMessages.FailedClearCalibrateData();
			}

			return false;
		}

		/// <summary>
		/// Clear calibration data.
		/// </summary>
		private void ClearCalibrationData()
		{
			HighlightRange(true);

			// Directly clear the UI.
			for (var i = 0; i < _listCalibValue.Count; i++)
			{
				_listPeakForce[i].Text = "";
				_listCalibValue[i].Text = "";
				_listCalibValue[i].Enabled = false;
			}

			_lblPeakActual.Text = "0 " + _sensUnits;

			// Do the clear here.
			_calibrate.CalibrationInfo.CalibrationDataList.RemoveAll(s => s.Channel == _cfmChannel.Number);

			// Add empty items back, so the list keeps one item per range.
			var ret = _calibrate.CalibrationInfo.CalibrationDataList.Count;
			if (ret < _listCalibValue.Count)
			{
				for (int i = 0; i < _listCalibValue.Count - ret; ++i)
				{
					_calibrate.CalibrationInfo.CalibrationDataList.Add(new Calibrate.Information.CalibrationData());
				}
			}

			_cmdCalibrate.Enabled = false;
			_cmdReport.Enabled = false;
			_currentCalibCount = 0;
			_is2ndPass = false;
		}

		/// <summary>
		/// On click clear data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClearData(object sender, EventArgs e)
		{
			// A real click (non-null sender) asks for confirmation and clears the channel.
			// Internal calls pass null and clear silently.
			PromptToClearCFM(sender != null);
		}

		/// <summary>
		/// Create the PDF Report.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCreatePdfReport(object sender, EventArgs e)
		{
			var report = new ReportWrapper();
			switch (_model.ProductID)
			{
				case ProductId.CFM_4103:
					report.UnitMode = ReportWrapper.UnitModes.CFM4103;
					break;
				case ProductId.CFM_4203:
					report.UnitMode = ReportWrapper.UnitModes.CFM4203;
					break;
				case ProductId.CFM_2103:
				case ProductId.CFM_2103_WiFi:
				case ProductId.MPS_2103:
					report.UnitMode = ReportWrapper.UnitModes.CFM2103;
					break;
				case ProductId.CFM_2203:
				case ProductId.MPS_2203:
					report.UnitMode = ReportWrapper.UnitModes.CFM2203;
					break;
				default:
					report.UnitMode = ReportWrapper.UnitModes.Unknown;
					break;
			}

			var calibItems = _calibrate.GetChannelData(_cfmChannel.Number);
			for (var i = 0; i < calibItems.Count; ++i)
			{
				// Samples beyond the report's array length are dropped.
				if (i < report.ValuesCFM.Length)
				{
					report.ValuesCFM[i] = calibItems[i].CfmPeak;
					report.ValuesAct[i] = calibItems[i].DevPeak;
				}
			}

			report.ForceUnitIndex = 0; // This is forced to LBS for now.

			// This will prompt for a file name and location, and open the file.
			report.CreateReportPDF(_calibrate.CalibrationInfo, _cfmChannel.Number, "CFM Calibration Report");
		}

		/// <summary>
		/// On calibration value text change.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTextChanged(object sender, EventArgs e)
		{
			var txt = sender as TextBox;
			if (txt != null)
			{
				// TabIndex doubles as the row index. It must stay 0 to 7 in the designer to match
				// _listResetBtn.
				var index = txt.TabIndex;
				_listResetBtn[index].Visible = txt.Text.Length > 0;
			}
		}

		/// <summary>
		/// On reset click.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnResetClick(object sender, EventArgs e)
		{
			var btn = sender as Button;
			if (btn != null)
			{
				// The designer sets Tag to the row index as a string ("0" to "7").
				int index = int.Parse(btn.Tag.ToString());
				_listCalibValue[index].Text = "";
				ResetData(index);
			}
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			_model.NewDataResponseArrived -= OnNewDataResponse;

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion
	}
}

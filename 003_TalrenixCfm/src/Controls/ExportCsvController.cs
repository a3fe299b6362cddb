/*
 * Drives a dialog that exports a log file to CSV. A log path comes from the constructor or the
 * browse dialog, and InitExportUI then proposes a free CSV name in the same folder. The Export
 * button hands both paths, with the channel and record options, to a CfmLogExporter. _logPath and
 * _csvPath are the state that export and browsing share. _exporter is created by Export and
 * cleared on cancel or finish, so progress updates, Cancel, Close and the parent's disposal can
 * tell whether work is in flight. Completion arrives through OnExporter_Finished, which restores
 * the controls and raises ExportSuccess.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Communications.Logging;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controls
{
	/// <summary>
	/// This class handles Logging Exporting.
	/// </summary>
	public class ExportCsvController : ITranslatable
	{
		#region Fields/Parent

		#region Buttons
		private Button _btnBrowseCsv;
		private Button _btnBrowseLog;
		private Button _btnClose;
		private Button _btnExport;
		private Button _btnCancel;
		#endregion

		#region Texts/Labels
		private TextBox _txtCsvPath;
		private TextBox _txtLogPath;
		private TextBox _txtChanNum;
		private Label _lblTargetCsv;
		private Label _lblLogFile;
		private Label _lblProgress;
		private Label _lblProgValue;
		private Label _lblChannel;
		private Label _lblRecID;
		#endregion

		#region Numeric
		private NumericUpDown _numRecID;
		private RadioButton _rdoLogData;
		private RadioButton _rdoSettings;
		private CheckBox _chkAutoSplit;
		#endregion

		#region Etc

		private GroupBox _groupOptions;
		private string _logPath;
		private string _csvPath;
		private List<CfmLogEntry> _entries;
		private CfmLogExporter _exporter;
		private Control _parent;
		private ProgressBar _progress;
		private LogHeader _logHeader;

		/// <summary>
		/// Default directory path when opening FileBrowser dialog.
		/// </summary>
		public string InitialDir { get; set; }
		#endregion
		#endregion

		#region Events

		/// <summary>
		/// Fires when log entries begin parsing
		/// </summary>
		public event EventHandler LogBegin;

		/// <summary>
		/// Fires when all log entries are parsed
		/// </summary>
		public event EventHandler LogEnd;

		/// <summary>
		/// Fires on Export success
		/// </summary>
		public event EventHandler ExportSuccess;

		#endregion

		#region Ctor
		/// <summary>
		/// Ctor
		/// Call this constructor when source log file specified
		/// </summary>
		/// <param name="parent">Parent to the ExportCSVController (usually UP_Logging parent)</param>
		/// <param name="sourceFile">Optional path to source log file if specified.</param>
		/// <param name="initDir">The directory to open when prompting to select a log file.</param>
		/// <param name="channelNum">The CFM Channel to export data for.</param>
		/// <param name="recID">Specific settings version to export from the log file</param>
		public ExportCsvController(Control parent, string sourceFile, string initDir, int channelNum, int recID = 1)
		{
			//Populate fields using Field name == Control name
			ReflectionCache.SetFields (this, parent);
			_parent = parent;
			// Disposing the window any way at all cancels a running export, since the form can no
			// longer be kept open at that point.
			_parent.Disposed += (s, e) => { if (_exporter != null) _exporter.Cancel(); };

			//init
			_btnBrowseCsv.Click += OnBrowseCsv;
			_btnBrowseLog.Click += OnBrowseLog;
			_btnClose.Click += OnClose;
			_btnExport.Click += OnExport;
			_btnCancel.Click += OnCancel;

			// Both radio buttons share one handler, which tells them apart by their Tag.
			_rdoLogData.Click += OnRadLogData_Click;
			_rdoSettings.Click += OnRadLogData_Click;

			_numRecID.Value = recID;
			_lblProgValue.Text = "";
			_lblProgValue.Visible = false;
			_lblProgress.Visible = false;
			_progress.Visible = false;
			_btnCancel.Visible = false;
			_txtChanNum.Text = channelNum.ToString();
			InitialDir = initDir;

			// With no source file, the log and CSV paths stay unset until the user browses, so
			// Export reports missing paths.
			if (!string.IsNullOrEmpty(sourceFile))
			{
				_txtLogPath.Text = Path.GetFileName(sourceFile);
				// Path.Combine returns sourceFile unchanged when it is already rooted, so bare
				// names and full paths both work; InitExportUI replaces the text set above with
				// the name without its extension.
				_logPath = Path.Combine(initDir, sourceFile);

				_btnBrowseCsv.Enabled = _logPath.Length > 0;
				InitExportUI(_logPath);
			}

			Translate(CfmOps.RM, ResourceManager.CultureInfo);
		}
		#endregion

		#region Methods
		private void OnRadLogData_Click(object sender, EventArgs e)
		{
			var rad = sender as RadioButton;
			if (rad != null && rad.Tag != null)
			{
				// The record ID box is enabled only while Settings is selected: clicking the
				// button tagged "Settings" enables the box when that button is checked, and
				// clicking the other button disables it when that one is checked.
				_numRecID.Enabled = rad.Tag.Equals("Settings") ? rad.Checked : !rad.Checked;
			}
		}

		private void OnCancel(object sender, EventArgs e)
		{
			if (_exporter != null)
			{
				_exporter.Cancel();
				_progress.Visible = false;
				_btnCancel.Visible = false;
				_btnExport.Enabled = true;
				// Clearing _exporter makes the EntryParsed handler ignore any progress events that
				// arrive after cancelling.
				_exporter = null;
			}
		}

		private void OnClose(object sender, EventArgs e)
		{
			if (_exporter != null && _exporter.IsRunning)
			{
				var result = MessageBox.Show(CfmOps.RM.GetString("EX_msgExporting"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

				// Setting DialogResult to None keeps the form open, so the running export
				// continues.
				if (result == DialogResult.No)
				{
					(_parent as Form).DialogResult = DialogResult.None;
					return;
				}
				_exporter.Cancel();
			}

			// Disposing also fires the constructor's Disposed handler, which cancels the exporter
			// again if it is still set.
			_parent.Dispose();
		}

		private void OnExport(object sender, EventArgs e)
		{
			_btnExport.Enabled = false;

			if (!string.IsNullOrWhiteSpace(_csvPath))
			{
				// Rebuilds the path from the current CSV folder and the name typed in the text
				// box, so a renamed file keeps the folder chosen earlier.
				_csvPath = Path.Combine(Path.GetDirectoryName(_csvPath), _txtCsvPath.Text);
			}

			if (string.IsNullOrEmpty(_logPath) || string.IsNullOrEmpty(_csvPath))
			{
				MessageBox.Show(CfmOps.RM.GetString("EX_msgNoPaths"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				_btnExport.Enabled = true;
				return;
			}

			_progress.Visible = true;
			_lblProgValue.Visible = true;
			_lblProgress.Visible = true;
			_btnCancel.Visible = true;

			_exporter = new CfmLogExporter(_logPath, _csvPath, _entries, _logHeader, _parent);

			// The suffix is looked up once here and reused by every progress update.
			string recs = CfmOps.RM.GetString("EX_records");
			_exporter.EntryParsed += (a, b) =>
			{
				if (_exporter != null)
				{
					_lblProgValue.Text = string.Format("{0} {1}", _exporter.CurrentIndex, recs);
				}
			};

			_exporter.Finished += OnExporter_Finished;

			int chan;

			// Blank or non-numeric channel text falls back to 1 and is written back to the box,
			// and a parsed 0 also becomes 1: "abc" and "0" both export channel 1, while "-3"
			// passes through as -3.
			if (string.IsNullOrWhiteSpace(_txtChanNum.Text) || !int.TryParse(_txtChanNum.Text, out chan))
			{
				_txtChanNum.Text = "1";
				chan = 1;
			}
			else
			{
				chan = int.Parse(_txtChanNum.Text);
			}

			if(chan == 0)
			{
				chan = 1;
			}

			_exporter.Start(_rdoLogData.Checked, _chkAutoSplit.Checked, chan, (int)_numRecID.Value);
		}

		private void OnExporter_Finished(object sender, EventArgs e)
		{
			// The exporter reports its outcome by passing a boxed bool as sender; any other sender
			// leaves the controls unchanged.
			if (sender is bool)
			{
				bool success = (bool)sender;
				_progress.Visible = false;
				_btnCancel.Visible = false;
				_lblProgValue.Visible = false;
				_lblProgress.Visible = false;

				if (success)
				{
					MessageBox.Show(CfmOps.RM.GetString("EX_msgSuccess"), "ForceView3", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}

				_btnExport.Enabled = true;
				_exporter = null;

				// ExportSuccess is raised for failed exports too, with the bool outcome as sender.
				if (ExportSuccess != null)
				{
					ExportSuccess(success, null);
				}

				if (success)
				{
					// Opening the output folder is best effort; any failure from starting Explorer
					// is ignored, so a finished export is not turned into an error.
					try
					{
						if (!string.IsNullOrWhiteSpace(_csvPath))
						{
							Process.Start("explorer.exe", "\"" + Path.GetDirectoryName(_csvPath) + "\"");
						}
					}
					catch
					{
					}
				}
			}
		}

		private void OnBrowseLog(object sender, EventArgs e)
		{
			using (var ofd = new OpenFileDialog())
			{
				ofd.InitialDirectory = InitialDir;
				ofd.Filter = "ForceView Log File|*.fvdb";

				if (ofd.ShowDialog() == DialogResult.OK)
				{
					_logPath = ofd.FileName;
					InitExportUI(_logPath);
				}
			}
		}

		/// <summary>
		/// Set control initial settings and display name of the log file
		/// Suggest a new CSV name and set proper flags on controls
		/// </summary>
		/// <param name="logPath"></param>
		private void InitExportUI(string logPath)
		{
			_btnBrowseCsv.Enabled = _logPath.Length > 0;
			var dir = Path.GetDirectoryName(logPath);
			var baseName = Path.GetFileNameWithoutExtension(logPath);

			_txtLogPath.Text = (baseName);

			//suggest a destination CSV for the log file
			var suggestCount = Directory.GetFiles(dir, baseName + "*.csv").Length;
			var suggestName = baseName + ".csv";
			var suggestPath = Path.Combine(dir, suggestName);

			while (suggestCount > 0)
			{
				suggestName = string.Format("{0}({1}).csv", baseName, suggestCount);
				suggestPath = Path.Combine(dir, suggestName);

				if (!File.Exists(suggestPath))
				{
					break;
				}
				++suggestCount;
			}

			_csvPath = suggestPath;
			_txtCsvPath.Enabled = true;
			_txtCsvPath.Text = suggestName;
			_btnExport.Enabled = true;

			// The next log browse opens in the folder of the chosen log.
			InitialDir = dir;
		}

		private void OnBrowseCsv(object sender, EventArgs e)
		{
			using (var sfd = new SaveFileDialog())
			{
				sfd.Filter = "Comma Separated Value|*.csv";

				// Prefills the save dialog with the name typed in the box; _csvPath takes that
				// name here even if the dialog is then cancelled.
				if (!string.IsNullOrWhiteSpace(_csvPath))
				{
					var dir = Path.GetDirectoryName(_csvPath);
					_csvPath = Path.Combine(dir, _txtCsvPath.Text);
					sfd.FileName = Path.GetFileName(_csvPath);
				}

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					_csvPath = sfd.FileName;
					_txtCsvPath.Text = Path.GetFileName(_csvPath);
					_btnExport.Enabled = true;
				}
			}
		}
		#endregion

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			_btnBrowseCsv.Text = resources.GetString("EX_SaveAs", culture) + "...";
			_btnBrowseLog.Text = resources.GetString("EX_Browse");
			_btnClose.Text = resources.GetString("UM_Close");
			_btnExport.Text = resources.GetString("EX_Export");
			_lblLogFile.Text = resources.GetString("EX_FVLogFile");
			_lblProgress.Text = resources.GetString("EX_Progress");
			_lblTargetCsv.Text = resources.GetString("EX_TargetCsvFile");
			_lblChannel.Text = resources.GetString("LV_Channel") + ":";

			_groupOptions.Text = resources.GetString("EX_DataToExport");
			_rdoLogData.Text = resources.GetString("EX_LogData");
			_rdoSettings.Text = resources.GetString("EX_Settings");
			_lblRecID.Text = resources.GetString("EX_RecordID");
			_chkAutoSplit.Text = resources.GetString("EX_AutoSplit");

			_parent.Text = resources.GetString("EX_Title");
        }
	}
}

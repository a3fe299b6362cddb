/*
 * Shows the progress of an automatic tolerance-calculation batch and lets the user delete the
 * latest sample or cancel the run. Progress is the number of samples taken minus the number
 * deleted. The host calls InitializeATC with the batch size, UpdateProgress(true) for each new
 * sample, and OnDeleteSample after it handles a delete request. Control changes are posted to the
 * UI thread with BeginInvoke, so the control's handle must exist before these methods are called.
 */
using System;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace ForceView
{
    public partial class ATCControl : UserControl
    {
        #region Constructor, Properties
        public delegate void DeleteATC(int sampleIndex);

        public delegate void ATCComplete();

        public delegate void CancelATC(Boolean generateReport);

        public ATCControl()
        {
            InitializeComponent();
            // Replaces the designer texts with localized ones and loads the label prefix that
            // UpdateProgress puts before the count.
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        private int _sampleNo;

        public int SampleCount
        {
            get { return _sampleNo; }
        }

        private int _deleteCount;

        public int DeletedCount
        {
            get { return _deleteCount; }
        }

        public int MaxBatch { get; set; }

        #endregion
        #region Public + Events

        public event CancelATC RaiseEvent_CancelATC;
        public event DeleteATC RaiseEvent_DeleteATC;
        public event ATCComplete RaiseEvent_ATCComplete;
        #endregion

        #region SubFunctions

        public void InitializeATC(Int32 batchSize)
        {
            _sampleNo = 0;
            _deleteCount = 0;
            // A batch size of 0 turns logging off: the buttons are disabled and UpdateProgress
            // shows the disabled text.
            _progBatch.Maximum = batchSize;
            MaxBatch = batchSize;
            this.EnableATC(batchSize > 0);
            this.UpdateProgress();

        }

        public void EnableATC(Boolean enable = true)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                _cmdDelete.Enabled = enable;
                _cmdCancelATC.Enabled = enable;
            }));
        }

		#endregion
		#region Buttons

        private void _cmdDelete_Click(object sender, EventArgs e)
        {
            if (_sampleNo > 0 && RaiseEvent_DeleteATC != null)
            {
                // Passes the index of the most recent sample; the deleted count changes only when
                // the host calls OnDeleteSample.
                RaiseEvent_DeleteATC(_sampleNo - 1);
            }
        }

        public void OnDeleteSample()
        {
            _deleteCount += 1;
            // The cap keeps progress (samples minus deletions) from going below zero.
            if (_deleteCount > _sampleNo)
            {
                _deleteCount = _sampleNo;
            }
            this.UpdateProgress();
        }
        private void _cmdCancelATC_Click(object sender, EventArgs e)
        {
            if (RaiseEvent_CancelATC != null) RaiseEvent_CancelATC(true);
        }
        #endregion
        #region UpdateProgress

        internal void UpdateProgress(Boolean autoIncrement = false)
        {
            // A new sample is counted only while net progress is below the batch size; e.g.
            // MaxBatch 5 with 3 samples and 1 deleted gives 2 < 5, so the sample count becomes 4.
            if (autoIncrement && MaxBatch > 0 && this._sampleNo - this._deleteCount < MaxBatch)
            {
                this._sampleNo++;
            }
            // The value is captured before posting, so the UI step shows the count as it was when
            // this call was made.
            var progValue = this._sampleNo - this._deleteCount;
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (MaxBatch > 0)
                {
                    _lblProgress.Text = this._sampleText + String.Format(" {0} / {1}", progValue, MaxBatch);
                    _progBatch.Value = progValue;
                    // The completion text replaces the count and ATCComplete is raised on the UI
                    // thread; it fires again on any later call while progress stays at the
                    // maximum.
                    if (progValue >= MaxBatch)
                    {
                        _lblProgress.Text = Program.RM.GetString("ATC_Logging_Complete");
                        if (RaiseEvent_ATCComplete != null) RaiseEvent_ATCComplete();
                    }
                }
                else
                {
                    _lblProgress.Text = Program.RM.GetString("ATC_Logging_Disabled");
                    _progBatch.Value = 0;
                }
                _cmdDelete.Enabled = (progValue) > 0;
            }));
        }
		#endregion
        private String _sampleText;
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _sampleText = resources.GetString("CC_SampleOf");

            _lblATC.Text = resources.GetString("CC_AutomaticTolCalculations");
            _cmdDelete.Text = resources.GetString("CC_DeleteSample");
            _cmdCancelATC.Text = resources.GetString("CC_CancelATC");
        }
    }
}

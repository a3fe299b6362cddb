/*
 * Shows the running crimp sample count, a reference image for the current process step, and action
 * buttons that appear as samples build up. The owner pushes state in through LoadImage and
 * UpdateTotals; the Reject, Clear All and Proceed buttons raise events so the owner does the work.
 * Labels are translated when the control is built.
 */
using System;
using System.Windows.Forms;

namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    public partial class CrimpsStats : UserControl
    {
        #region Constructors

        public CrimpsStats()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and buttons that Translate
            // writes to.
            Translate(Library.CfmOps.RM, Utilities.ResourceManager.CultureInfo);
        }

        void Translate(Utilities.ResourceManager rM, System.Globalization.CultureInfo cultureInfo)
        {
            _lblTotalCrimps.Text = rM.GetString("tmv_CrimpSamples", cultureInfo) + ":";
            // Only the first label passes cultureInfo; the others use the resource manager's
            // default culture lookup.
            _cmdReject.Text = rM.GetString("tmv_RejectSample");
            _cmdReset.Text = rM.GetString("tmv_ClearAll");
            _cmdProceed.Text = rM.GetString("tmv_Proceed") + "...";
        }

        #endregion

        #region Events

        public event EventHandler RejectSample;
        public event EventHandler ResetSampleCount;
        public event EventHandler Proceed;
    
        #endregion

        #region Public

        public void LoadImage(TermProcess process)
        {
            switch (process.ProcessStep)
            {
                case Process.MakeEmptyCrimps:
                    _picImage.Image = Properties.Resources.crimp_empty_512;
                    break;

                case Process.MakeInsulationCrimps:
                    _picImage.Image = Properties.Resources.crimp_insul_512;
                    break;

                case Process.MakeMissingStrands:
                    _picImage.Image = Properties.Resources.crimp_missing_512;
                    break;

                // Any step not listed above, including normal crimping, shows the good-crimp
                // image.
                default:
                    _picImage.Image = Properties.Resources.crimp_good_512;
                    break;
            }
        }

        public void UpdateTotals(TermProcess process, ViewState viewState)
        {
            // Before the handle exists the update is dropped. BeginInvoke moves the update onto
            // the UI thread, so callers on other threads can use it.
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    _lblCountTotal.Text = $"{process.TotalSamples}";
                    // Example: TotalSamples 3 and TotalNeeded 5 in live view shows Clear All and
                    // Reject but hides Proceed; at 5, Proceed appears and takes focus.
                    _cmdReset.Visible = process.TotalSamples > 0 && viewState == ViewState.LiveView;
                    _cmdReject.Visible = process.TotalSamples > 0 && viewState == ViewState.LiveView;
                    _cmdProceed.Visible = process.TotalSamples >= process.TotalNeeded;
                    if (_cmdProceed.Visible) _cmdProceed.Focus();
                });
            }
        }

        public void ShowRestartButton(bool show = true)
        {
            _cmdRestart.Visible = show;
        }
        #endregion

        #region Event Handlers

        void OnRejectSample(object sender, EventArgs e)
        {
            // Events are raised with null EventArgs.
            RejectSample?.Invoke(this, null);
        }

        void OnReset(object sender, EventArgs e)
        {
            if (MessageBox.Show(Library.CfmOps.RM.GetString("tmv_ClearCount"),
                @"ForceView3", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Raised only after the user confirms with Yes.
                ResetSampleCount?.Invoke(this, null);
            }
        }

        void OnProceedNext(object sender, EventArgs e)
        {
            Proceed?.Invoke(this, null);
        }
        #endregion
    }
}

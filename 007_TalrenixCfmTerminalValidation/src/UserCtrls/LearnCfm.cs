/*
 * A WinForms control that lets an operator put a CFM channel into learn mode and then move on once
 * learning finishes. The constructor sets translated captions, enables the Learn button only if
 * the channel is connected, and follows later connection changes. A successful Learn call sets
 * IsLearnInitialized and raises LearnModeSet. UpdateStatus, given a TermProcess, shows the
 * learning label and, after completion, reveals Proceed, whose click raises Proceed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    public partial class LearnCfm : UserControl
    {
        public event EventHandler LearnModeSet;
        public event EventHandler Proceed;

        public bool IsLearnInitialized { get; set; }
        private CfmChannel _cfmChannel;

        public LearnCfm(CfmChannel cfmChannel)
        {
            InitializeComponent();
            Translate(CfmOps.RM, Utilities.ResourceManager.CultureInfo);
            EnableControls(cfmChannel != null && cfmChannel.Connected);
            // A null channel leaves the button disabled, and later clicks and status updates skip
            // all channel work.
            _cfmChannel = cfmChannel;
            if (cfmChannel != null)
            {
                cfmChannel.CfmModel.ConnectionStateChanged += OnCfmModel_ConnectionStateChanged;
            }
        }

        private void OnCfmModel_ConnectionStateChanged(object sender, Utilities.ConnectionStateEventArgs value)
        {
            EnableControls(value.ConnectionState == Utilities.ConnectionState.Connected);
        }

        public void EnableControls(bool enable = true)
        {
            // Off the UI thread the call is re-posted through BeginInvoke; if no handle exists
            // yet, nothing changes.
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(() => EnableControls(enable)));
                    return;
                }
            }
            else
            {
                _cmdLearn.Enabled = enable;
            }
        }

        private void Translate(Utilities.ResourceManager rM, System.Globalization.CultureInfo cultureInfo)
        {
            _cmdLearn.Text = rM.GetString("tmv_LearnCFM", cultureInfo);
            _cmdProceed.Text = rM.GetString("tmv_Proceed") + "...";
            _lblLearning.Text = rM.GetString("CI_Learning") + "...";
        }
        
        private void OnLeanCfm(object sender, EventArgs e)
        {
            if (_cfmChannel != null && _cfmChannel.Learn())
            {
                IsLearnInitialized = true;
                LearnModeSet?.Invoke(this, null);
            }

        }

        public void UpdateStatus(TermProcess process)
        {
            bool learnInProcess = false;
            if (_cfmChannel != null)
            {
                if (_cfmChannel.Memory.ChannelSettings != null)
                {
                    // The stored limit is scaled down by ten, so 25 becomes 2.5.
                    process.CdaLimit = _cfmChannel.Memory.ChannelSettings.TolGcdaLimit / 10f;
                }
                // With no peek snapshot, learning counts as unfinished.
                bool cfmModeLearnIncomplete = _cfmChannel.MemoryPeek != null ? (_cfmChannel.MemoryPeek.Mode != Protocol.Mode.Run) : true;
                // True only when the learn response reports Left, memory mode is neither Auto nor
                // Run, and the peek mode is not Run.
                learnInProcess = (process.CurveLearnResp != null && process.CurveLearnResp.Mode == Protocol.Mode.Left && _cfmChannel.Memory.Mode != Protocol.Mode.Auto && _cfmChannel.Memory.Mode != Protocol.Mode.Run) & cfmModeLearnIncomplete;
            }

            _lblLearning.Visible = learnInProcess & !process.IsComplete;
            // Completion alone is not enough: Proceed appears only after a successful Learn click.
            if (process.IsComplete && IsLearnInitialized)
            {
                _cmdProceed.Visible = true;
            }
            else
            {
                _cmdProceed.Visible = false;
            }

            if (_cmdProceed.Visible)
            {
                _cmdProceed.Focus();
            }
        }

        private void OnProceedNext(object sender, EventArgs e)
        {
            Proceed?.Invoke(this, null);
        }
    }
}

/*
 * Abstract user control that shows one user's privileges as a username and password pair plus two
 * groups of check boxes, one for functions and one for control visibility. The designer part
 * builds the controls and wires each change event to an abstract handler declared here, so a
 * derived class decides what a toggle or an edited text box does. Callers use Set to enable one
 * privilege's control, SetAll to lock or unlock the whole form, CheckAll to tick or clear every
 * box, and Translate to relabel it from resources. None of these public methods reads check state
 * back; derived classes do that through the protected fields.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controls
{
    public abstract partial class BaseUserPrivileges : UserControl, ITranslatable
    {
        #region Clean Handlers

        /// <summary>
        /// These handlers are subscribed in InitializeComponent. Some boxes use CheckStateChanged
        /// and others (chkConfig, chkAdvConfig, chkSystemTray and the visibility boxes) use
        /// CheckedChanged; for a two-state box both events fire on each toggle. They also fire when
        /// code sets Checked, so CheckAll and derived code can trigger them.
        /// </summary>
        protected abstract void OnCheckLearn(object sender, EventArgs e);
        protected abstract void OnCheckConfiguration(object sender, EventArgs e);
        protected abstract void OnCheckAdvConfig(object sender, EventArgs e);
        protected abstract void OnCheckRealtime(object sender, EventArgs e);
        /// <summary>
        /// The username and password handlers are attached to Validated, not TextChanged. They run
        /// once focus leaves the text box and validation succeeds, not on each keystroke.
        /// </summary>
        protected abstract void OnUsernameChanged(object sender, EventArgs e);
        protected abstract void OnPasswordChanged(object sender, EventArgs e);
        protected abstract void OnCheckClearCounters(object sender, EventArgs e);
        protected abstract void OnCheckProfiler(object sender, EventArgs e);
        protected abstract void OnCheckResetDefaults(object sender, EventArgs e);
        protected abstract void OnCanMovePopups(object sender, EventArgs e);
        protected abstract void OnAutogen(object sender, EventArgs e);
        protected abstract void OnChangeConnection(object sender, EventArgs e);
        protected abstract void OnProgramOptions(object sender, EventArgs e);
        protected abstract void OnInterface(object sender, EventArgs e);
        protected abstract void OnGrossLimits(object sender, EventArgs e);
        protected abstract void OnShowLearnBtn(object sender, EventArgs e);
        protected abstract void OnShowPartNoBtn(object sender, EventArgs e);
        protected abstract void OnShowAnalsysisBtn(object sender, EventArgs e);
        protected abstract void OnShowLogBtn(object sender, EventArgs e);
        protected abstract void OnShowCfmBtn(object sender, EventArgs e);
        protected abstract void OnShowClearBtn(object sender, EventArgs e);
        protected abstract void OnShowMaintBtn(object sender, EventArgs e);
        protected abstract void OnShowPopupBtn(object sender, EventArgs e);

        /// <summary>
        /// chkATCBatchLog starts hidden in the designer, and Set, SetAll, CheckAll and Translate
        /// never touch it. This handler runs only when a derived class shows or checks that box.
        /// </summary>
        protected abstract void OnATCBatchLog(object sender, EventArgs e);
        protected abstract void OnSystemTray(object sender, EventArgs e);
        protected abstract void OnAllowZeroCdaL(object sender, EventArgs e);

        #endregion

        #region Constructors

        /// <summary>
        /// Protected because the class is abstract. InitializeComponent creates every control and
        /// subscribes the abstract handlers, so the controls exist before any derived constructor
        /// body runs.
        /// </summary>
        protected BaseUserPrivileges()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Sets Enabled on the one control tied to pc and never changes Checked, so no handler
        /// fires. A privilege value that has no case leaves every control unchanged.
        /// </summary>
        public void Set(CfmUser.Privilege pc, bool enabled)
        {
            switch (pc)
            {
                case CfmUser.Privilege.Learn:
                    chkLearn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Configuration:
                    chkConfig.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Counters:
                    chkCounters.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Realtime:
                    chkRealtime.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Profiler:
                    chkProfiler.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ResetDefaults:
                    chkResetDefaults.Enabled = enabled;
                    break;
                case CfmUser.Privilege.MovePopups:
                    chkMovePopups.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Autogen:
                    chkAutogen.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Connection:
                    chkConnection.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ProgramOptions:
                    chkProgramOptions.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Interface:
                    chkInterface.Enabled = enabled;
                    break;
                // Gross Change Limit stays usable while Configuration is enabled, whatever value
                // is passed. chkConfig.Enabled is read at the moment of the call, so order
                // matters. Set(Configuration, true) followed by Set(SPCGrossAdj, false) leaves the
                // box enabled. Run in the reverse order with Configuration at first disabled, it
                // ends disabled.
                case CfmUser.Privilege.SPCGrossAdj:
                    chkGrossChgLimit.Enabled = enabled || chkConfig.Enabled;
                    break;
                case CfmUser.Privilege.SysemTray:
                    chkSystemTray.Enabled = enabled;
                    break;
                case CfmUser.Privilege.AdvCDALZero:
                    chkAdvCdaLZero.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowLearnBtn:
                    chkShowLearnBtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowPartNoBtn:
                    chkShowPartNoBtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowAnalysisBtn:
                    chkShowAnalysisBtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowLogBtn:
                    chkShowLogBtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowCfmBtn:
                    chkShowCfmBtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowCleanBtn:
                    chkShowClearbtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowMaintBtn:
                    chkShowMaintBtn.Enabled = enabled;
                    break;
                case CfmUser.Privilege.ShowPopupBtn:
                    chkShowPopupBtn.Enabled = enabled;
                    break;
                // These cases toggle Enabled, while SetAll toggles ReadOnly. The two properties
                // are independent, so a text box disabled here stays disabled after SetAll(true).
                case CfmUser.Privilege.Username:
                    txtUsername.Enabled = enabled;
                    break;
                case CfmUser.Privilege.Password:
                    txtPassword.Enabled = enabled;
                    break;
                case CfmUser.Privilege.AdvConfig:
                    chkAdvConfig.Enabled = enabled;
                    break;

            }
        }

        /// <summary>
        /// Locks or unlocks the whole form in one call. The text boxes become read-only rather than
        /// disabled, so their text can still be selected. Every check box except chkATCBatchLog
        /// gets the same Enabled value. SetAll(true) therefore also enables Gross Change Limit
        /// without the Configuration rule that Set applies.
        /// </summary>
        public void SetAll(bool enabled)
        {
            txtUsername.ReadOnly = !enabled;
            txtPassword.ReadOnly = !enabled;
            chkLearn.Enabled = enabled;
            chkConfig.Enabled = enabled;
            chkAdvConfig.Enabled = enabled;
            chkCounters.Enabled = enabled;
            chkRealtime.Enabled = enabled;
            chkProfiler.Enabled = enabled;
            chkResetDefaults.Enabled = enabled;
            chkMovePopups.Enabled = enabled;
            chkAutogen.Enabled = enabled;
            chkConnection.Enabled = enabled;
            chkProgramOptions.Enabled = enabled;
            chkInterface.Enabled = enabled;
            chkGrossChgLimit.Enabled = enabled;
            chkSystemTray.Enabled = enabled;
            chkAdvCdaLZero.Enabled = enabled;
            chkShowLearnBtn.Enabled = enabled;
            chkShowPartNoBtn.Enabled = enabled;
            chkShowAnalysisBtn.Enabled = enabled;
            chkShowLogBtn.Enabled = enabled;
            chkShowCfmBtn.Enabled = enabled;
            chkShowClearbtn.Enabled = enabled;
            chkShowMaintBtn.Enabled = enabled;
            chkShowPopupBtn.Enabled = enabled;

        }

        /// <summary>
        /// Assigns the same Checked value to every check box except chkATCBatchLog and leaves the
        /// text boxes alone. Each box whose value actually changes raises its handler, in the order
        /// written here. The Configuration handler therefore runs before the Gross Change Limit
        /// handler, and boxes already in the target state raise nothing.
        /// </summary>
        public void CheckAll(bool check)
        {
            chkLearn.Checked = check;
            chkConfig.Checked = check;
            chkAdvConfig.Checked = check;
            chkCounters.Checked = check;
            chkRealtime.Checked = check;
            chkProfiler.Checked = check;
            chkResetDefaults.Checked = check;
            chkMovePopups.Checked = check;
            chkAutogen.Checked = check;
            chkConnection.Checked = check;
            chkProgramOptions.Checked = check;
            chkInterface.Checked = check;
            chkGrossChgLimit.Checked = check;
            chkSystemTray.Checked = check;
            chkAdvCdaLZero.Checked = check;
            chkShowLearnBtn.Checked = check;
            chkShowPartNoBtn.Checked = check;
            chkShowAnalysisBtn.Checked = check;
            chkShowLogBtn.Checked = check;
            chkShowCfmBtn.Checked = check;
            chkShowClearbtn.Checked = check;
            chkShowMaintBtn.Checked = check;
            chkShowPopupBtn.Checked = check;
        }

        /// <summary>
        /// Replaces captions with strings looked up for culture. The Learn box reuses the
        /// IO_InputTypeLearn key instead of a UM_ key. chkInterface and chkATCBatchLog are not
        /// relabelled and keep their designer text.
        /// </summary>
        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            lblPassword.Text = resources.GetString("login_Password", culture);
            lblUsername.Text = resources.GetString("login_Username", culture);
            grpFunction.Text = resources.GetString("UM_Functionality", culture);
            grpVisible.Text = resources.GetString("UM_Visibility", culture);
            chkAutogen.Text = resources.GetString("UM_Autogen", culture);
            chkConfig.Text = resources.GetString("UM_Configuration", culture);
            chkAdvConfig.Text = resources.GetString("UM_AdvConfig", culture);
            chkConnection.Text = resources.GetString("UM_Connection", culture);
            chkCounters.Text = resources.GetString("UM_ClearCounters", culture);
            chkLearn.Text = resources.GetString("IO_InputTypeLearn", culture);
            chkMovePopups.Text = resources.GetString("UM_MovePopups", culture);
            chkProfiler.Text = resources.GetString("UM_Profiler", culture);
            chkProgramOptions.Text = resources.GetString("UM_ProgramOptions", culture);
            chkRealtime.Text = resources.GetString("UM_Realtime", culture);
            chkResetDefaults.Text = resources.GetString("UM_ResetDefaults", culture);
            chkGrossChgLimit.Text = resources.GetString("UM_GrossChgLimit", culture);
            chkSystemTray.Text = resources.GetString("UM_RestoreSystemTray", culture);
            chkAdvCdaLZero.Text = resources.GetString("UM_AllowZeroCdaL", culture);
            chkShowLearnBtn.Text = resources.GetString("UM_ShowLearnBtn", culture);
            chkShowPartNoBtn.Text = resources.GetString("UM_ShowPartNoBtn", culture);
            chkShowAnalysisBtn.Text = resources.GetString("UM_ShowAnalysisBtn", culture);
            chkShowLogBtn.Text = resources.GetString("UM_ShowLogBtn", culture);
            chkShowCfmBtn.Text = resources.GetString("UM_ShowCfmBtn", culture);
            chkShowClearbtn.Text = resources.GetString("UM_ShowClearbtn", culture);
            chkShowMaintBtn.Text = resources.GetString("UM_ShowMaintBtn", culture);
            chkShowPopupBtn.Text = resources.GetString("UM_ShowPopupBtn", culture);
        }
        #endregion
    }
}

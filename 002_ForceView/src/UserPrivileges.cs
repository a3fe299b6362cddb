/*
 * Edits one user's privileges by keeping the caller's user object and a cloned working copy.
 * SetUser loads a user, clones it, and fills the text boxes and check boxes from it. Each change
 * handler then writes its control's value into the clone only. Some handlers tie boxes together:
 * turning advanced configuration or zero CdaL on turns configuration on, and turning configuration
 * off clears advanced configuration. Commit copies the clone back into the caller's object, which
 * the CfmUser property returns, so that object sees no edits until Commit runs.
 */
using System;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using System.Reflection;
using Talrenix.Cfm.Controls;

namespace ForceView
{
    public class UserPrivileges : BaseUserPrivileges
    {
        /// <summary>
        /// Shown in the password box in place of the stored password, so the real password is never
        /// put into the text box.
        /// </summary>
        private const string PasswordHide = "cows are cool";

        /// <summary>
        /// The object handed to SetUser, left as it is until Commit copies the working copy into
        /// it.
        /// </summary>
        private CfmUser _original;
        /// <summary>
        /// Working copy that the change handlers write into.
        /// </summary>
        private CfmUser _user;

        public UserPrivileges()
        {
            // Each private instance field found for this type that holds a CheckBox gets AutoSize
            // turned on; the as-cast yields null for fields of other types, so those are passed
            // over.
            foreach (FieldInfo f in Talrenix.Utilities.ReflectionCache.GetPrivateInstanceFields( typeof(UserPrivileges)))
            {
                CheckBox box = f.GetValue(this) as CheckBox;

                if (box != null)
                {
                    box.AutoSize = true;
                }
            }

            // Starts the control with a blank user, so _user and _original are set before any
            // caller's SetUser.
            CfmUser defaultUser = new CfmUser(null);
            defaultUser.Username = "";
            defaultUser.Password = "";
            SetUser( defaultUser );

            // The interface box is shown only when the registry setting allows it, but SetUser and
            // its handler still load and write its value.
            chkInterface.Visible = ForceViewRegistry.Interface;
        }

        public void SetUser( CfmUser u )
        {
            // The clone must exist before the boxes are set below, because setting Checked raises
            // the change handlers, which write into _user.
            _user = u.Clone() as CfmUser;
            _original = u;

            txtUsername.Text         = u.Username;
            txtPassword.Text         = PasswordHide;
            // Configuration is loaded before advanced configuration and zero CdaL, whose handlers
            // can turn the configuration box on.
            chkConfig.Checked        = u.Configuration;
            chkAdvConfig.Checked     = u.AdvConfig;
            chkCounters.Checked      = u.Counters;
            chkLearn.Checked         = u.Learn;
            chkProfiler.Checked      = u.Profiler;
            chkRealtime.Checked      = u.Realtime;
            chkResetDefaults.Checked = u.ResetDefaults;
            chkMovePopups.Checked    = u.MovePopups;
            chkAutogen.Checked       = u.Autogen;
            chkConnection.Checked    = u.Connection;
            chkProgramOptions.Checked = u.ProgramOptions;
            chkInterface.Checked      = u.Interface;
            chkSystemTray.Checked     = u.SysemTray;
            // The box shows checked when the user holds either the gross limit right or
            // configuration. For example, SPCGrossAdj false with Configuration true shows checked.
            chkGrossChgLimit.Checked  = u.SPCGrossAdj || u.Configuration;
            // What the box only shows is not granted by its change handler.
            _user.SPCGrossAdj         = u.SPCGrossAdj;
            chkAdvCdaLZero.Checked    = u.AllowZeroCdaL;
            chkShowLearnBtn.Checked   = u.ShowLearnBtn;
            chkShowPartNoBtn.Checked  = u.ShowPartNoBtn;
            chkShowAnalysisBtn.Checked = u.ShowAnalysisBtn;
            chkShowLogBtn.Checked     = u.ShowLogBtn;
            chkShowCfmBtn.Checked     = u.ShowCfmBtn;
            chkShowClearbtn.Checked   = u.ShowClearBtn;
            chkShowMaintBtn.Checked   = u.ShowMaintBtn;
            chkShowPopupBtn.Checked   = u.ShowPopupBtn;            
        }

        protected override void OnCheckConfiguration(object sender, EventArgs e)
        {
            // Clearing configuration also unchecks advanced configuration, and that box's handler
            // then clears AdvConfig in the working copy.
            _user.Configuration = chkConfig.Checked;

            if (!_user.Configuration)
            {
                chkAdvConfig.Checked = false;
            }
        }

        protected override void OnCheckAdvConfig(object sender, EventArgs e)
        {
            _user.AdvConfig = chkAdvConfig.Checked;
            // Advanced configuration needs configuration, so checking it checks the configuration
            // box, whose handler sets Configuration.
            if (_user.AdvConfig)
            {
                chkConfig.Checked = true;
            }
        }

        protected override void OnCheckLearn(object sender, EventArgs e)
        {
            _user.Learn = chkLearn.Checked;
        }

        protected override void OnCheckRealtime(object sender, EventArgs e)
        {
            _user.Realtime = chkRealtime.Checked;
        }

        protected override void OnCheckClearCounters(object sender, EventArgs e)
        {
            _user.Counters = chkCounters.Checked;
        }

        protected override void OnCheckProfiler(object sender, EventArgs e)
        {
            _user.Profiler = chkProfiler.Checked;
        }

        protected override void OnCheckResetDefaults(object sender, EventArgs e)
        {
            _user.ResetDefaults = chkResetDefaults.Checked;
        }

        protected override void OnCanMovePopups(object sender, EventArgs e)
        {
            _user.MovePopups = chkMovePopups.Checked;
        }

        protected override void OnAutogen(object sender, EventArgs e)
        {
            _user.Autogen = chkAutogen.Checked;
        }

        protected override void OnChangeConnection(object sender, EventArgs e)
        {
            _user.Connection = chkConnection.Checked;
        }

        protected override void OnProgramOptions(object sender, EventArgs e)
        {
            _user.ProgramOptions = chkProgramOptions.Checked;
        }

        protected override void OnInterface(object sender, EventArgs e)
        {
            _user.Interface = chkInterface.Checked;
        }

        protected override void OnPasswordChanged( object sender, EventArgs e )
        {
            // Any edit replaces the working copy's password with the box's full text.
            _user.Password = txtPassword.Text;
        }

        protected override void OnUsernameChanged( object sender, EventArgs e )
        {
            _user.Username = txtUsername.Text;
        }

        protected override void OnGrossLimits( object sender, EventArgs e )
        {
            _user.SPCGrossAdj = chkGrossChgLimit.Checked;
        }

        protected override void OnShowLearnBtn( object sender, EventArgs e )
        {
            _user.ShowLearnBtn = chkShowLearnBtn.Checked;
        }

        protected override void OnShowPartNoBtn( object sender, EventArgs e )
        {
            _user.ShowPartNoBtn = chkShowPartNoBtn.Checked;
        }

        protected override void OnShowAnalsysisBtn( object sender, EventArgs e )
        {
            _user.ShowAnalysisBtn = chkShowAnalysisBtn.Checked;
        }

        protected override void OnShowLogBtn( object sender, EventArgs e )
        {
            _user.ShowLogBtn = chkShowLogBtn.Checked;
        }

        protected override void OnShowCfmBtn( object sender, EventArgs e )
        {
            _user.ShowCfmBtn = chkShowCfmBtn.Checked;
        }

        protected override void OnShowClearBtn( object sender, EventArgs e )
        {
            _user.ShowClearBtn = chkShowClearbtn.Checked;
        }

        protected override void OnShowMaintBtn( object sender, EventArgs e )
        {
            _user.ShowMaintBtn = chkShowMaintBtn.Checked;
        }

        protected override void OnShowPopupBtn( object sender, EventArgs e )
        {
            _user.ShowPopupBtn = chkShowPopupBtn.Checked;
        }

        protected override void OnATCBatchLog( object sender, EventArgs e )
        {
        }

        protected override void OnSystemTray( object sender, EventArgs e )
        {
            _user.SysemTray = chkSystemTray.Checked;
        }

        protected override void OnAllowZeroCdaL( object sender, EventArgs e )
        {
            _user.AllowZeroCdaL = chkAdvCdaLZero.Checked;
            // As with advanced configuration, allowing zero CdaL forces the configuration box on.
            if( _user.AllowZeroCdaL ) { chkConfig.Checked = true; }
        }

        /// <summary>
        /// Returns the caller's object, which reflects edits only after Commit.
        /// </summary>
        public CfmUser CfmUser { get { return _original; } }

        public void Commit() 
        {
            // Copies the working copy into the object given to SetUser. _user is not replaced, so
            // later edits and Commits keep going to that same object.
            _original.CopyFrom( _user );
        }
    }
}

/*
 * Holds one user's name, password and a fixed array of 23 permission flags, each exposed as a
 * named property that maps to one array index. GenerateString writes the flags as a string of '0'
 * and '1' characters and GenerateUser reads that form back, but for the built-in account names
 * GenerateUser ignores the stored flags and grants them all, or all but advanced configuration for
 * maintenance. GenerateAdmin and GenerateMaint build those two accounts directly. Every flag read
 * goes through Get, which also records the index last read in a static shared by all instances.
 */
using System;
using System.Text;

namespace Talrenix.Cfm.Library
{
    public class CfmUser : ICloneable
    {
        #region Constants
        public const string UsernameString = "Username";
        public const string PasswordString = "Password";
        public const string SecurityString = "Security";
        /// <summary>
        /// Used by the constructor whenever no name is given.
        /// </summary>
        public const string DefaultUsername = "operator";
        public const string ObsoleteUsername = "default";
        public const string AdminUsername = "admin";
        public const string AdminPassword = "<admin-password>";
        public const string MaintUsername = "maintenance";
        public const string MaintPassword = "<maintenance-password>";
        public const string TalrenixUsername = "talrenix";
        public const string TalrenixPassword = "<service-password>";
        public const string CalibUsername = "calibrate";
        public const string CalibPassword = "<calibration-password>";
        public const string FeatureUsername = "featurecontrol";
        public const string FeaturePassword = "<feature-password>";

        public const string QPMLinkCtrlUserName = "QPMLink";
        public const string QPMLinkCtrlPassword = "<qpmlink-password>";

        private const int Priviledges = (int)Privilege.MaxCount - 2;
        private const int Length = 23;
        #endregion

        #region Fields
        string _username;
        string _password;

        /// <summary>
        /// Static, so it holds the index of the last flag read on any user, not only this one.
        /// </summary>
        public static int PreviousGetIndex;
        #endregion

        #region Accessors
        public string Username { get { return _username; } set { _username = value; } }
        public string Password { get { return _password; } set { _password = value; } }
        #endregion

        #region Data

        /// <summary>
        /// Indices 0 to 22 match the properties below and the first 23 Privilege values; the array
        /// is never resized.
        /// </summary>
        bool[] _perm = new bool[Length];

        /// <summary>
        /// Values from Learn to AdvCDALZero line up with the _perm indices; AdvConfig is 13, which
        /// GenerateMaint and GenerateUser clear for the maintenance account.
        /// </summary>
        public enum Privilege
        {
            Learn,
            Configuration,
            Realtime,
            Counters,
            Profiler,
            ResetDefaults,
            MovePopups,
            Autogen,
            Connection,
            ProgramOptions,
            Interface,
            SPCGrossAdj,
            SysemTray,
            AdvConfig,
            ShowLearnBtn,
            ShowPartNoBtn,
            ShowAnalysisBtn,
            ShowLogBtn,
            ShowCfmBtn,
            ShowCleanBtn,
            ShowMaintBtn,
            ShowPopupBtn,
            AdvCDALZero,
            Username,
            Password,
            MaxCount
        }
        #endregion

        #region Creation and Destruction

        /// <summary>
        /// A null or empty name becomes "operator"; indices 14 to 21 are the eight Show...Btn
        /// flags, so a new user sees those buttons and holds no other permission.
        /// </summary>
        public CfmUser(string newUser = null)
        {
            if (string.IsNullOrEmpty(newUser))
                newUser = DefaultUsername;

            _username = newUser;
            _password = "";
            for (int i = 0; i < _perm.Length; i++)
                if (i >= 14 && i <= 21)
                    _perm[i] = true;
                else
                    _perm[i] = false;
        }
		#endregion

		#region Methods
		/// <summary>
		/// An index outside 0 to 22 throws IndexOutOfRangeException after PreviousGetIndex has
		/// already been updated.
		/// </summary>
		public bool Get(int index)
        {
            PreviousGetIndex = index;
            return _perm[index];
        }

        #region Privileges

        /// <summary>
        /// Getters go through Get and so update PreviousGetIndex; setters write the array directly
        /// and do not.
        /// </summary>
        public bool Learn { get { return Get(0); } set { _perm[0] = value; } }
        public bool Configuration { get { return Get(1); } set { _perm[1] = value; } }
        public bool Realtime { get { return Get(2); } set { _perm[2] = value; } }
        public bool Counters { get { return Get(3); } set { _perm[3] = value; } }
        public bool Profiler { get { return Get(4); } set { _perm[4] = value; } }
        public bool ResetDefaults { get { return Get(5); } set { _perm[5] = value; } }
        public bool MovePopups { get { return Get(6); } set { _perm[6] = value; } }
        public bool Autogen { get { return Get(7); } set { _perm[7] = value; } }
        public bool Connection { get { return Get(8); } set { _perm[8] = value; } }
        public bool ProgramOptions { get { return Get(9); } set { _perm[9] = value; } }
        public bool Interface { get { return Get(10); } set { _perm[10] = value; } }
        public bool SPCGrossAdj { get { return Get(11); } set { _perm[11] = value; } }
        public bool SysemTray { get { return Get(12); } set { _perm[12] = value; } }
        public bool AdvConfig { get { return Get(13); } set { _perm[13] = value; } }
        public bool ShowLearnBtn { get { return Get(14); } set { _perm[14] = value; } }
        public bool ShowPartNoBtn { get { return Get(15); } set { _perm[15] = value; } }
        public bool ShowAnalysisBtn { get { return Get(16); } set { _perm[16] = value; } }
        public bool ShowLogBtn { get { return Get(17); } set { _perm[17] = value; } }
        public bool ShowCfmBtn { get { return Get(18); } set { _perm[18] = value; } }
        public bool ShowClearBtn { get { return Get(19); } set { _perm[19] = value; } }
        public bool ShowMaintBtn { get { return Get(20); } set { _perm[20] = value; } }
        public bool ShowPopupBtn { get { return Get(21); } set { _perm[21] = value; } }
        public bool AllowZeroCdaL { get { return Get(22); } set { _perm[22] = value; } }

        /// <summary>
        /// Static and null until something assigns it.
        /// </summary>
        public static CfmUser CurrentUser { get; set; }

        #endregion

        /// <summary>
        /// One character per flag in index order; a fresh default user gives
        /// "00000000000000111111110", fourteen zeros, eight ones and a final zero.
        /// </summary>
        public string GenerateString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _perm.Length; i++)
                sb.Append(_perm[i] ? 1 : 0);
            return sb.ToString();
        }

        /// <summary>
        /// Builds a new user whose own flag array gets each value copied, so changing the clone's
        /// flags does not touch this user.
        /// </summary>
        public object Clone()
        {
            CfmUser nu = new CfmUser();
            nu._username = _username;
            nu._password = _password;
            for (int i = 0; i < _perm.Length; i++)
                nu._perm[i] = _perm[i];
            return nu;
        }

        /// <summary>
        /// Overwrites this instance in place, so existing references to it see the new name,
        /// password and flags.
        /// </summary>
        public void CopyFrom(CfmUser user)
        {
            this._username = user._username;
            this._password = user._password;
            for (int i = 0; i < _perm.Length; i++)
                _perm[i] = user._perm[i];
        }

        /// <summary>
        /// values[0] is the name, values[1] the password and values[2] the flag string; a null name
        /// throws on Equals, and the name match is case-sensitive.
        /// </summary>
        public static CfmUser GenerateUser(object[] values)
        {
            CfmUser cfmtemp = new CfmUser();
            cfmtemp._username = (values[0] as string);
            cfmtemp._password = (values[1] as string);

            if (cfmtemp._username.Equals(AdminUsername)
                || cfmtemp._username.Equals(TalrenixUsername)
                || cfmtemp._username.Equals(FeatureUsername)
                || cfmtemp._username.Equals(QPMLinkCtrlUserName)
                || cfmtemp._username.Equals(CalibUsername))
            {
                for (int i = 0; i < cfmtemp._perm.Length; i++)
                    cfmtemp._perm[i] = true;
            }
            else if (cfmtemp._username.Equals(MaintUsername))
            {
                for (int i = 0; i < cfmtemp._perm.Length; i++)
                    cfmtemp._perm[i] = true;
                cfmtemp._perm[(int)Privilege.AdvConfig] = false;
            }
            else
            {
                // A short string only sets its leading flags, so "101" sets indices 0 to 2 and the
                // rest keep constructor defaults; extra characters are ignored and any character
                // but '1' means false.
                string perms = (values[2] as string);
                for (int i = 0; i < perms.Length && i < cfmtemp._perm.Length; i++)
                    cfmtemp._perm[i] = (perms[i] == '1');
            }

            return cfmtemp;
        }

        /// <summary>
        /// All 23 flags are set, matching what GenerateUser grants the admin name.
        /// </summary>
        public static CfmUser GenerateAdmin()
        {
            CfmUser newuser = new CfmUser();
            newuser._username = AdminUsername;
            newuser._password = AdminPassword;

            for (int i = 0; i < newuser._perm.Length; i++)
                newuser._perm[i] = true;

            return newuser;
        }

        /// <summary>
        /// Same flags as GenerateUser gives the maintenance name: all except AdvConfig.
        /// </summary>
        public static CfmUser GenerateMaint()
        {
            CfmUser newuser = new CfmUser();
            newuser._username = MaintUsername;
            newuser._password = MaintPassword;

            for (int i = 0; i < newuser._perm.Length; i++)
                newuser._perm[i] = true;

            newuser._perm[(int)Privilege.AdvConfig] = false;

            return newuser;
        }
        #endregion
    }
}

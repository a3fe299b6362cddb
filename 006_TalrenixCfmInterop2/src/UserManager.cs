/*
 * Implements the COM user interface by forwarding each call to a host delegate given at
 * construction. The shorter constructor supplies only showing, logout, permission setting and
 * permission names; the longer one adds user listing, user setting and permission lookup. Most
 * methods check their delegate first and otherwise fall back to false, an empty dictionary, None
 * or no action.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [ProgId(Talrenix.Cfm.Interop2.ProgIds.System)]
    [Guid("8D2DAB1F-BB6E-4BB2-AFDC-EAA96EC74568")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UserManager : Talrenix.Cfm.Interop2.BaseManager, Talrenix.Cfm.Interop2.IUserManager
    {
        #region Constructors

        /// <summary>
        /// Takes x, y and a flag: the parameterless ShowUserManager passes (0, 0, false) and the
        /// positioned overload passes (x, y, true).
        /// </summary>
        Talrenix.Utilities.Action<int, int, bool> _showUserManager;
        Talrenix.Utilities.Action<string, UserPermission> _setDefaultUserPermission;
        Talrenix.Utilities.Func<bool> _logout;
        Talrenix.Utilities.Func<Dictionary<UserPermission, string>> _permTranslation;
        Talrenix.Utilities.Func<string[]> _getUserList;
        Talrenix.Utilities.Func<bool, string> _setUser;
        Talrenix.Utilities.Func<bool, string, UserPermission> _setUserWithPermission;
        Talrenix.Utilities.Func<UserPermission, string> _getUserPermission;

        /// <summary>
        /// Leaves the user-list, both set-user and permission-lookup delegates null, so both
        /// SetUser overloads return false and GetUserPermission returns None.
        /// </summary>
        public UserManager(
            Talrenix.Utilities.Action<string, UserPermission> setDefaultUserPermission,
            Talrenix.Utilities.Action<int, int, bool> showUserManager,
            Talrenix.Utilities.Func<bool> logout,
            Talrenix.Utilities.Func<Dictionary<UserPermission, string>> permTranslation)
            : base(typeof(Talrenix.Cfm.Interop2.IUserManager))
        {
            this._setDefaultUserPermission = setDefaultUserPermission;
            this._logout = logout;
            this._showUserManager = showUserManager;
            this._permTranslation = permTranslation;
        }

        /// <summary>
        /// The parameter order differs from the field order, so callers must match delegates by
        /// position, with the permission setter first and the permission lookup last.
        /// </summary>
        public UserManager(
            Talrenix.Utilities.Action<string, UserPermission> setDefaultUserPermission,
            Talrenix.Utilities.Action<int, int, bool> showUserManager,
            Talrenix.Utilities.Func<bool> logout,
            Talrenix.Utilities.Func<string[]> getUserList,
            Talrenix.Utilities.Func<bool, string> setUser,
            Talrenix.Utilities.Func<bool,string,UserPermission> setUserWithPermission,
            Talrenix.Utilities.Func<Dictionary<UserPermission, string>> permTranslation,
            Talrenix.Utilities.Func<UserPermission, string> getUserPermission)
            : base(typeof(Talrenix.Cfm.Interop2.IUserManager))
        {
            this._setDefaultUserPermission = setDefaultUserPermission;
            this._logout = logout;
            this._showUserManager = showUserManager;
            this._permTranslation = permTranslation;
            this._getUserList = getUserList;
            this._setUser = setUser;
            this._getUserPermission = getUserPermission;
            this._setUserWithPermission = setUserWithPermission;
        }

        #endregion

        #region IUserManager Members

        void Talrenix.Cfm.Interop2.IUserManager.ShowUserManager()
        {
            if (this._showUserManager != null)
            {
                this._showUserManager(0, 0, false);
            }
        }

        void Talrenix.Cfm.Interop2.IUserManager.ShowUserManager(int x, int y)
        {
            if (this._showUserManager != null)
            {
                this._showUserManager(x, y, true);
            }
        }

        /// <summary>
        /// Short-circuits to false when there is no logout delegate; otherwise returns its result.
        /// </summary>
        bool Talrenix.Cfm.Interop2.IUserManager.Logout()
        {
            return this._logout != null && this._logout();
        }

        /// <summary>
        /// Returns true even when no delegate was supplied, so the result does not show whether
        /// anything was stored.
        /// </summary>
        bool Talrenix.Cfm.Interop2.IUserManager.SetPermission(string username, UserPermission permission)
        {
            if (this._setDefaultUserPermission != null)
            {
                this._setDefaultUserPermission(username, permission);
            }
           
            return true;
        }

        /// <summary>
        /// Returns a new empty dictionary rather than null when there is no translation delegate.
        /// </summary>
        Dictionary<UserPermission, string> Talrenix.Cfm.Interop2.IUserManager.GetPermissionTranslation()
        {
            if (this._permTranslation != null)
            {
                return this._permTranslation();
            }
            else
            {
                return new Dictionary<UserPermission, string>();
            }
        }

        void IUserManager.GetUserList(out string[] userList)
        {
            userList = this._getUserList();
        }

        bool IUserManager.SetUser(string user)
        {
            return (this._setUser != null) && (this._setUser(user));
        }

        /// <summary>
        /// Returns false when no delegate was supplied; otherwise the host decides.
        /// </summary>
        bool IUserManager.SetUser(string user, UserPermission permission)
        {
            return (this._setUserWithPermission != null) && (this._setUserWithPermission(user,permission));
        }

        /// <summary>
        /// None (0) is both the fallback without a delegate and a possible host answer.
        /// </summary>
        UserPermission IUserManager.GetUserPermission(string username)
        {
            if (this._getUserPermission != null)
            {
                return this._getUserPermission(username);
            }
            else
            {
                return UserPermission.None;
            }
        }

        #endregion
    }
}

/*
 * Declares the COM dual interface for showing the user manager, logging out, listing and setting
 * users, and reading or setting UserPermission flags, plus a dictionary that maps each permission
 * to text.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [Guid("A118D157-1A72-4D3A-B257-52E32A572001")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUserManager
    {
        void ShowUserManager();

        void ShowUserManager(int x, int y);

        bool Logout();

        bool SetPermission(string username, UserPermission permission);

        Dictionary<UserPermission, string> GetPermissionTranslation();

        void GetUserList(out string[] userList);

        bool SetUser(string user);

        bool SetUser(string user, UserPermission permission);

        UserPermission GetUserPermission(string username);
    }
}

/*
 * Lets the user edit a list of account copies loaded from the UserDatabase, one account at a time
 * in the UserPrivileges panel. Changing the selection first writes the panel's edits back into the
 * entry that was shown (KeepEdits), then loads the newly selected one. Add and Delete change only
 * the list and the _deleted names. OK checks that every name is present and distinct, then queues
 * the deletions, renames and updates and commits them in one write. Cancel closes the dialog
 * without calling the database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace ForceView
{
    /// <summary>
    /// The administrator's user list: add, delete and edit accounts with the UserPrivileges panel. The
    /// edits are kept in copies and reach the user store only with OK, in one commit.
    /// </summary>
    public class UserManager : Form
    {
        /// <summary>
        /// These accounts are named by the program itself and cannot be deleted.
        /// </summary>
        private static readonly string[] BuiltIn =
        {
            CfmUser.DefaultUsername, CfmUser.AdminUsername, CfmUser.MaintUsername, CfmUser.TalrenixUsername,
            CfmUser.CalibUsername, CfmUser.FeatureUsername, CfmUser.QPMLinkCtrlUserName
        };

        private readonly UserDatabase _database;
        /// <summary>
        /// Holds the stored names of deleted users; new entries that were never stored are not
        /// added.
        /// </summary>
        private readonly List<string> _deleted = new List<string>();
        private ListBox _lstUsers;
        private Button _btnAdd;
        private Button _btnDelete;
        private Button _btnOK;
        private Button _btnCancel;
        private UserPrivileges _privileges;
        private Entry _current;
        /// <summary>
        /// The selected user's password at selection time, kept while the box shows the panel's
        /// hidden text.
        /// </summary>
        private string _password;
        private Control _usernameBox;
        private Control _passwordBox;
        /// <summary>
        /// The text the password box held right after SetUser; a box the user has not touched still
        /// equals it.
        /// </summary>
        private string _hiddenPassword;
        /// <summary>
        /// Set while KeepEdits replaces a list item, so the SelectedIndexChanged this can raise
        /// does not re-enter OnSelectedUser.
        /// </summary>
        private bool _refreshing;

        /// <summary>
        /// Each list item is a copy of a stored user; StoredName is the name it is stored under (null for a new user).
        /// </summary>
        private class Entry
        {
            public string StoredName;
            public CfmUser User;
            public override string ToString() { return User.Username; }
        }

        public UserManager(UserDatabase database)
        {
            _database = database;
            InitializeComponent();

            ResourceManager rm = CfmOps.RM;
            Text = rm.GetString("MDI_SecurityManager").Trim();
            _btnAdd.Text = rm.GetString("UM_AddUser");
            _btnDelete.Text = rm.GetString("dialog_Delete");
            _btnOK.Text = rm.GetString("RD_OK");
            _btnCancel.Text = rm.GetString("CP_Cancel");
            _privileges.Translate(rm, ResourceManager.CultureInfo);
            _usernameBox = _privileges.Controls.Find("txtUsername", true)[0];
            _passwordBox = _privileges.Controls.Find("txtPassword", true)[0];

            foreach (string name in database.GetUserNames())
                _lstUsers.Items.Add(new Entry { StoredName = name, User = database.GetUser(name) });
            // This raises SelectedIndexChanged, which loads the first user into the panel; it
            // needs the database to hold at least one user.
            _lstUsers.SelectedIndex = 0;
        }

        private void OnSelectedUser(object sender, EventArgs e)
        {
            if (_refreshing)
                return;

            // _current still names the entry shown before, so the panel's edits go to that user
            // before the next one is loaded.
            KeepEdits();
            _current = _lstUsers.SelectedItem as Entry;
            // A new entry has no StoredName and Contains(null) is false, so a new entry may be
            // deleted.
            _btnDelete.Enabled = _current != null && !BuiltIn.Contains(_current.StoredName);
            if (_current == null)
                return;

            // The built-in names stay as they are; only their password and privileges can change.
            _password = _current.User.Password;
            _privileges.SetUser(_current.User);
            _privileges.Set(CfmUser.Privilege.Username, !BuiltIn.Contains(_current.StoredName));
            _hiddenPassword = _passwordBox.Text;
        }

        /// <summary>
        /// Copies the panel's edits into the user shown, and shows its name again in the list.
        /// </summary>
        private void KeepEdits()
        {
            // After OnDelete the shown entry is no longer in the list, so IndexOf gives -1 and its
            // unsaved edits are dropped.
            int index = _current == null ? -1 : _lstUsers.Items.IndexOf(_current);
            if (index < 0)
                return;

            _privileges.Commit();
            // The panel takes its text boxes only when they are left, and it shows a stand-in text for
            // the password: the boxes are read here, and the stand-in is no new password.
            _current.User.Username = _usernameBox.Text;
            // Example: if the box still shows the text set by SetUser, the old password stays; any
            // text the user typed replaces it.
            _current.User.Password = _passwordBox.Text == _hiddenPassword ? _password : _passwordBox.Text;
            _refreshing = true;
            // Assigning the same object back makes the list draw its ToString again, so a changed
            // name shows.
            _lstUsers.Items[index] = _current;
            _refreshing = false;
        }

        private void OnAdd(object sender, EventArgs e)
        {
            KeepEdits();
            string name;
            int n = 1;
            // The first free name is used: with user1 and user3 in the list, the new user is named
            // user2.
            do
                name = "user" + n++;
            while (_lstUsers.Items.Cast<Entry>().Any(u => u.User.Username == name));

            // Selecting the new item runs OnSelectedUser, which loads it into the panel.
            _lstUsers.SelectedIndex = _lstUsers.Items.Add(new Entry { User = new CfmUser(name) });
        }

        private void OnDelete(object sender, EventArgs e)
        {
            Entry entry = _lstUsers.SelectedItem as Entry;
            if (entry == null)
                return;

            if (entry.StoredName != null)
                _deleted.Add(entry.StoredName);
            _lstUsers.Items.Remove(entry);
            // _current still names the removed entry, so the selection change drops its edits
            // through KeepEdits.
            _lstUsers.SelectedIndex = 0;
        }

        private void OnOK(object sender, EventArgs e)
        {
            KeepEdits();

            List<Entry> entries = _lstUsers.Items.Cast<Entry>().ToList();
            foreach (Entry entry in entries)
            {
                // The name check is case-sensitive, like the store's keys. With two entries named
                // user1, the first one is reported and selected, and nothing is written.
                if (string.IsNullOrEmpty(entry.User.Username) || entries.Count(u => u.User.Username == entry.User.Username) > 1)
                {
                    MessageBox.Show(this, CfmOps.RM.GetString("UM_msgNameInUse") + " " + entry.User.Username, Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _lstUsers.SelectedItem = entry;
                    return;
                }
            }

            // Deletions are queued before the updates and Commit applies them in order, so a new
            // user that reuses a deleted name survives the commit.
            foreach (string name in _deleted)
                _database.Delete(name);
            foreach (Entry entry in entries)
            {
                // A renamed user is stored under its new name only.
                if (entry.StoredName != null && entry.StoredName != entry.User.Username)
                    _database.Delete(entry.StoredName);
                // Every entry is queued whether or not it changed, and the store keeps its own
                // copy.
                _database.QueueUpdate(entry.User);
            }
            _database.Commit();

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            _lstUsers = new ListBox();
            _btnAdd = new Button();
            _btnDelete = new Button();
            _btnOK = new Button();
            _btnCancel = new Button();
            _privileges = new UserPrivileges();
            SuspendLayout();

            _lstUsers.Location = new Point(12, 12);
            _lstUsers.Size = new Size(160, 420);
            _lstUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            _lstUsers.IntegralHeight = false;
            _lstUsers.SelectedIndexChanged += OnSelectedUser;

            _btnAdd.Location = new Point(12, 440);
            _btnAdd.Size = new Size(75, 23);
            _btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnAdd.Click += OnAdd;

            _btnDelete.Location = new Point(97, 440);
            _btnDelete.Size = new Size(75, 23);
            _btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnDelete.Click += OnDelete;

            _privileges.Location = new Point(184, 12);
            _privileges.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            _btnOK.Location = new Point(624, 490);
            _btnOK.Size = new Size(75, 23);
            _btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnOK.Click += OnOK;

            _btnCancel.Location = new Point(705, 490);
            _btnCancel.Size = new Size(75, 23);
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            ClientSize = new Size(792, 525);
            Controls.AddRange(new Control[] { _lstUsers, _btnAdd, _btnDelete, _privileges, _btnOK, _btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrenix.Cfm.Library;

namespace ForceView
{
    /// <summary>
    /// The ForceView accounts, kept in a text file with one line per user: name, password and the
    /// permission string of CfmUser.GenerateString, separated by tabs. Changes are queued and written
    /// together by Commit; a missing file starts with the built-in accounts.
    /// </summary>
    public class UserDatabase
    {
        private readonly string _path;
        private readonly Dictionary<string, CfmUser> _users = new Dictionary<string, CfmUser>();
        private readonly List<KeyValuePair<string, CfmUser>> _queue = new List<KeyValuePair<string, CfmUser>>();

        public UserDatabase(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] fields = line.Split('\t');
                    if (fields.Length == 3)
                        _users[fields[0]] = CfmUser.GenerateUser(fields);
                }
            }
            else
            {
                Add(new CfmUser(CfmUser.DefaultUsername));
                Add(CfmUser.GenerateAdmin());
                Add(CfmUser.GenerateMaint());
                Add(Generate(CfmUser.TalrenixUsername, CfmUser.TalrenixPassword));
                Add(Generate(CfmUser.CalibUsername, CfmUser.CalibPassword));
                Add(Generate(CfmUser.FeatureUsername, CfmUser.FeaturePassword));
                Add(Generate(CfmUser.QPMLinkCtrlUserName, CfmUser.QPMLinkCtrlPassword));
                Save();
            }
        }

        /// <summary>
        /// A copy of the stored user, or null if there is none of that name (case-sensitive).
        /// </summary>
        public CfmUser GetUser(string username)
        {
            CfmUser user;
            return _users.TryGetValue(username, out user) ? (CfmUser)user.Clone() : null;
        }

        public IEnumerable<string> GetUserNames()
        {
            return _users.Keys.OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// Stores a copy of the user under its name at the next Commit.
        /// </summary>
        public void QueueUpdate(CfmUser user)
        {
            _queue.Add(new KeyValuePair<string, CfmUser>(user.Username, (CfmUser)user.Clone()));
        }

        /// <summary>
        /// Removes the user at the next Commit.
        /// </summary>
        public void Delete(string username)
        {
            _queue.Add(new KeyValuePair<string, CfmUser>(username, null));
        }

        /// <summary>
        /// Applies the queued changes in order and writes the file.
        /// </summary>
        public void Commit()
        {
            foreach (KeyValuePair<string, CfmUser> change in _queue)
            {
                if (change.Value == null)
                    _users.Remove(change.Key);
                else
                    _users[change.Key] = change.Value;
            }
            _queue.Clear();
            Save();
        }

        private static CfmUser Generate(string username, string password)
        {
            return CfmUser.GenerateUser(new object[] { username, password, "" });
        }

        private void Add(CfmUser user)
        {
            _users[user.Username] = user;
        }

        private void Save()
        {
            File.WriteAllLines(_path, _users.Values.Select(u => u.Username + "\t" + u.Password + "\t" + u.GenerateString()));
        }
    }
}

/*
 * Wraps a 22-character command record: a two-character command code followed by a 20-character
 * payload, both read and written as raw text through the base buffer. SetDefault changes nothing,
 * so Default is just the record made by the length-only constructor, shared by every caller.
 * ToString returns the whole record text.
 */
namespace Talrenix.Cfm.Protocol
{
    public class CfmCommand : Settings, ICfmCommand
    {
        private static int _dataLen = 22;                   // size as of firmware datecode 20151027.1

        private static ICfmCommand _default;

        #region Get & Set Command and Payload
        public string Command
        {
            get { return data.ToString(0, 2); }
            set { Set(value, 0, 2); }
        }

        public string Payload
        {
            get { return data.ToString(2, 20); }
            set { Set(value, 2, 20); }
        }
        #endregion

        /// <summary>
        /// Builds a new record from the current text and keeps the same Response.
        /// </summary>
        public ICfmCommand Clone()
        {
            return new CfmCommand(this.Response, this.data.ToString());
        }

        public override void SetDefault()
        {
        }

        internal CfmCommand() : base(_dataLen, null, SettingsType.CfmCommand) { }
        internal CfmCommand(string data) : this(null, data) { }
        public CfmCommand(IResponse response, string data) : base(data, response, SettingsType.CfmCommand) { }        

        public static ICfmCommand Default
        {
            get
            {
                if (_default == null)
                {
                    CfmCommand cfmCommand = new CfmCommand();
                    cfmCommand.SetDefault();
                    _default = cfmCommand;
                }
                return _default;
            }
        }

        public override string ToString() { return data.ToString(); }
    }
}

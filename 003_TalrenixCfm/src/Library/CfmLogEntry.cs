using System;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// One logged test: settings, curves, comment and classification, readable by protocol index.
    /// </summary>
    public class CfmLogEntry : IChannelResponses, ISettingsResponses, ILogComment
    {
        public float OptimizedCDA { get; set; }
        private int _id;
        private string _channelName;
        private ICfmIPSettings _ips;
        private IInterfaceSettings _inf;
        private ICurveResponse _rc, _lc;
        private IChannelSettings _csr;

        private IDeviceSettings _ds;
        private IInputSettings _isr;
        private IOutputSettings _osr;
        private Mode _mode;

        private string _comment;
        private int _classID;
        private string _className;
        private string _partNumber;
        private DateTime _dt;

        /// <summary>
        /// Gets or sets the unique ID that is assigned to this CfmLogEntry.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the channel name.
        /// </summary>
        public string ChannelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }

        /// <summary>
        /// Gets or sets the cfm ip settings.
        /// </summary>
        public ICfmIPSettings CfmIPSettings
        {
            get { return _ips; }
            set { _ips = value; }
        }

        /// <summary>
        /// Gets or sets the interface settings.
        /// </summary>
        public IInterfaceSettings InterfaceSettings
        {
            get { return _inf; }
            set { _inf = value; }
        }

        /// <summary>
        /// Gets or sets the run curve of this log entry.
        /// </summary>
        public ICurveResponse RunCurve
        {
            get { return _rc; }
            set { _rc = value; }
        }

        /// <summary>
        /// Gets or sets the learn curve of this log entry.
        /// </summary>
        public ICurveResponse LearnCurve
        {
            get { return _lc; }
            set { _lc = value; }
        }

        /// <summary>
        /// Gets or sets the channel settings response.
        /// </summary>
        public IChannelSettings ChannelSettings
        {
            get { return _csr; }
            set { _csr = value; }
        }

        /// <summary>
        /// Gets or sets the device settings response.
        /// </summary>
        public IDeviceSettings DeviceSettings
        {
            get { return _ds; }
            set { _ds = value; }
        }

        /// <summary>
        /// Gets or sets the input settings
        /// </summary>
        public IInputSettings InputSettings
        {
            get { return _isr; }
            set { _isr = value; }
        }

        /// <summary>
        /// Gets or sets the output settings
        /// </summary>
        public IOutputSettings OutputSettings
        {
            get { return _osr; }
            set { _osr = value; }
        }

        /// <summary>
        /// Gets or sets the user entered comment.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Gets or sets the class id for this profile.
        /// </summary>
        public int ClassID
        {
            get { return _classID; }
            set { _classID = value; }
        }

        /// <summary>
        /// Gets or sets the classification name.
        /// </summary>
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        /// <summary>
        /// Gets or sets the part number.
        /// </summary>
        public string PartNumber
        {
            get { return _partNumber; }
            set { _partNumber = value; }
        }

        /// <summary>
        /// Gets or sets the DateTime of the CfmLogEntry.
        /// </summary>
        public DateTime DateTime
        {
            get { return _dt; }
            set { _dt = value; }
        }

        /// <summary>
        /// Gets or sets the Mode of test, Run or Learn.
        /// </summary>
        public Mode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public CfmLogEntry()
        {
        }

        /// <summary>
        /// Takes device, input and output settings from the device memory and the rest from the
        /// channel memory; comment and class are not copied.
        /// </summary>
        public CfmLogEntry(CfmMemory cfmMemory, ChannelMemory chanMemory)
        {
            CfmIPSettings = chanMemory.CfmIPSettings;
            InterfaceSettings = chanMemory.InterfaceSettings;
            DeviceSettings = cfmMemory.DeviceSettings;
            ChannelSettings = chanMemory.ChannelSettings;
            InputSettings = cfmMemory.InputSettings;
            OutputSettings = cfmMemory.OutputSettings;
            RunCurve = chanMemory.RunCurve;
            LearnCurve = chanMemory.LearnCurve;
            Mode = chanMemory.Mode;
            Id = chanMemory.Id;
        }

        /// <summary>
        /// Sorts a response by its interface; the device, output and input settings are all tried
        /// in turn, while interface, channel and curve responses stop at the first match in that
        /// order.
        /// </summary>
        public void Set(IResponse r)
        {
            ICurveResponse cr = r as ICurveResponse;
            IChannelSettings csr = r as IChannelSettings;
            IDeviceSettings cds = r as IDeviceSettings;
            IOutputSettings cos = r as IOutputSettings;
            IInputSettings cis = r as IInputSettings;
            IInterfaceSettings cms = r as IInterfaceSettings;

            if (cds != null) DeviceSettings = cds;
            if (cos != null) OutputSettings = cos;
            if (cis != null) InputSettings = cis;
            if (cms != null) { InterfaceSettings = cms; return; }
            if (csr != null) { ChannelSettings = csr; return; }
            // A curve whose index is the run curve index replaces the run curve; any other curve
            // is kept as the learn curve.
            if (cr != null) { if (cr.MsgIndex == ((char)Index.RunCurve)) RunCurve = cr; else LearnCurve = cr; return; }
        }

        /// <summary>
        /// The index must be a single character; anything else, or an unknown index, returns null.
        /// </summary>
        public IResponse Get(string index)
        {
            char i;

            if (Char.TryParse(index, out i))
            {
                switch (i)
                {
                    case (char)Index.ControlData:
                        // A settings response is returned from its wrapper, so a missing setting
                        // throws here instead of returning null.
                        return InterfaceSettings.Response;
                    case (char)Index.ChannelSettings:
                        return ChannelSettings.Response;
                    case (char)Index.DeviceSettings:
                        return DeviceSettings.Response;
                    case (char)Index.OutputSettings:
                        return OutputSettings.Response;
                    case (char)Index.InputSettings:
                        return InputSettings.Response;
                    case (char)Index.RunCurve:
                        return RunCurve;
                    case (char)Index.LearnCurve:
                        return LearnCurve;
                }
            }

            return null;
        }
    }
}

using System;
using System.Drawing;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Communications.Logging;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// Holds the last known responses and classification of one channel.
    /// </summary>
    public class ChannelMemory : ICloneable, IChannelResponses, ILogComment
    {
        private string _comment, _className;
        /// <summary>
        /// -1 marks a channel that has no database id yet; stored ids are 1-based.
        /// </summary>
        private int _classID, _id = -1;
        private bool _noclass;
        private Color _classColor;
        private MessageHeader _resp;

        private ICurveResponse _rc, _lc;

        private IChannelSettings _csr;
        private ICalibrationSettings _cal;
        private IInterfaceSettings _inf;
        private ICfmIPSettings _ips;
        private Mode _mode = Mode.NoLearn;
        private bool _isDeleted;
        private bool _isATCMode;

        /// <summary>
        /// Gets or sets the Header that will be sent to a channel response.
        /// </summary>
        public MessageHeader Header
        {
            get { return _resp; }
            set { _resp = value; }
        }

        /// <summary>
        /// Gets or sets the run curve for this channel.
        /// </summary>
        public ICurveResponse RunCurve
        {
            get { return _rc; }
            set { _rc = value; }
        }

        /// <summary>
        /// Gets or sets the learn curve for this channel.
        /// </summary>
        public ICurveResponse LearnCurve
        {
            get { return _lc; }
            set { _lc = value; }
        }

        /// <summary>
        /// Gets or sets the channel settings.
        /// </summary>
        public IChannelSettings ChannelSettings
        {
            get { return _csr; }
            set { _csr = value; }
        }

        /// <summary>
        /// Gets or sets the calibration settings.
        /// </summary>
        public ICalibrationSettings CalibrationSettings
        {
            get { return _cal; }
            set { _cal = value; }
        }

        /// <summary>
        /// Gets or sets the CFM IP settings.
        /// </summary>
        public ICfmIPSettings CfmIPSettings
        {
            get { return _ips; }
            set { _ips = value; }
        }

        /// <summary>
        /// Gets or sets the interface settings for this channel.
        /// </summary>
        public IInterfaceSettings InterfaceSettings
        {
            get { return _inf; }
            set { _inf = value; }
        }

        /// <summary>
        /// Gets or sets the channel mode.
        /// </summary>
        public Mode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Gets or sets the color for the classification.
        /// </summary>
        public Color ClassColor
        {
            get { return _classColor; }
            set { _classColor = value; }
        }

        /// <summary>
        /// Gets or sets the bound classification name.
        /// </summary>
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        /// <summary>
        /// Gets or sets the comment that will be logged with this channels data.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Gets or sets the bound classification id.
        /// </summary>
        public int ClassID
        {
            get { return _classID; }
            set { _classID = value; }
        }

        /// <summary>
        /// Gets or sets the device's marked for deletion status.
        /// </summary>
        public bool IsATCDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// Gets or sets whether this channel is in ATC or UTC mode (false by default for UTC mode).
        /// </summary>
        public bool IsATCMode
        {
            get { return _isATCMode; }
            set { _isATCMode = value; }
        }

        /// <summary>
        /// Gets or sets the database id of this channel. (index 1-based)
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Creates a copy of the current channel memory.
        /// </summary>
        /// <returns>Clone of ChannelMemory</returns>
        public object Clone()
        {
            return new ChannelMemory()
            {
                Header = Header,
                RunCurve = RunCurve,
                LearnCurve = LearnCurve,
                Mode = RunCurve != null ? RunCurve.Mode : Mode.NoLearn,
                ChannelSettings = ChannelSettings,
                CalibrationSettings = CalibrationSettings,
                InterfaceSettings = InterfaceSettings,
                CfmIPSettings = CfmIPSettings,
                Comment = Comment,
                ClassID = ClassID,
                ClassName = ClassName,
                ClassColor = ClassColor,
                IsATCMode = IsATCMode,
                IsATCDeleted = IsATCDeleted,
                Id = Id
            };
        }

        /// <summary>
        /// Gets whether this channel is configured i.e. containing response data.
        /// </summary>
        public bool ContainsCurves
        {
            get { return RunCurve != null && LearnCurve != null && ChannelSettings != null; }
        }
    }
}

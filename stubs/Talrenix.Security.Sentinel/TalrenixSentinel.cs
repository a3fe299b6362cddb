// Stand-in for the Sentinel HASP licence dongle wrapper (Talrenix.Security.Sentinel), which is
// outside code that can't be had here. It never finds a key: every login, feature check and
// licence import is refused, so whatever the licence gates stays locked.
using System.Threading;

namespace Talrenix.Security.Sentinel
{
    /// <summary>
    /// Products a licence can unlock.
    /// </summary>
    public enum ProductCode
    {
        FORCEVIEW = 1,
    }

    /// <summary>
    /// How a product is licensed on the key.
    /// </summary>
    public enum ActivationMode
    {
        None,
    }

    public delegate void SentinalKeyStatusHandler(bool isAttached);

    /// <summary>
    /// The licence key as this machine sees it: never attached.
    /// </summary>
    public class TalrenixSentinel
    {
        private const string NoKey = "no Sentinel key attached";

        private Timer _timer;
        private bool _lastAttached;

        /// <summary>
        /// Raised by the polling timer when the key is attached or removed.
        /// </summary>
        public event SentinalKeyStatusHandler SentinalKeyStatusEvent;

        /// <summary>
        /// No key is ever attached here.
        /// </summary>
        public bool IsKeyAttached
        {
            get { return false; }
        }

        /// <summary>
        /// Polls the key status every seconds seconds and reports changes.
        /// </summary>
        public void EnableTimer(int seconds)
        {
            _timer = new Timer(delegate { Poll(); }, null, 0, seconds * 1000);
        }

        private void Poll()
        {
            bool attached = IsKeyAttached;
            if (attached != _lastAttached)
            {
                _lastAttached = attached;
                SentinalKeyStatusEvent?.Invoke(attached);
            }
        }

        /// <summary>
        /// Logs in to the feature on the key; refused without a key.
        /// </summary>
        public bool Login(int feature)
        {
            return false;
        }

        /// <summary>
        /// Whether the key licenses product; never without a key.
        /// </summary>
        public bool HasProductCode(ProductCode product, out ActivationMode mode)
        {
            mode = ActivationMode.None;
            return false;
        }

        /// <summary>
        /// The key's licence information for an activation request; without a key, the error.
        /// </summary>
        public string GetLicenseInfo()
        {
            return NoKey;
        }

        /// <summary>
        /// Writes an activation onto the key; fails without a key.
        /// </summary>
        public bool SetLicenseInfo(string v2c, out string error)
        {
            error = NoKey;
            return false;
        }
    }
}

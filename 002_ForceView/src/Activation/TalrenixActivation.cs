using System;
using System.ComponentModel;
using Talrenix.Security.Sentinel;

namespace ForceView.Activation
{
    /// <summary>
    /// Class to encapsulate license activation and DRM license mgmt.. 
    /// </summary>
    public class TalrenixActivation
    {
        bool _isLoggedIn = false;
        private static TalrenixActivation _inst = null;
        string _productFile;
        string _activationFile;

        /// <summary>
        /// Property changed notify event for the C2V and V2C files.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event that will be fired when a status of Sentinel key has changed..
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// Access the only one existing instance of TalrenixActivation class..
        /// </summary>
        /// <returns>An TalrenixActivation instance</returns>
        public static TalrenixActivation GetInst()
        {
            // The instance is created on the first call, and the key object and its status polling
            // start then.
            if (_inst == null)
            {
                _inst = new TalrenixActivation();
            }
            return _inst;
        }

        /// <summary>
        /// Private constructor..
        /// </summary>
        private TalrenixActivation()
        {
            this.SentinelKey = new TalrenixSentinel();

            this.SentinelKey.SentinalKeyStatusEvent += SentinelKey_SentinalKeyStatusEvent;

            // Polling starts here, so StatusChanged can fire from the first GetInst call on.
            this.SentinelKey.EnableTimer(5);
        }

        /// <summary>
        /// Called when a status of Sentinel key has changed..
        /// </summary>
        /// <param name="isAttached">Whether the key is attached</param>
        void SentinelKey_SentinalKeyStatusEvent(bool isAttached)
        {
            // The attached flag is not forwarded, so handlers must call IsSentinelKeyAttached to
            // read the state.
            if (StatusChanged != null)
            {
                StatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Get an intance of TalrenixSentinel which encapsulates Sentinel HASP functions.
        /// </summary>
        public TalrenixSentinel SentinelKey
        {
            get;
            private set;
        }

        /// <summary>
        /// The method returns whether any Sentinel key in the system is attached.
        /// </summary>
        /// <returns>True if Sentinel key is attached, otherwise False</returns>
        public bool IsSentinelKeyAttached()
        {
            // Returns false rather than throwing when SentinelKey is unset.
            return (SentinelKey != null ? SentinelKey.IsKeyAttached : false);
        }

        public bool HasFeature(ProductCode prodCode)
        {
            // A successful login is kept for later calls, even ones that pass a different product
            // code. After a failure, each call tries to log in again.
            if (!_isLoggedIn)
            {
                _isLoggedIn = SentinelKey.Login((int)prodCode);
            }

            if (!_isLoggedIn)
            {
                return false;
            }

            ActivationMode mode;
            // Only whether the code is present is returned.
            return SentinelKey.HasProductCode(prodCode, out mode);
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Get or set C2V (Customer-to-Vendor) File
        /// </summary>
        public string ProductFile
        {
            get
            {
                return _productFile;
            }
            set
            {
                // Assigning an equal path raises no PropertyChanged.
                if (value != _productFile)
                {
                    _productFile = value;
                    OnPropertyChanged("ProductFile");
                }
            }
        }

        /// <summary>
        /// Get or set V2C (Vendor-to-Customer) file
        /// </summary>
        public string ActivationFile
        {
            get
            {
                return _activationFile;
            }
            set
            {
                if (value != _activationFile)
                {
                    _activationFile = value;
                    OnPropertyChanged("ActivationFile");
                }
            }
        }
    }
}

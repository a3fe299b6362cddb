/*
 * Declares a license activation contract: read-only license state with change notification, and
 * operations to load or save an activation code, check a license folder and evaluate trial time.
 */
using System;
using System.ComponentModel;

namespace ForceView.Activation
{
    #region Activation
    internal interface IActivaion<T1> : INotifyPropertyChanged
    {
        T1 LicenseMode { get; }
        String LicenseFilePath { get; }
        bool IsDemoMode { get; }
        String ActivationCode { get; }
        String UUID { get; }

        /// <summary>
        /// The only settable member.
        /// </summary>
        String ProductCode { get; set; }

        String GetActivationCode(String filePath);
        bool CheckLicenseFolder();
        bool CheckLicenseFolder(String folderPath);
        bool SaveActivationCode(String key, String filePath);
        bool SaveActivationCode(String key);

        int CheckTrialTime(String time, bool isTrial);

    }
    #endregion
}

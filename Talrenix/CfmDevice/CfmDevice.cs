using System;
using System.Globalization;
using System.IO;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.CfmDevice
{
    /// <summary>
    /// Hosts one CFM for a program without ForceView's main window (the host of CfmInterface): it
    /// builds the device model and its unit, and closes the connection on Dispose.
    /// </summary>
    public class CfmDevice : IDisposable
    {
        /// <summary>
        /// The model's id, which names its settings file.
        /// </summary>
        private const int ModelId = 1;

        private readonly TalrenixCfmUnit _unit;

        public CfmDevice(out TalrenixCfmUnit unit)
        {
            // Without ForceView's start the device library has no string catalogue yet: the
            // English texts of language.db beside this assembly.
            if (CfmOps.RM == null)
            {
                ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
                ResourceManager.Singleton = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(CfmDevice).Assembly.Location), "language.db"));
                CfmOps.RM = ResourceManager.Singleton;
            }
            // Nobody signs in here: the device library works for the default user.
            if (CfmUser.CurrentUser == null)
                CfmUser.CurrentUser = new CfmUser();
            _unit = new TalrenixCfmUnit(new CfmDeviceModel(ModelId));
            unit = _unit;
        }

        public void Dispose()
        {
            _unit.Model.ConnectionArgs = null;
            _unit.Model.Dispose();
        }
    }
}

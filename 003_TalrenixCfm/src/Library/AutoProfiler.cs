using System.Collections.Generic;
using System.IO;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// Loads a profile (.settings file) into a device channel and remembers it as the channel's profile.
    /// </summary>
    public static class AutoProfiler
    {
        public enum LoadProfileError
        {
            None,
            FileNotFound,
            InvalidFile,
            InvalidDevice,
            NoError = None,
            Ok = None
        }

        private static readonly List<CfmDeviceModel> _models = new List<CfmDeviceModel>();

        /// <summary>
        /// Makes the model reachable by its device number.
        /// </summary>
        public static void Add(CfmDeviceModel model)
        {
            lock (_models)
            {
                if (_models.Contains(model))
                    return;
                _models.Add(model);
            }
            model.Disposed += (s, e) =>
            {
                lock (_models)
                    _models.Remove(model);
            };
        }

        public static LoadProfileError LoadProfile(string path, int deviceNumber, int cfmChannel, bool forceLoad)
        {
            CfmDeviceModel model;
            lock (_models)
                model = _models.Find(m => m.Id == deviceNumber);
            return model == null ? LoadProfileError.InvalidDevice : LoadProfile(path, model, cfmChannel, forceLoad);
        }

        /// <summary>
        /// Writes the file's channel settings to the channel (1-based; 0 is the first channel). Unless
        /// forceLoad, a profile the channel already has is not written again. With force (the part manager's
        /// Copy to CFM) a file made for another product is taken too, and a unit that stores part numbers keeps
        /// the written settings as a part named after the file.
        /// </summary>
        public static LoadProfileError LoadProfile(string path, CfmDeviceModel model, int cfmChannel, bool forceLoad, bool force = false, bool isRemote = false)
        {
            if (!File.Exists(path))
                return LoadProfileError.FileNotFound;
            if (model == null || !model.Connected)
                return LoadProfileError.InvalidDevice;
            int number = cfmChannel < 1 ? 1 : cfmChannel;
            if (number > model.Channels.Count)
                return LoadProfileError.InvalidDevice;
            CfmChannel channel = model.Channels[number - 1];
            if (!forceLoad && channel.Registry.ProfilePath == path)
                return LoadProfileError.None;

            IChannelSettings[] cs;
            IDeviceSettings ds;
            try
            {
                CfmFiles.LoadSettings(path, (ushort)number, out cs, out ds);
            }
            catch (System.Exception)
            {
                return LoadProfileError.InvalidFile;
            }
            if (cs == null || cs.Length == 0)
                return LoadProfileError.InvalidFile;
            if (!force && ds != null && model.Memory.DeviceSettings != null && ds.ProductID != model.Memory.DeviceSettings.ProductID)
                return LoadProfileError.InvalidDevice;
            if (!model.Write(cs[0], number))
                return LoadProfileError.InvalidDevice;
            ProcessError error;
            if (force && model.IsCfmPartManagerSupported
                && model.RemoteCfmCopyPartNumberToLibrary(Path.GetFileNameWithoutExtension(path), number, out error) == null)
                return LoadProfileError.InvalidDevice;

            channel.Registry.ProfilePath = path;
            model.Registry.Save();
            return LoadProfileError.None;
        }
    }
}

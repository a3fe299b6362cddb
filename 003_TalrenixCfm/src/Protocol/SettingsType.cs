namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the settings type.
    /// </summary>
    public enum SettingsType
    {
        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.DeviceSettings"/>.
        /// </summary>
        Device,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.ChannelSettings"/>.
        /// </summary>
        Channel,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.InterfaceSettings"/>.
        /// </summary>
        Interface,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.InputSettings"/>.
        /// </summary>
        Input,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.OutputSettings"/>.
        /// </summary>
        Output,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.CalibrateSettings"/>.
        /// </summary>
        Calibrate,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.CfmTcpModuleSettings"/>.
        /// </summary>
        CfmTcpModule,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.PartManagerSettings"/>.
        /// </summary>
        PartManager,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.CfmCommandSettings"/>.
        /// </summary>
        CfmCommand,

        /// <summary>
        /// Identifies <see cref="Talrenix.Cfm.KeyControlSettings"/>.
        /// </summary>
        KeyControl
    }
}

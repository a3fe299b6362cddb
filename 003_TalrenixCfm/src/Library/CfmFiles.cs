/*
 * Saves and loads CFM device data as files: settings documents whose elements hold hex-encoded
 * setting strings, an XML snapshot of the current state, real-time capture logs and profile lists,
 * plus plain-text reports. SaveSettings writes lowercase element names through the private Write
 * helpers, and LoadSettings matches those names case-insensitively to rebuild the settings objects
 * and a VersionInfo. IsSettingsFileCompatible then compares that VersionInfo with a connected
 * device and may show dialogs that let the user go on or stop. SaveRealtime/LoadRealtime and
 * SaveProfiles/LoadProfiles are matched pairs, each over its own element layout. The class is
 * static and keeps no state beyond its constant names and lookup arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Talrenix.Communications;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    public static class CfmFiles
    {
        // settings node names
        private enum XmlNodeID
        {
            /// <summary>
            /// Each member's numeric value indexes XmlNodeName, so the members here and the array
            /// entries below must stay in the same order; inserting a member without the matching
            /// array entry shifts every lookup that follows it.
            /// </summary>
            Channel,
            Curve,
            Device,
            Interface,
            Inputs,
            Outputs,
            CfmIP
        }

        /// <summary>
        /// Indexes XmlVerNodeName the same way: Software is 0, Firmware 1, Protocol 2 and ProductID
        /// 3, matching the array order.
        /// </summary>
        private enum XmlVerNodeID
        {
            Software,
            Firmware,
            Protocol,
            ProductID,
        }

        /// <summary>
        /// Base names for the settings blocks. Write lowercases them on save and LoadSettings
        /// lowercases both sides on read, so the capitalisation here never reaches the file.
        /// </summary>
        private static string[] XmlNodeName = new string[]
        {
            "Channel",
            "Curve", 
            "Device",
            "Interface",
            "Inputs",
            "Outputs",
            "CfmIP"
        };

        /// <summary>
        /// Names of the version elements inside the VersionInfo block, written and compared in
        /// lowercase like the settings names.
        /// </summary>
        private static string[] XmlVerNodeName = new string[]
        {
            "Software",
            "Firmware",
            "Protocol",
            "ProductID"
        };

        // machine configuration extension
        public const string MachCfgExt = ".machine";
        // settings extension
        public const string SettingExt = ".settings";
        // profile extension
        public const string ProfileExt = ".profile";
        //Realtime log files
        public const string RealTimeExt = ".realtime";
        //File Filters
        public const string ConnectionListFilter = "Connection List|*.clist";
        /// <summary>
        /// Each filter is a description|pattern pair in the form file dialogs take; several
        /// patterns in one pair are separated by semicolons.
        /// </summary>
        public const string SettingsFilter = "CFM Settings File|*.settings";
        public const string MachConfigFilter = "Machine Configuration File|*.machine";
        public const string ProfileOrSettingsFilter = "Profile/Configuration File|*.profile;*.settings";
        public const string ProfileFilter = "Profile File|*.profile";
        public const string ProfileListFilter = "CFM Profile List|*.profiles";
        public const string LogAllFileFilter = "ForceView Log File|*.fvdb";
        public const string AdobePDFFilter = "Adobe PDF|*.pdf";
        public const string LogCPMFileFilter = "CPM Log Files (*.zip,*.sez,*.set,*.csv)|*.zip;*.sez;*.set;*.csv";
        /// <summary>
        /// Joining two pairs with '|' gives a dialog two selectable file types: the database type
        /// first, then the CPM logs.
        /// </summary>
        public const string MultiLogTypeFilter = LogAllFileFilter + "|" + LogCPMFileFilter;
        public const string MultiLogTypeFilter2 = LogAllFileFilter + "|CPM Log Files (*.csv)|*.csv";
        public const string LogDbFileFilter = "ForceView Database|*.fvdb";
        public const string RealtimeFilter = "Real-time File|*.realtime";
        public const string CsvFilter = "Comma Separated Value|*.csv";

        public const string ProfilerNoneText = "<NONE>";

        #region Xml Write/Read Settings
        // xml node names
        private const string RealtimeLog = "Realtime";
        /// <summary>
        /// Real-time element names; LoadRealtime compares them exactly and case-sensitively, unlike
        /// the settings names.
        /// </summary>
        private const string RealtimeInfo = "RS";
        private const string RealtimePacket = "RD";
        private const string Timestamp = "Timestamp";
        private const string Description = "Description";
        private const string Index = "Index";
        private const string Config = "Config";
        /// <summary>
        /// Root element of a settings file; LoadSettings does not look for it, only for the named
        /// blocks inside it.
        /// </summary>
        private const string Settings = "Settings";
        private const string VersionInfo = "VersionInfo";

        /// <summary>
        /// Channels and device only. The shorter overloads all funnel into the nine-argument
        /// SaveSettings, passing null for the parts they leave out, and every null part is simply
        /// not written.
        /// </summary>
        public static bool SaveSettings(string path, ProductId type,
            IChannelSettings[] cs,
            IDeviceSettings ds,
            VersionInfo verInfo)
        {
            return SaveSettings(path, type, null, cs, ds, verInfo);
        }

        /// <summary>
        /// Adds learned curves, which are stored as the bytes from ToBytes rather than as a
        /// settings string.
        /// </summary>
        public static bool SaveSettings(string path, ProductId type,
            ICurveResponse[] learn,
            IChannelSettings[] cs,
            IDeviceSettings ds,
            VersionInfo verInfo)
        {
            return SaveSettings(path, type, learn, cs, ds, null, null, null, null, verInfo);
        }

        /// <summary>
        /// Machine-configuration form: no channels or curves, only device, interface, input, output
        /// and network settings.
        /// </summary>
        public static bool SaveSettings(string path, ProductId type,
            IDeviceSettings ds,
            IInterfaceSettings[] infs,
            IInputSettings inputs,
            IOutputSettings outputs,
            ICfmIPSettings ips,
            VersionInfo verInfo)
        {
            return SaveSettings(path, type, null, null, ds, infs, inputs, outputs, ips, verInfo);
        }

        /// <summary>
        /// Writes one XML document: a VersionInfo block first, then channel, curve, device,
        /// interface, input, output and network blocks in that order, each holding the hex of its
        /// setting string. Returns true when the body finishes; any exception is caught and
        /// reported as false, and the finally block closes the root element and the document in
        /// both cases.
        /// </summary>
        public static bool SaveSettings(string path, ProductId type,
            ICurveResponse[] learn,
            IChannelSettings[] cs,
            IDeviceSettings ds,
            IInterfaceSettings[] infs,
            IInputSettings inputs,
            IOutputSettings outputs,
            ICfmIPSettings ips,
            VersionInfo verInfo)
        {
            XmlTextWriter w = null;
            try
            {
                w = new XmlTextWriter(path, CommOps.Encoding);
                // Indented output puts whitespace nodes between elements; LoadSettings passes over
                // them because their names are empty.
                w.Formatting = Formatting.Indented;
                w.WriteStartDocument();
                w.WriteStartElement(Settings);
                //write version info
                w.WriteStartElement(VersionInfo);
                // The Software version is always the running application's entry assembly version,
                // never the one passed in verInfo.
                Version assemblyVersion = Assembly.GetEntryAssembly().GetName().Version;
                Write(w, XmlVerNodeName[(int)XmlVerNodeID.Software], assemblyVersion.ToString());
                //check if we have a device connected to current the saved version
                if (ds != null && ds.Response != null)
                {
                    // A device counts as connected only when it has a Response; then its live
                    // firmware, protocol and product ID are recorded, and verInfo is read only in
                    // the else branch.
                    Write(w, XmlVerNodeName[(int)XmlVerNodeID.Firmware], ds.Firmware);
                    Write(w, XmlVerNodeName[(int)XmlVerNodeID.Protocol], ds.ProtocolVersion.ToString());
                    Write(w, XmlVerNodeName[(int)XmlVerNodeID.ProductID], ds.ProductID.ToString());
                }
                else//save the version info passed in
                {
                    // Here verInfo supplies all three strings, which are written as they are
                    // without any check.
                    Write(w, XmlVerNodeName[(int)XmlVerNodeID.Firmware], verInfo.FirmwareVer);
                    Write(w, XmlVerNodeName[(int)XmlVerNodeID.Protocol], verInfo.ProtocolVer);
                    Write(w, XmlVerNodeName[(int)XmlVerNodeID.ProductID], verInfo.ProductID);
                }
                w.WriteEndElement();

                // Counter for numbered element names. It advances only for non-null entries, so
                // {A, null, B} is saved as channel1 and channel2 with no gap.
                int count = 1;
                //Save channels
                if (cs != null)
                {
                    // Several channels get numbered names and a single one the bare name
                    // "channel"; LoadSettings finds both forms because it matches channel and
                    // curve names by substring.
                    if (cs.Length > 1)
                    {
                        foreach (IChannelSettings c in cs)
                        {
                            if (c != null)
                                Write(w, XmlNodeName[(int)XmlNodeID.Channel] + (count++), c);
                        }
                    }
                    else if (cs.Length == 1 && cs[0] != null)
                        Write(w, XmlNodeName[(int)XmlNodeID.Channel], cs[0]);
                }

                //Save curves
                count = 1;
                // Curves follow the same numbering rule, with the counter reset to 1 above, and
                // store ToBytes output instead of a settings string.
                if (learn != null)
                {
                    if (learn.Length > 1)
                    {
                        foreach (ICurveResponse cr in learn)
                        {
                            if (cr != null)
                                Write(w, XmlNodeName[(int)XmlNodeID.Curve] + (count++), cr.ToBytes());
                        }
                    }
                    else if (learn.Length == 1 && learn[0] != null)
                        Write(w, XmlNodeName[(int)XmlNodeID.Curve], learn[0].ToBytes());
                }

                //Device settings
                if (ds != null)
                    Write(w, XmlNodeName[(int)XmlNodeID.Device], ds);

                //Interface settings
                if (infs != null)
                    foreach (IInterfaceSettings infSetting in infs)
                    {
                        // Every interface block shares the one name "interface"; LoadSettings uses
                        // their order in the file to assign them channel numbers 1, 2 and so on.
                        Write(w, XmlNodeName[(int)XmlNodeID.Interface], infSetting);
                    }

                //Input settings
                if (inputs != null)
                    Write(w, XmlNodeName[(int)XmlNodeID.Inputs], inputs);

                //Output settings
                if (outputs != null)
                    Write(w, XmlNodeName[(int)XmlNodeID.Outputs], outputs);

                //CFMIP settings
                if (ips != null)
                    Write(w, XmlNodeName[(int)XmlNodeID.CfmIP], ips);

                // Returning here still runs the finally block, which closes the Settings root and
                // the document before the method exits.
                return true;
            }
            catch
            { }
            finally
            {
                // w stays null only when the XmlTextWriter constructor itself threw, for example
                // on a path that cannot be opened; then nothing needs closing and false is
                // returned.
                if (w != null)
                {
                    w.WriteEndElement();
                    w.WriteEndDocument();
                    w.Close();
                }
            }
            // Reached only after the empty catch, that is when some write threw; the partial file
            // has already been closed by finally.
            return false;
        }

        /// <summary>
        /// Writes a readable snapshot of the current state: each non-null part writes its own
        /// elements through WriteXmlElements under a root named after the product, so a ProductId
        /// named X gives X_Current_State. Returns true only when the whole document was written; an
        /// XmlException goes to xmlError, any other exception to error, and the other out stays
        /// null.
        /// </summary>
        public static bool SaveToXml(string path, ProductId cfmType, ICurveResponse runCurve,
            IChannelSettings cs, IDeviceSettings ds, IInputSettings inputs, IOutputSettings outputs,
            ICalibrationSettings calibs, IInterfaceSettings infs, IQpmLinkControl qpmLink, out XmlException xmlError, out Exception error)
        {
            xmlError = null;
            error = null;

            bool isValid = false;

            try
            {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;
                // The using block disposes the writer even when a part throws, so a failed call
                // can leave a truncated file behind.
                using (XmlWriter writer = XmlWriter.Create(path, xws))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(cfmType.ToString() + "_Current_State");

                    if (cs != null)
                        cs.WriteXmlElements(writer);

                    if (runCurve != null)
                        runCurve.WriteXmlElements(writer);

                    if (ds != null)
                        ds.WriteXmlElements(writer);

                    if (inputs != null)
                        inputs.WriteXmlElements(writer);

                    if (outputs != null)
                        outputs.WriteXmlElements(writer);

                    if (calibs != null)
                        calibs.WriteXmlElements(writer);

                    if (infs != null)
                        infs.WriteXmlElements(writer);

                    if (qpmLink != null)
                        qpmLink.WriteXmlElements(writer);

                    writer.WriteEndElement();
                    writer.WriteEndDocument();

                    // Set inside the using block, so it becomes true only after every part and
                    // both closing calls ran without throwing.
                    isValid = true;
                }
            }
            //exception thrown here catches errors only in the xml file write process
            //not all errors from the base class are captured here.
            catch (XmlException xml)
            {
                xmlError = xml;
            }
            catch (Exception ex)
            {
                error = ex;
            }

            return isValid;
        }
        /// <summary>
        /// Overload for the XmlWriter path: the object's ToString text is turned into bytes and
        /// stored as hex like every other settings block.
        /// </summary>
        private static void Write(XmlWriter w, string name, Settings settings)
        {
            Write(w, name, CommOps.GetBytes(settings.ToString()));
        }

        private static void Write(XmlWriter w, string name, byte[] data)
        {
            //XmlName must be lower case
            w.WriteStartElement(name.ToLower());
            // WriteBinHex writes two hex characters per byte, so bytes 0x4A 0x0F become "4A0F";
            // LoadSettings relies on that two-to-one ratio when it sizes its buffer.
            w.WriteBinHex(data, 0, data.Length);
            w.WriteEndElement();
        }

        /// <summary>
        /// Same as the XmlWriter overload, but for settings passed as ISettings through the
        /// XmlTextWriter that SaveSettings uses.
        /// </summary>
        private static void Write(XmlTextWriter w, string name, ISettings settings)
        {
            Write(w, name, CommOps.GetBytes(settings.ToString()));
        }

        private static void Write(XmlTextWriter w, string name, byte[] data)
        {
            //XmlName must be lower case
            w.WriteStartElement(name.ToLower());
            w.WriteBinHex(data, 0, data.Length);
            w.WriteEndElement();
        }

        /// <summary>
        /// String overload for version values. They are written as plain text rather than hex,
        /// which is why LoadSettings reads version elements with ReadElementString instead of
        /// decoding them.
        /// </summary>
        private static void Write(XmlTextWriter w, string name, string data)
        {
            //XmlName must be lower case
            w.WriteStartElement(name.ToLower());
            w.WriteValue(data);
            w.WriteEndElement();
        }

        /// <summary>
        /// Keeps only channels and device. All shorter LoadSettings overloads end in the eight-out
        /// version, which reads every block and returns the outs the caller did not ask for into
        /// locals that are then dropped.
        /// </summary>
        public static VersionInfo LoadSettings(string path, ushort channelSel,
            out IChannelSettings[] cs, out IDeviceSettings ds)
        {
            ICurveResponse[] learn = null;
            return LoadSettings(path, channelSel, out learn, out cs, out ds);
        }

        public static VersionInfo LoadSettings(string path, ushort channelSel,
            out ICurveResponse[] learn, out IChannelSettings[] cs, out IDeviceSettings ds)
        {
            IInterfaceSettings[] infs = null;
            IInputSettings inputs = null;
            IOutputSettings outputs = null;
            ICfmIPSettings ips = null;

            return LoadSettings(path, channelSel,
                out learn, out cs, out ds, out infs, out inputs, out outputs, out ips);
        }

        public static VersionInfo LoadSettings(string path, ushort channelSel,
            out IDeviceSettings ds,
            out IInterfaceSettings[] infs,
            out IInputSettings inputs,
            out IOutputSettings outputs,
            out ICfmIPSettings ips)
        {
            ICurveResponse[] learn = null;
            IChannelSettings[] cs = null;

            return LoadSettings(path, channelSel,
                out learn, out cs, out ds, out infs, out inputs, out outputs, out ips);
        }

        /// <summary>
        /// Walks the document node by node, decodes each recognised block from hex back to its
        /// setting string and builds the matching object. Curves, channels and interfaces may
        /// appear any number of times and are collected into arrays, while a repeated device,
        /// inputs, outputs or network block replaces the earlier one. Every out starts as null; the
        /// array outs end as empty arrays when no such block exists. Returns a VersionInfo holding
        /// whatever version elements were found.
        /// </summary>
        public static VersionInfo LoadSettings(string path, ushort channelSel,
            out ICurveResponse[] learn, out IChannelSettings[] cs, out IDeviceSettings ds,
            out IInterfaceSettings[] infs,
            out IInputSettings inputs,
            out IOutputSettings outputs,
            out ICfmIPSettings ips)
        {
            learn = null;
            cs = null;
            ds = null;
            infs = null;
            ips = null;
            inputs = null;
            outputs = null;
            // buf and version carry a decoded payload or version string from the reading step to
            // the object-building step further down, within the same pass of the loop.
            byte[] buf = new byte[0];
            string version = "";

            //create version return structure and zero it out
            VersionInfo VerInfo = new VersionInfo();
            List<IInterfaceSettings> infsettings = new List<IInterfaceSettings>();
            List<IChannelSettings> channels = new List<IChannelSettings>();
            List<ICurveResponse> curves = new List<ICurveResponse>();
            using (XmlTextReader xr = new XmlTextReader(path))
            {
                while (xr.Read())
                {
                    // End tags and whitespace nodes also pass through here; whitespace has an
                    // empty name and is skipped.
                    string name = xr.Name;
                    if (name != "")
                    {
                        // Curve and channel are tested with Contains so that numbered names like
                        // curve2 or channel10 match as well as the bare names; the other blocks
                        // need an exact name.
                        if (name.ToLower().Contains(XmlNodeName[(int)XmlNodeID.Curve].ToLower())
                            || name.ToLower().Contains(XmlNodeName[(int)XmlNodeID.Channel].ToLower())
                            || name.ToLower() == XmlNodeName[(int)XmlNodeID.Device].ToLower()
                            || name.ToLower() == XmlNodeName[(int)XmlNodeID.Inputs].ToLower()
                            || name.ToLower() == XmlNodeName[(int)XmlNodeID.Interface].ToLower()
                            || name.ToLower() == XmlNodeName[(int)XmlNodeID.Outputs].ToLower()
                            || name.ToLower() == XmlNodeName[(int)XmlNodeID.CfmIP].ToLower())
                        {
                            // Moves from the start tag to its text content, which is the hex
                            // string.
                            while (xr.NodeType != XmlNodeType.Text)
                                xr.Read();

                            // Hex uses two characters per byte, so a 6-character value gives a
                            // 3-byte buffer, which ReadContentAsBinHex then fills.
                            buf = new byte[xr.Value.Length / 2];
                            xr.ReadContentAsBinHex(buf, 0, buf.Length);
                        }
                        else if (name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.Firmware].ToLower()
                            || name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.ProductID].ToLower()
                            || name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.Protocol].ToLower()
                            || name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.Software].ToLower())
                            version = xr.ReadElementString();

                        // The same name now picks which object to build from buf or version; a
                        // name that matched nothing in the reading step matches nothing here
                        // either, so elements such as the root and the VersionInfo wrapper are
                        // ignored.
                        if (name.ToLower().Contains(XmlNodeName[(int)XmlNodeID.Curve].ToLower()))
                        {
                            // Curves are parsed from their raw bytes, matching the ToBytes form
                            // SaveSettings stored, while the other blocks are rebuilt from the
                            // decoded string.
                            ICurveResponse testCurve = ResponseParser.Curve(buf);
                            curves.Add(testCurve);
                        }
                        else if (name.ToLower().Contains(XmlNodeName[(int)XmlNodeID.Channel].ToLower()))
                        {
                            IChannelSettings channel = new ChannelSettings(CommOps.GetString(buf));
                            channels.Add(channel);
                        }
                        else if (name.ToLower() == XmlNodeName[(int)XmlNodeID.Interface].ToLower())
                        {
                            // The blocks stand in channel order; each gets a header naming its channel, as a read does.
                            IInterfaceSettings infsetting = new InterfaceSettings(new TextResponse { Header = new MessageHeader("PF", '0', '7', infsettings.Count + 1) }, CommOps.GetString(buf));
                            // infsettings.Count + 1 is taken before this add, so the first block
                            // gets 1 and the second gets 2.
                            infsettings.Add(infsetting);
                        }
                        else if (name.ToLower() == XmlNodeName[(int)XmlNodeID.Device].ToLower())
                        {
                            // A later device block replaces an earlier one, so only the last one
                            // in the file survives.
                            ds = new DeviceSettings(CommOps.GetString(buf));
                        }
                        else if (name.ToLower() == XmlNodeName[(int)XmlNodeID.Inputs].ToLower())
                        {
                            inputs = new InputSettings(CommOps.GetString(buf));
                        }
                        else if (name.ToLower() == XmlNodeName[(int)XmlNodeID.Outputs].ToLower())
                        {
                            outputs = new OutputSettings(CommOps.GetString(buf));
                        }
                        else if (name.ToLower() == XmlNodeName[(int)XmlNodeID.CfmIP].ToLower())
                        {
                            ips = new CfmIPSettings(CommOps.GetString(buf));
                        }
                        else if (name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.Firmware].ToLower())
                        {
                            // version was set in this same pass by ReadElementString, so each
                            // version field receives its own element's text.
                            VerInfo.FirmwareVer = version;
                        }
                        else if (name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.ProductID].ToLower())
                        {
                            VerInfo.ProductID = version;
                        }
                        else if (name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.Protocol].ToLower())
                        {
                            VerInfo.ProtocolVer = version;
                        }
                        else if (name.ToLower() == XmlVerNodeName[(int)XmlVerNodeID.Software].ToLower())
                        {
                            VerInfo.SoftwareVer = version;
                        }
                    }
                }

                // The lists become arrays only after the whole document has been read, so their
                // order is the order of the blocks in the file.
                cs = channels.ToArray();
                learn = curves.ToArray();
                infs = infsettings.ToArray();
                return VerInfo;
            }

        }

        /// <summary>
        /// Decides whether a loaded file may be applied to the device ds. The return value says
        /// whether to go on; isValid says whether every check passed cleanly, so true with isValid
        /// false means the user went past a warning or the file's protocol text was not a number.
        /// Product IDs are compared only for machine-configuration files that carry one; the
        /// protocol is compared whenever the file names a version.
        /// </summary>
        public static bool IsSettingsFileCompatible(IDeviceSettings ds, VersionInfo verInfo, out bool isValid, string fileExtension = null)
        {
            bool isOkay = true;
            isValid = false;

            // first, check the Product ID
            if (!string.IsNullOrEmpty(fileExtension) && fileExtension.Equals(MachCfgExt) && verInfo.ProductID != null)
            {
                if (verInfo.ProductID != ds.ProductID.ToString())
                {
                    // Differing IDs are still accepted within either listed pair, whose two
                    // members are treated as interchangeable; any other difference shows the
                    // incompatible-device message and stops.
                    if ((ds.ProductID == ProductId.CFM2103 || ds.ProductID == ProductId.CFM21S3) &&
                        (verInfo.ProductID == ProductId.CFM2103.ToString() || verInfo.ProductID == ProductId.CFM21S3.ToString()))
                        isOkay = true;
                    else if ((ds.ProductID == ProductId.CFM2203 || ds.ProductID == ProductId.CFM22S3) &&
                        (verInfo.ProductID == ProductId.CFM2203.ToString() || verInfo.ProductID == ProductId.CFM22S3.ToString()))
                        isOkay = true;
                    else
                    {
                        CfmMessages.IncompatibleDevice(verInfo.ProductID);
                        isOkay = false;
                    }
                }
            }

            // next, check the Protocol Version number
            if (isOkay)
            {
                isValid = true;
                // Stays 0 when TryParse fails; that branch only clears isValid and lets the caller
                // continue.
                ushort protocol = 0;

                //check protocol version
                if (!string.IsNullOrWhiteSpace(verInfo.ProtocolVer))
                    if (ushort.TryParse(verInfo.ProtocolVer, out protocol))
                    {
                        // A file that names a protocol version cannot be checked without a
                        // responding device. The user is asked; Cancel stops, and any other answer
                        // goes on with isValid false.
                        if (ds == null || ds.Response == null)        //no connection with device
                        {
                            isValid = false;
                            if (CfmMessages.NoConnectProductUnknown() == DialogResult.Cancel)
                                isOkay = false;
                        }
                        //differences in protocol versions 45 to 47 are ignored
                        else if (protocol != ds.ProtocolVersion && (protocol < 45 || protocol > 47))
                        {
                            // The 45–47 window applies only to the file's version: file 46 with
                            // device 50 passes silently, but file 44 with device 46 still prompts.
                            // Cancel on the prompt stops the load.
                            isValid = false;
                            if (CfmMessages.IncompatibleProtocolVer(verInfo.ProtocolVer) == DialogResult.Cancel)
                                isOkay = false;
                        }
                    }
                    else
                        isValid = false;
            }

            return isOkay;
        }

        /// <summary>
        /// Writes a capture as XML: timestamp, description, the info packet, every data packet with
        /// its list position as an Index attribute, then every index configuration as text. There
        /// is no catch, so any failure reaches the caller; the writer is created before the try and
        /// disposed in finally, which can leave a partial file.
        /// </summary>
        public static void SaveRealtime(string path, string description, DateTime timestamp, TextResponse rtinfo,
            List<RealtimePacketResponse> rtpackets, List<RealtimeIndices> configs)
        {
            byte[] writeBytes;
            XmlTextWriter w = new XmlTextWriter(path, CommOps.Encoding);
            try
            {
                w.Formatting = Formatting.Indented;
                w.WriteStartDocument();
                w.WriteStartElement(RealtimeLog);
                //Tie data file to the timestamp
                w.WriteStartElement(Timestamp);
                // WriteValue on a DateTime writes the XML date-time form, which LoadRealtime reads
                // back with DateTime.Parse.
                w.WriteValue(timestamp);
                w.WriteEndElement();

                w.WriteStartElement(Description);
                // WriteString escapes markup characters, so any description text comes back
                // unchanged on load.
                w.WriteString(description);
                w.WriteEndElement();

                //Store rt info packet
                w.WriteStartElement(rtinfo.Command);
                writeBytes = rtinfo.ToBytes();
                w.WriteBinHex(writeBytes, 0, writeBytes.Length);
                w.WriteEndElement();

                //Store rt packets
                for (int i = 0; i < rtpackets.Count; ++i)
                {
                    w.WriteStartElement(rtpackets[i].Command);
                    w.WriteStartAttribute(Index);
                    w.WriteValue(i);
                    w.WriteEndAttribute();
                    writeBytes = rtpackets[i].ToBytes();
                    w.WriteBinHex(writeBytes, 0, writeBytes.Length);
                    w.WriteEndElement();
                }

                //Store configs
                for (int i = 0; i < configs.Count; ++i)
                {
                    w.WriteStartElement(Config);
                    // LoadRealtime passes exactly this text to RealtimeIndices.Parse to rebuild
                    // each configuration.
                    w.WriteString(configs[i].ToString());
                    w.WriteEndElement();
                }

                w.WriteEndElement();
                w.WriteEndDocument();
            }
            finally
            {
                if (w != null)
                    w.Dispose();
            }
        }

        /// <summary>
        /// Reads a file written by SaveRealtime, dispatching on exact element names and leaving
        /// unknown elements alone. Defaults cover absent parts: the timestamp is the current time,
        /// the description empty, info null and both lists empty.
        /// </summary>
        public static void LoadRealtime(string path, out DateTime timestamp,
                out string description,
                out RealtimeInfoResponse info,
                out List<RealtimePacketResponse> packets, out List<RealtimeIndices> configs)
        {
            // One 2048-byte buffer is reused for every hex element; each single
            // ReadElementContentAsBinHex call decodes at most that many bytes.
            byte[] input = new byte[2048];
            int length;
            info = null;
            description = "";
            timestamp = DateTime.Now;
            packets = new List<RealtimePacketResponse>();
            configs = new List<RealtimeIndices>();

            XmlTextReader r = new XmlTextReader(path);
            try
            {
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Element)
                    {
                        switch (r.Name)
                        {
                            case RealtimeInfo:
                                // The call returns the number of bytes it wrote, so length keeps
                                // leftover bytes from a longer earlier packet out of the decoded
                                // string.
                                length = r.ReadElementContentAsBinHex(input, 0, input.Length);
                                info = new RealtimeInfoResponse(CommOps.GetString(input, 0, length));
                                break;
                            case RealtimePacket:
                                length = r.ReadElementContentAsBinHex(input, 0, input.Length);
                                packets.Add(new RealtimePacketResponse(CommOps.GetString(input, 0, length)));
                                break;
                            case Timestamp:
                                timestamp = DateTime.Parse(r.ReadElementContentAsString());
                                break;
                            case Description:
                                description = r.ReadElementContentAsString();
                                break;
                            case Config:
                                configs.Add(RealtimeIndices.Parse(r.ReadElementContentAsString()));
                                break;
                        }
                    }
                }
            }
            finally
            {
                // Disposing in finally closes the file even when a parse throws; the exception
                // itself still reaches the caller.
                if (r != null)
                    r.Dispose();
            }
        }
        #endregion

        #region Profile Handling

        /// <summary>
        /// Writes one Entry per profile, numbered by an Index attribute, each holding two hex
        /// elements named after their responses' Commands: the name first, then the channel
        /// configuration. LoadProfiles depends on that order, not on the element names.
        /// </summary>
        public static void SaveProfiles(ProfileEntry[] entries, string path)
        {
            using (XmlTextWriter w = new XmlTextWriter(path, CommOps.Encoding))
            {
                w.WriteStartDocument();
                w.WriteStartElement("Entries");
                for (int i = 0; i < entries.Length; i++)
                {
                    w.WriteStartElement("Entry");
                    w.WriteStartAttribute(Index);
                    w.WriteValue(i);
                    w.WriteEndAttribute();

                    w.WriteStartElement(entries[i].ProfileName.Command);
                    byte[] d = entries[i].ProfileName.ToBytes();
                    w.WriteBinHex(d, 0, d.Length);
                    w.WriteEndElement();

                    w.WriteStartElement(entries[i].ProfileConfig.Command);
                    d = entries[i].ProfileConfig.ToBytes();
                    w.WriteBinHex(d, 0, d.Length);
                    w.WriteEndElement();

                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        /// <summary>
        /// Rebuilds profiles from text nodes in document order: after an Entry tag the first hex
        /// text is parsed as the name and the second as the configuration, through
        /// ResponseParser.AutoParse. An entry is added only when both parse to the expected
        /// response types; a file with no entries gives an empty array.
        /// </summary>
        public static ProfileEntry[] LoadProfiles(string path)
        {
            List<ProfileEntry> entries = new List<ProfileEntry>();

            using (XmlTextReader r = new XmlTextReader(path))
            {
                while (r.Read())
                {
                    // This matches the Entry end tag as well as the start tag; the inner loop
                    // simply scans forward from wherever the reader stands, so entries are still
                    // taken as consecutive name/config text pairs.
                    if (string.Equals(r.Name, "Entry"))
                    {
                        ProfileEntry entry = new ProfileEntry();
                        byte[] input;

                        int count = 0;	// each entry should only contain two text nodes
                        while (r.Read())
                        {
                            if (r.NodeType == XmlNodeType.Text)
                            {
                                // Two hex characters per byte, as in LoadSettings, give the buffer
                                // size.
                                input = new byte[r.Value.Length / 2];
                                r.ReadContentAsBinHex(input, 0, input.Length);

                                // as yields null when AutoParse returns another type, so a
                                // mismatched section leaves its field null and the entry is never
                                // added.
                                if (++count == 1)
                                    entry.ProfileName = ResponseParser.AutoParse(input) as ProfileNameResponse;
                                else if (count == 2)
                                    entry.ProfileConfig = ResponseParser.AutoParse(input) as ProfileChannelConfigResponse;

                                // add the parsed entry upon having correctly parsed the two sections
                                if (entry.ProfileName != null && entry.ProfileConfig != null)
                                {
                                    entries.Add(entry);
                                    // break hands control back to the outer loop, which looks for
                                    // the next Entry name.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return entries.ToArray();
        }

        #endregion

        #region File Utilities

        /// <summary>
        /// Splits a full path so the overload below can search the file's own directory.
        /// </summary>
        public static string CreateDuplicateNames(string filePath, out string newFilePath, bool useTimeStamp = false)
        {
            string name = Path.GetFileName(filePath);
            string path = Path.GetDirectoryName(filePath);

            return CreateDuplicateNames(name, path, out newFilePath, useTimeStamp);
        }
        /// <summary>
        /// Finds a file name not yet used in defaultPath by inserting a suffix before the
        /// extension. With counting, part.settings becomes part(1).settings, then part(2).settings,
        /// until GetFiles finds no match. With useTimeStamp only one attempt is made and its result
        /// is returned without checking that it is free. A name that is already free is returned
        /// unchanged.
        /// </summary>
        public static string CreateDuplicateNames(string profileName, string defaultPath, out string newFilePath, bool useTimeStamp = false)
        {
            string formattedName = profileName;
            string pName = Path.GetFileNameWithoutExtension(profileName);
            string extension = Path.GetExtension(profileName);
            // profileName serves as the GetFiles search pattern, so a plain name matches at most
            // its own file; * or ? in it would act as wildcards.
            string[] name = Directory.GetFiles(defaultPath, profileName);
            int nameCount = 0;

            while (name.Length != 0)
            {
                if (useTimeStamp)
                {
                    // The format gives the month abbreviation and day, then 12-hour time with
                    // seconds and the first letter of the AM/PM designator, using dashes so the
                    // name holds no colons.
                    string timeStamp = DateTime.Now.ToString("MMM-dd hh-mm-sst");
                    formattedName = string.Format("{0}({1}){2}", pName, timeStamp, extension);
                    break;
                }
                else
                {
                    formattedName = string.Format("{0}({1}){2}", pName, ++nameCount, extension);
                    name = Directory.GetFiles(defaultPath, formattedName);
                }
            }

            // The returned value is only the file name; the full path goes out through
            // newFilePath.
            newFilePath = Path.Combine(defaultPath, formattedName);

            return formattedName;
        }

        /// <summary>
        /// On 64-bit Windows this returns the 32-bit system folder rather than the native one.
        /// rootDrive receives that folder's drive root; without a system folder (Linux: ""), the user's home.
        /// </summary>
        public static string GetSystemDirectory(out string rootDrive)
        {
            string sysDir;
            if (Environment.Is64BitOperatingSystem)
            {
                sysDir = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);
            }
            else
            {
                sysDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
            }

            // GetPathRoot keeps only the root, so a system folder on drive D yields "D:\".
            rootDrive = sysDir == "" ? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) : Path.GetPathRoot(sysDir);
            return sysDir;
        }

        #endregion

        /// <summary>
        /// Appends a curve section as "name, value" lines to a writer that the caller owns and
        /// keeps open. A null curve writes nothing and still returns true; a writer failure comes
        /// back through error with false.
        /// </summary>
        public static bool WriteFriendlyFormat(StreamWriter writer, ICurveResponse curve, out Exception error)
        {
            bool result = false;
            error = null;
            try
            {
                if (curve != null)
                {
                    writer.WriteLine();
                    writer.WriteLine("CURVE DATA SETTINGS ----------, -------------------");
                    writer.WriteLine();
                    // ActCda is stored in tenths: 125 prints as 12.50.
                    writer.WriteLine(string.Format("{0}, {1:0.00}", "ActCda", curve.ActCda / 10f));
                    writer.WriteLine(string.Format("{0}, {1:0.0}", "ActPeak", curve.ActPeak));
                    writer.WriteLine(string.Format("{0}, {1}", "AdcFullScaleVal", curve.AdcFullScaleVal));
                    writer.WriteLine(string.Format("{0}, {1}", "AlignHeight", curve.AlignHeight));
                    writer.WriteLine(string.Format("{0}, {1}", "AlignOffset", curve.AlignOffset));
                    writer.WriteLine(string.Format("{0}, {1}", "Channel", curve.Channel));
                    writer.WriteLine(string.Format("{0}, {1}", "ChannelGain", curve.ChannelGain));
                    writer.WriteLine(string.Format("{0}, {1}", "CPK", curve.CPK));
                    writer.WriteLine(string.Format("{0}, {1}", "CtrFailGross", curve.CtrFailGross));
                    writer.WriteLine(string.Format("{0}, {1}", "CtrFailSigma", curve.CtrFailSigma));
                    writer.WriteLine(string.Format("{0}, {1}", "CtrPass", curve.CtrPass));
                    writer.WriteLine(string.Format("{0}, {1}", "CurveSamplesMax", curve.CurveSamplesMax));
                    writer.WriteLine(string.Format("{0}, {1}", "CurveSendRes", curve.CurveSendRes));
                    writer.WriteLine(string.Format("{0}, {1}", "Mode", curve.Mode));
                    writer.WriteLine(string.Format("{0}, {1}", "MsgLen", curve.MsgLen));
                    writer.WriteLine(string.Format("{0}, {1}", "RawErrorR1L", curve.RawErrorR1L));
                    writer.WriteLine(string.Format("{0}, {1}", "RawErrorR1U", curve.RawErrorR1U));
                    writer.WriteLine(string.Format("{0}, {1}", "RawErrorR2L", curve.RawErrorR2L));
                    writer.WriteLine(string.Format("{0}, {1}", "RawErrorR2U", curve.RawErrorR2U));
                    writer.WriteLine(string.Format("{0}, {1}", "RawErrorR3L", curve.RawErrorR3L));
                    writer.WriteLine(string.Format("{0}, {1}", "RawErrorR3U", curve.RawErrorR3U));
                    writer.WriteLine(string.Format("{0}, {1}", "TargPeakRaw", curve.TargPeakRaw));
                    writer.WriteLine(string.Format("{0}, {1}", "TargPeakScaled", curve.TargPeakScaled));
                    writer.WriteLine(string.Format("{0}, {1}", "TestResult", curve.TestResult));
                    writer.WriteLine(string.Format("{0}, {1}", "TimePerSample", curve.TimePerSample));
                    writer.WriteLine(string.Format("{0}, {1}", "VrLoc1", curve.VrLoc1));
                    writer.WriteLine(string.Format("{0}, {1}", "VrLoc2", curve.VrLoc2));
                    writer.WriteLine(string.Format("{0}, {1}", "VrLoc3", curve.VrLoc3));
                    writer.WriteLine(string.Format("{0}, {1}", "VrLoc4", curve.VrLoc4));
                    writer.WriteLine(string.Format("{0}, {1}", "VR_0", curve.VR_0));
                    writer.WriteLine(string.Format("{0}, {1}", "VR_100", curve.VR_100));
                }

                result = true;
            }
            catch (Exception ex)
            {
                error = ex;
            }
            return result;
        }

        /// <summary>
        /// Writes the section for whichever settings type setting turns out to be, tried in the
        /// order device, network, channel, QpmLink control, calibration, interface, inputs,
        /// outputs; an object implementing several gets only the first. A null or unmatched setting
        /// writes nothing and returns true. numInputs and numOutputs set how many input and output
        /// blocks are printed and default to none.
        /// </summary>
        public static bool WriteFriendlyFormat(StreamWriter writer, ISettings setting, out Exception error, int numInputs = 0, int numOutputs = 0)
        {
            bool result = false;
            error = null;

            try
            {
                IDeviceSettings device = setting as IDeviceSettings;
                if (device != null)
                {
                    writer.WriteLine();
                    writer.WriteLine("DEVICE SETTINGS ----------, -------------------");
                    writer.WriteLine();
                    writer.WriteLine(string.Format("{0}, {1}", "Firmware", device.Firmware));
                    writer.WriteLine(string.Format("{0}, {1}", "ProtocolVersion", device.ProtocolVersion));
                    writer.WriteLine(string.Format("{0}, {1}", "ProductID", device.ProductID));
                    writer.WriteLine(string.Format("{0}, {1}", "NumInputs", device.NumInputs));
                    writer.WriteLine(string.Format("{0}, {1}", "NumOutputs", device.NumOutputs));
                    // Status words print in hex, so 26 prints as 0x1A.
                    writer.WriteLine(string.Format("{0}, 0x{1:X}", "StatusInputs (HEX)", device.StatusInputs));
                    writer.WriteLine(string.Format("{0}, 0x{1:X}", "StatusOutputs (HEX)", device.StatusOutputs));
                    writer.WriteLine(string.Format("{0}, 0x{1:X}", "StatusSensors (HEX)", device.StatusSensors));
                }
                else
                {
                    ICfmIPSettings cfmIp = setting as ICfmIPSettings;
                    if (cfmIp != null)
                    {
                        writer.WriteLine();
                        writer.WriteLine("TCP/IP NETWORK SETTINGS ----------, -------------------");
                        writer.WriteLine();
                        writer.WriteLine(string.Format("{0}, {1}", "IpState", cfmIp.IpState));
                        // Octets are joined with dots in order; the MAC line uses dots too, not
                        // colons.
                        writer.WriteLine(string.Format("{0}, {1}.{2}.{3}.{4}", "IP", cfmIp.IpOctet1, cfmIp.IpOctet2, cfmIp.IpOctet3, cfmIp.IpOctet4));
                        writer.WriteLine(string.Format("{0}, {1}.{2}.{3}.{4}", "SubMask", cfmIp.SubMaskOctet1, cfmIp.SubMaskOctet2, cfmIp.SubMaskOctet3, cfmIp.SubMaskOctet4));
                        writer.WriteLine(string.Format("{0}, {1}.{2}.{3}.{4}", "Gateway", cfmIp.GatewayOctet1, cfmIp.GatewayOctet2, cfmIp.GatewayOctet3, cfmIp.GatewayOctet4));
                        writer.WriteLine(string.Format("{0}, {1}.{2}.{3}.{4}.{5}.{6}", "MAC", cfmIp.MacOctet1, cfmIp.MacOctet2, cfmIp.MacOctet3, cfmIp.MacOctet4, cfmIp.MacOctet5, cfmIp.MacOctet6));
                    }
                    else
                    {
                        IChannelSettings channel = setting as IChannelSettings;
                        if (channel != null)
                        {
                            writer.WriteLine();
                            writer.WriteLine("CHANNEL SETTINGS ----------, -------------------");
                            writer.WriteLine();
                            writer.WriteLine(string.Format("{0}, {1}", "Channel", channel.Channel));
                            writer.WriteLine(string.Format("{0}, {1}", "Mode", channel.Mode));
                            writer.WriteLine(string.Format("{0}, {1}", "Enabled", channel.Enabled));
                            writer.WriteLine(string.Format("{0}, {1}", "SensorUnits", channel.SensorUnits));
                            writer.WriteLine(string.Format("{0}, {1}", "SensorRange", channel.SensorRange));
                            writer.WriteLine(string.Format("{0}, {1}", "SensorMode", channel.SensorMode));
                            writer.WriteLine(string.Format("{0}, {1} ms", "TrigPreTrigTime", channel.TrigPreTrigTime));
                            writer.WriteLine(string.Format("{0}, {1} ms", "TrigDurationTime", channel.TrigDurationTime));
                            writer.WriteLine(string.Format("{0}, {1}%", "TrigIntStartLevel", channel.TrigIntStartLevel));
                            writer.WriteLine(string.Format("{0}, {1} ms", "TrigIntFilter", channel.TrigIntFilter));
                            writer.WriteLine(string.Format("{0}, {1}%", "AlignmentHeight", channel.AlignmentHeight));
                            writer.WriteLine(string.Format("{0}, {1}", "AlignmentSlope", channel.AlignmentSlope));
                            writer.WriteLine(string.Format("{0}, {1}%", "VRegion1", channel.VRegion1));
                            writer.WriteLine(string.Format("{0}, {1}%", "VRegion2", channel.VRegion2));
                            writer.WriteLine(string.Format("{0}, {1}%", "VRegion3", channel.VRegion3));
                            writer.WriteLine(string.Format("{0}, {1}", "SigmaAnaEnabled", channel.SigmaAnaEnabled));
                            writer.WriteLine(string.Format("{0}, {1}", "TolSSigmaLimit", channel.TolSSigmaLimit));
                            writer.WriteLine(string.Format("{0}, {1}", "TolSigMinTol", channel.TolSigMinTol));
                            // Values divided by 10f are stored in tenths: a TolGcdaLimit of 35
                            // prints as 3.5.
                            writer.WriteLine(string.Format("{0}, {1:0.0}", "TolGcdaLimit", channel.TolGcdaLimit / 10f));
                            writer.WriteLine(string.Format("{0}, {1}", "CMM_Enabled", channel.CMM_Enabled));
                            writer.WriteLine(string.Format("{0}, {1}%", "Cda_L_Weight_R1", channel.Cda_L_Weight_R1));
                            writer.WriteLine(string.Format("{0}, {1}%", "Cda_L_Weight_R2", channel.Cda_L_Weight_R2));
                            writer.WriteLine(string.Format("{0}, {1}%", "Cda_L_Weight_R3", channel.Cda_L_Weight_R3));
                            writer.WriteLine(string.Format("{0}, {1:0.0}", "Cda_L_CompFact_R1", channel.Cda_L_CompFact_R1 / 10f));
                            writer.WriteLine(string.Format("{0}, {1:0.0}", "Cda_L_CompFact_R2", channel.Cda_L_CompFact_R2 / 10f));
                            writer.WriteLine(string.Format("{0}, {1:0.0}", "Cda_L_CompFact_R3", channel.Cda_L_CompFact_R3 / 10f));
                            writer.WriteLine(string.Format("{0}, {1}%", "CMM_Weight_R1", channel.CMM_Weight_R1));
                            writer.WriteLine(string.Format("{0}, {1}%", "CMM_Weight_R2", channel.CMM_Weight_R2));
                            writer.WriteLine(string.Format("{0}, {1}%", "CMM_Weight_R3", channel.CMM_Weight_R3));
                            writer.WriteLine(string.Format("{0}, {1}", "ATR_Rate", channel.ATR_Rate));
                            writer.WriteLine(string.Format("{0}, {1:0.0}%", "ART_Recalc_Limit", channel.ART_Recalc_Limit / 10f));
                            writer.WriteLine(string.Format("{0}, {1:0.0}%", "LearnTolerance", channel.LearnTolerance / 10f));
                            writer.WriteLine(string.Format("{0}, {1}", "LearnCyclesMin", channel.LearnCyclesMin));
                            writer.WriteLine(string.Format("{0}, {1}", "LearnCyclesMax", channel.LearnCyclesMax));
                            // LearnGain is stored zero-based and printed one-based: 0 prints as 1.
                            writer.WriteLine(string.Format("{0}, {1}", "LearnGain", channel.LearnGain + 1));
                            writer.WriteLine(string.Format("{0}, {1:0.0}%", "MaxProcDev", channel.MaxProcDev / 10f));
                            writer.WriteLine(string.Format("{0}, {1}%", "VRegion4", channel.VRegion4));
                            writer.WriteLine(string.Format("{0}, {1}", "MultiRefMode", channel.MultiRefMode));
                            writer.WriteLine(string.Format("{0}, {1}", "MultiRefChannels", channel.MultiRefChannels));
                            // A ScalingMode of 0 is shown as manual scaling; any other value as
                            // data-sheet scaling.
                            writer.WriteLine(string.Format("{0}, {1}", "ScalingMode", channel.ScalingMode == 0 ? "Manual Scaling" : "Using Data-sheet"));
                            writer.WriteLine(string.Format("{0}, {1}", "ScaleRange", channel.ScaleRange));
                            writer.WriteLine(string.Format("{0}, {1}", "ScaleRangeUnits", channel.ScaleRangeUnits));
                            writer.WriteLine(string.Format("{0}, {1}", "InputScaleRange", channel.InputScaleRange));
                            writer.WriteLine(string.Format("{0}, {1}", "InputScaleUnits", channel.InputScaleUnits));
                            // OutputScaleRange is stored in thousandths; the decimal division
                            // keeps exact digits, so 2500 prints as 2.500.
                            writer.WriteLine(string.Format("{0}, {1:0.000}", "OutputScaleRange", (decimal)channel.OutputScaleRange / 1000));
                            writer.WriteLine(string.Format("{0}, {1}", "OutputScaleUnits", channel.OutputScaleUnits));
                            
                        }
                        else
                        {
                            IQpmLinkControl qpmLink = setting as IQpmLinkControl;
                            if (qpmLink != null)
                            {
                                writer.WriteLine();
                                writer.WriteLine("QPMLink CONTROL SETTINGS ----------, -------------------");
                                writer.WriteLine();
                                writer.WriteLine(string.Format("{0}, {1}", "Mode", qpmLink.Mode));
                                writer.WriteLine(string.Format("{0}, {1}", "State", qpmLink.State));
                                writer.WriteLine(string.Format("{0}, {1}", "FailReset", qpmLink.FailReset));
                                writer.WriteLine(string.Format("{0}, {1}", "ResetMethod", qpmLink.ResetMethod));
                                writer.WriteLine(string.Format("{0}, {1}", "ProdCountTarget", qpmLink.ProdCountTarget));
                                writer.WriteLine(string.Format("{0}, {1}", "IncludeLearnCycles", qpmLink.IncludeLearnCycles));
                                
                            }
                            else
                            {
                                ICalibrationSettings calibration = setting as ICalibrationSettings;
                                if (calibration != null)
                                {
                                    writer.WriteLine();
                                    writer.WriteLine("CALIBRATION SETTINGS ----------, -------------------");
                                    writer.WriteLine();
                                    // This and the later sections use the WriteLine format
                                    // overload directly instead of string.Format; the output is
                                    // the same.
                                    writer.WriteLine("{0}, {1}", "Channel", calibration.Channel);
                                    writer.WriteLine("{0}, {1}", "Slope", calibration.Slope);
                                    writer.WriteLine("{0}, {1}", "Intercept", calibration.Intercept);
                                    writer.WriteLine("{0}, {1}", "DateStamp", calibration.DateStamp);
                                    writer.WriteLine("{0}, {1}", "DaysToExpire", calibration.DaysToExpire);
                                }
                                else
                                {
                                    IInterfaceSettings channelInterface = setting as IInterfaceSettings;
                                    if (channelInterface != null)
                                    {
                                        writer.WriteLine();
                                        writer.WriteLine("CHANNEL INTERFACE SETTINGS ----------, -------------------");
                                        writer.WriteLine();
                                        writer.WriteLine("{0}, {1}", "Channel", channelInterface.Channel);
                                        writer.WriteLine("{0}, {1}", "ConsFailGross", channelInterface.ConsFailGross);
                                        writer.WriteLine("{0}, {1}", "ConsFailSigma", channelInterface.ConsFailSigma);
                                        writer.WriteLine("{0}, {1} ms", "TrigExtTimeout", channelInterface.TrigExtTimeout);
                                        writer.WriteLine("{0}, {1}", "SDResetMethodGross", channelInterface.SDResetMethodGross);
                                        
                                    }
                                    else
                                    {
                                        IInputSettings inputSettings = setting as IInputSettings;
                                        if (inputSettings != null)
                                        {
                                            writer.WriteLine();
                                            // With the default numInputs of 0 only the blank line
                                            // is written.
                                            for (int i = 0; i < numInputs; i++)
                                            {
                                                writer.WriteLine("INPUT {0} SETTINGS ----------, -------------------", i + 1);
                                                writer.WriteLine("{0}, {1}", "InputType", inputSettings.GetInputType(i));
                                                writer.WriteLine("{0}, {1}", "AssignedChannel", inputSettings.GetInputChanAssign(i));
                                                writer.WriteLine("{0}, {1}", "InputEdge", inputSettings.GetInputEdge(i));
                                                writer.WriteLine();
                                            }
                                        }
                                        else
                                        {
                                            IOutputSettings outputSettings = setting as IOutputSettings;
                                            if (outputSettings != null)
                                            {
                                                writer.WriteLine();
                                                writer.WriteLine("LEARN SETTINGS ----------, -------------------");
                                                writer.WriteLine();
                                                writer.WriteLine("{0}, {1}", "LearnAuthorization", outputSettings.LearnAuthorization);
                                                writer.WriteLine("{0}, {1}", "LearnFailResetMethod", outputSettings.LearnFailResetMethod);
                                                writer.WriteLine("{0}, {1}", "LearnTimeoutEnable", outputSettings.LearnTimeoutEnable);
                                                writer.WriteLine("{0}, {1} sec", "LearnTimeout", outputSettings.LearnTimeout);
                                                writer.WriteLine("{0}, {1}", "StopAfterLearn", outputSettings.StopAfterLearn);
                                                writer.WriteLine();
                                                // The learn settings are printed once, before the
                                                // per-output blocks, however many outputs there are.
                                                for (int i = 0; i < numOutputs; i++)
                                                {
                                                    writer.WriteLine("OUTPUT {0} SETTINGS ----------, -------------------", i + 1);
                                                    writer.WriteLine("{0}, {1}", "OutputMode", outputSettings.GetOutputMode(i));
                                                    writer.WriteLine("{0}, {1}", "AssignedChannel", outputSettings.GetAssignedChannel(i));
                                                    writer.WriteLine("{0}, {1}", "PulseDelay", outputSettings.GetPulseDelay(i));
                                                    writer.WriteLine("{0}, {1}", "PulseDuration", outputSettings.GetPulseDuration(i));
                                                    writer.WriteLine("{0}, {1}", "RelayState", outputSettings.GetRelayState(i));
                                                    writer.WriteLine("{0}, {1}", "ChopStation", outputSettings.GetChopStation(i));
                                                    writer.WriteLine("{0}, {1}", "ChopOption", outputSettings.GetChopOption(i));
                                                    writer.WriteLine();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                error = ex;
            }

            return result;
        }

        /// <summary>
        /// Creates or overwrites fileName with a text report: a header, an optional version block,
        /// the source settings file, then one section per part through WriteFriendlyFormat. Null
        /// parts produce no section. error ends up holding the result of the last section call,
        /// since each call resets it, or the exception that stopped the file itself.
        /// </summary>
        public static void SaveToFriendlyFormat(
            string fileName, string partNum, string softVer, string channelName, VersionInfo versionInfo,
            ICurveResponse runCurve, IChannelSettings channelSettings, ICfmIPSettings ips,
            IDeviceSettings ds, IInputSettings inputs, IOutputSettings outputs, ICalibrationSettings calib,
            IInterfaceSettings[] infs, IQpmLinkControl qpmLink,
            string origPartFile, out Exception error)
        {
            error = null;
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    // The capture date is the time of writing, shown with the abbreviated month
                    // and a 12-hour clock.
                    writer.WriteLine("Capture Date, {0}", DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt"));
                    writer.WriteLine("ChannelName, {0}", channelName);
                    writer.WriteLine("PartNumber, {0}", string.IsNullOrWhiteSpace(partNum) ? "No part number" : partNum);
                    writer.WriteLine("Software Version, {0}", softVer);

                    // Load version information
                    if (versionInfo != null)
                    {
                        writer.WriteLine("");
                        writer.WriteLine("VERSION INFORMATION ----------, -------------------");
                        writer.WriteLine("");
                        writer.WriteLine("Software, {0}", versionInfo.SoftwareVer);
                        writer.WriteLine("Firmware, {0}", versionInfo.FirmwareVer);
                        writer.WriteLine("Protocol, {0}", versionInfo.ProtocolVer);
                        writer.WriteLine("Product ID, {0}", versionInfo.ProductID);
                    }

                    writer.WriteLine();
                    writer.WriteLine("Originated from settings file: {0}", string.IsNullOrWhiteSpace(origPartFile) ? "No file loaded" : origPartFile);

                    WriteFriendlyFormat(writer, ds, out error);

                    WriteFriendlyFormat(writer, ips, out error);

                    WriteFriendlyFormat(writer, runCurve, out error);

                    WriteFriendlyFormat(writer, channelSettings, out error);

                    WriteFriendlyFormat(writer, qpmLink, out error);

                    WriteFriendlyFormat(writer, calib, out error);

                    // Only the first two interface entries are reported; any further ones are left
                    // out.
                    if (infs != null && infs.Length > 0)
                    {
                        WriteFriendlyFormat(writer, infs[0], out error);
                        if (infs.Length > 1)
                            WriteFriendlyFormat(writer, infs[1], out error);
                    }

                    // The input and output sections take their counts from the device, so both are
                    // skipped when ds is null.
                    if (ds != null)
                    {
                        WriteFriendlyFormat(writer, inputs, out error, ds.NumInputs);
                        // numOutputs is named because numInputs is the earlier optional parameter;
                        // a positional count here would set the input count instead.
                        WriteFriendlyFormat(writer, outputs, out error, numOutputs: ds.NumOutputs);
                    }

                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
        }
    }
}

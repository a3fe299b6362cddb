using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Talrenix.Cfm.Interface
{
    /// <summary>
    /// Raised after a profile has been loaded and acknowledged, with the zero-based device index
    /// and the profile slot index.
    /// </summary>
    public delegate void ProfileLoadedEventHandler(int deviceindex, int profileindex);

    /// <summary>
    /// Frames are STX, command char, one hex device digit, optional two-char profile, two hex
    /// checksum chars, ETX.
    /// </summary>
    public static class Interface
    {
        public const char STX = (char)0x02; //Start of text
        public const char ETX = (char)0x03; //End of text

        private static SerialPort _port;
        private static StringBuilder _sb = new StringBuilder(2048);
        private static readonly Dictionary<int, int> _deviceprofiles = new Dictionary<int, int>();

        public static event ProfileLoadedEventHandler ProfileLoaded;

        /// <summary>
        /// Gets whether the interface is running.
        /// </summary>
        public static bool IsRunning
        {
            get
            {
                return _port != null;
            }
        }

        /// <summary>
        /// Gets the connected com port. Null when not running.
        /// </summary>
        public static string ComPort
        {
            get
            {
                if (_port == null) return null;
                else return _port.PortName;
            }
        }

        /// <summary>
        /// Starts the interface.
        /// </summary>
        public static bool Start(string comport)
        {
            // Closes any port already open so that a second Start never leaves two ports sharing
            // the handler.
            Stop();
            try
            {
                _port = new SerialPort(comport, 57600);
                _port.Encoding = Encoding.ASCII;
                _port.Open();
                // The handler is attached only after Open succeeds, so a failed start leaves no
                // handler behind.
                _port.DataReceived += OnDataReceived;
                // Mono's SerialPort never raises DataReceived: there a thread polls the port instead.
                if (Type.GetType("Mono.Runtime") != null) new Thread(Poll) { IsBackground = true }.Start(_port);
                return true;
            }
            catch { Stop(); }
            return false;
        }

        /// <summary>
        /// Stops the interface.
        /// </summary>
        public static void Stop()
        {
            // Close the eventhandler, discard all input and output and close the port.
            if (_port != null && _port.IsOpen)
            {
                _port.DataReceived -= OnDataReceived;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Close();
            }
            // Cleared even when the port was not open, so IsRunning turns false after a failed
            // open.
            _port = null;
        }

        /// <summary>
        /// Returns the index of the Profile on the specified device index or
        /// -1 if it has not been set a Profile.
        /// </summary>
        /// <param name="deviceindex"></param>
        public static int GetProfileIndexOf(int deviceindex)
        {
            // Only Write messages whose profile loaded without error fill this map, so -1 means
            // none loaded since start.
            return (_deviceprofiles.ContainsKey(deviceindex)) ? _deviceprofiles[deviceindex] : -1;
        }

        private static void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Input arrives in arbitrary pieces, so it is collected until a whole STX..ETX frame
            // is present.
            _sb.Append(_port.ReadExisting());
            try
            {
                while (_sb.Length > 0)
                {
                    // If the message doesn't start with STX. Remove the first character.
                    if (_sb[0] != STX) _sb.Remove(0, 1);
                    else // Otherwise try to find ETX.
                    {
                        // A frame ends at the first ETX, so checksum chars and device digits must
                        // never equal 0x03.
                        int etx = FindIndex(_sb, ETX);
                        if (etx > -1)
                        {
                            // Get the message which will be handled.
                            string data = _sb.ToString(0, etx + 1);
                            // The frame is removed before it is handled, so a throwing handler
                            // cannot make it be parsed again.
                            _sb.Remove(0, data.Length); // Remove the message from the buffer.

                            // A frame shorter than three chars makes the substring throw, which
                            // the catch below answers with an error frame.
                            if (IsValidChecksum(data)) // Calculate the checksum.
                            {
                                HandleMessage(data);
                            }
                            else
                            {
                                // The device index is not trusted on a bad checksum, so the error
                                // goes to device 0.
                                SendError(0);
                            }
                        }
                        else return; // Wait for the rest of the message.
                        // Leaves the rest for the next DataReceived call when more bytes are
                        // waiting.
                        if (_port.BytesToRead > 0) return; // If there are more bytes to be read.
                        // Check again for STX. Going around in the loop again.
                    }
                }
            }
            catch (ParsingException)
            {
                SendError(0);
            }
            catch
            {
                SendError(0);
            }
        }

        /// <summary>
        /// Hands waiting input to OnDataReceived until Stop closes or replaces the port.
        /// </summary>
        private static void Poll(object port)
        {
            try
            {
                while (port == _port)
                {
                    if (((SerialPort)port).BytesToRead > 0) OnDataReceived(port, null);
                    else Thread.Sleep(10);
                }
            }
            catch { } // Stop closed the port while it was read.
        }

        private static void SendError(int device)
        {
            Send(Commands.Error, device, false);
        }

        private static void SendProfile(int device, int profile)
        {
            Send(Commands.Acknowledge, device, false, profile);
        }

        private static void SendProfileHex(int device, int profile)
        {
            Send(Commands.Acknowledge, device, true, profile);
        }

        private static void Send(Commands command, int device, bool hexProfile, params int[] profile)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(STX);
            sb.Append((char)command);
            // Appended in decimal, while incoming device digits are read as hex; both agree for 0
            // to 9.
            sb.Append(device);
            if (profile.Length > 0)
            {
                // Some devices use the profile as decimal and some needs it hexadecimal.
                if (hexProfile) sb.Append(profile[0].ToString("X").PadLeft(2, '0'));
                else sb.Append(profile[0].ToString().PadLeft(2, '0'));
            }
            // Calculate the checksum and add it.
            sb.Append(CalculateChecksum(sb.ToString()).ToString("X").PadLeft(2, '0')); 
            sb.Append(ETX);

            _port.Write(sb.ToString());
        }

        /// <summary>
        /// Returns the index of the first occurence of char. Otherwise -1.
        /// </summary>
        private static int FindIndex(StringBuilder sb, char c)
        {
            for (int i = 0; i < sb.Length; i++) if (sb[i] == c) return i;
            return -1;
        }

        /// <summary>
        /// Checks if the checksum of the data is correct.
        /// </summary>
        private static bool IsValidChecksum(string data)
        {
            // The last three chars are the two checksum chars and ETX.
            string check1 = data.Substring(data.Length - 3, 2); // Get the original checksum.
            // Calculate the new checksum.
            string check2 = CalculateChecksum(data.Substring(0, data.Length - 3)).ToString("X").PadLeft(2, '0');
            // Ordinal comparison, so a sender using lowercase hex digits fails the check.
            return check1.Equals(check2); // Check if the checksums are equal.
        }

        /// <summary>
        /// Calculates the checksum of the specified string.
        /// </summary>
        private static byte CalculateChecksum(string s)
        {
            byte b = 0;
            // Byte addition wraps modulo 256, so only the low eight bits of the sum count.
            for (int i = 0; i < s.Length; i++) b += (byte)s[i];
            // Adds the ETX value, as ETX itself is not part of the summed string.
            b += 0x03;
            return b;
        }

        /// <summary>
        /// Tries to handle the message.
        /// </summary>
        private static void HandleMessage(string data)
        {
            int deviceindex, profileindex;
            switch ((Commands)data[1]) // Handle the message on command basis.
            {
                // Write message.
                // This is the command to load a new profile.
                case Commands.Write:
                    var wmsg = new WriteMessage(data);
                    profileindex = wmsg.ProfileIndex;
                    deviceindex = wmsg.DeviceIndex;
                    // The library takes a one-based device number, so the zero-based index is
                    // shifted by one here.
                    if (Talrenix.Cfm.Library.AutoProfiler.LoadProfile(Profiles.Instance[profileindex], deviceindex + 1, 1, true) == Talrenix.Cfm.Library.AutoProfiler.LoadProfileError.NoError)
                    {
                        // Recorded only on success, so a later Read answers with the last profile
                        // that really loaded.
                        _deviceprofiles[deviceindex] = profileindex; // Save the loaded profile.
                        SendProfile(deviceindex, profileindex); // Tell the device that the profile has been loaded.
                        if (ProfileLoaded != null) ProfileLoaded.Invoke(deviceindex, profileindex); // Fire the ProfileLoaded event.
                    }
                    else
                    {
                        SendError(deviceindex); // Profile could not be loaded.
                    }
                    break;
                // Read message.
                // This is the command when the device reboots and needs to know what profile to load.
                case Commands.Read:
                    var rmsg = new ReadMessage(data);
                    deviceindex = rmsg.DeviceIndex;
                    profileindex = GetProfileIndexOf(deviceindex); // Get the profileindex of the device.
                    // A device with no loaded profile gets no reply at all, not an error frame.
                    if (profileindex > -1)
                    {
                        SendProfile(deviceindex, profileindex);
                    }
                    break;
                // Unknown commands are dropped silently with no reply.
                default: break;
            }
        }
    }
}

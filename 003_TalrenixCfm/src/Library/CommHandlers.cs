/*
 * Splits bytes received on a Connection into response frames, parses them, and provides the static
 * handler delegates that match parsed responses to pending instructions. BufferHandler feeds each
 * incoming buffer into FindResponsesEx, which appends to the connection's ByteBuilder and yields
 * responses. Each response also raises ResponseParsed. The *Expected predicates and the collection
 * handlers decide whether a response completes an instruction, storing it in Instruction.Tag or in
 * a CfmInstructionCollection. Process sends an instruction through the connection and reports the
 * outcome through the InstructionSent and DebugPrint events.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
    public static class CommHandlers
    {
        /// <summary>
        /// When true, FindResponsesEx parses binary and text frames without calling the Connection
        /// checksum checks, so WrongChecksum is never reached.
        /// </summary>
        public static bool IgnoreChecksum;
        public static event TypedEventHandler<IResponse> ResponseParsed;

        /// <summary>
        /// The sender must be the Connection whose Builder holds the partial data for that link.
        /// The result is a lazy sequence, so nothing is appended or parsed until the caller
        /// enumerates it.
        /// </summary>
        public static readonly BufferEventHandler BufferHandler = (sender, e) =>
        {
            return FindResponsesEx(sender as Connection, (sender as Connection).Builder, e);
        };

        /// <summary>
        /// Collects settings-type responses into the instruction's collection and only reports
        /// completion on an ErrorCodeResponse. Any other response, matching or not, returns false
        /// so the instruction keeps waiting. A non-collection instruction returns false and stores
        /// nothing.
        /// </summary>
        public static readonly PredicateEventHandler<ResponseEventArgs> ResetDefaultHandler = (sender, e) =>
        {
            IResponse r = e.Object as IResponse;
            CfmInstructionCollection ic = e.Instruction as CfmInstructionCollection;
            if (ic == null)
                return false;
            if (r != null)
            {
                if (r is ErrorCodeResponse)
                {
                    ic.Add(r);
                    return true;
                }
                if (r is ICurveResponse)
                    ic.Add(r);
                if (r is IDeviceSettings)
                    ic.Add(r);
                if (r is IInputSettings)
                    ic.Add(r);
                if (r is IOutputSettings)
                    ic.Add(r);
                if (r is IChannelResponses)
                    ic.Add(r);
                if (r is IInterfaceSettings)
                    ic.Add(r);
            }
            return false;
        };

        /// <summary>
        /// Each *Expected predicate casts the response to one type and passes it to AreEqual. A
        /// matching type stores the response in Instruction.Tag and returns true, while any other
        /// type returns false. This one accepts every IResponse.
        /// </summary>
        public static readonly PredicateEventHandler<ResponseEventArgs> AnyResponseExpected = (sender, e) =>
        {
            return AreEqual(e.Object as IResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> CalibrationExpected = (sender, e) =>
        {
            return AreEqual(e.Object as CalibrationSettingsResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> ProfileNameExpected = (sender, e) =>
        {
            return AreEqual(e.Object as ProfileNameResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> ProfileInfoExpected = (sender, e) =>
        {
            return AreEqual(e.Object as ProfileInfoResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> ErrorCodeExpected = (sender, e) =>
        {
            return AreEqual(e.Object as ErrorCodeResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> ValidationModeExpected = (sender, e) =>
        {
            return AreEqual(e.Object as ValidationModeResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> DeviceSettingsExpected = (sender, e) =>
        {
            return AreEqual(e.Object as DeviceSettingsResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> InputSettingsExpected = (sender, e) =>
        {
            return AreEqual(e.Object as InputSettingsResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> OutputSettingsExpected = (sender, e) =>
        {
            return AreEqual(e.Object as OutputSettingsResponse, ref e);
        };

        public static PredicateEventHandler<ResponseEventArgs> ChannelSettingsExpected = (sender, e) =>
        {
            return AreEqual(e.Object as ChannelSettingsResponse, ref e);
        };

        public static PredicateEventHandler<ResponseEventArgs> InterfaceSettingsExpected = (sender, e) =>
        {
            return AreEqual(e.Object as InterfaceSettingsResponse, ref e);
        };

        public static PredicateEventHandler<ResponseEventArgs> CfmIPSettingsExpected = (sender, e) =>
        {
            return AreEqual(e.Object as CfmIPSettingsResponse, ref e);
        };

        public static PredicateEventHandler<ResponseEventArgs> CfmPartManagerExpected = (sender, e) =>
        {
            return AreEqual(e.Object as CfmPartManagerResponse, ref e);
        };

        public static PredicateEventHandler<ResponseEventArgs> CfmCommandExpected = (sender, e) =>
        {
            return AreEqual(e.Object as CfmCommandResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> KeyControlDataExpected = (sender, e) =>
        {
            return AreEqual(e.Object as KeyControlResponse, ref e);
        };

        /// <summary>
        /// Only a BinaryCurveResponse satisfies this predicate.
        /// </summary>
        public static readonly PredicateEventHandler<ResponseEventArgs> EitherCurveExpected = (sender, e) =>
        {
            return AreEqual(e.Object as BinaryCurveResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> RealtimeInfoExpected = (sender, e) =>
        {
            return AreEqual(e.Object as RealtimeInfoResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> RealtimeDataExpected = (sender, e) =>
        {
            return AreEqual(e.Object as RealtimePacketResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> SpecialFuncExpected = (sender, e) =>
        {
            return AreEqual(e.Object as SpecialFuncResponse, ref e);
        };

        public static readonly PredicateEventHandler<ResponseEventArgs> QpmLinkControlExpected = (sender, e) =>
        {
            return AreEqual(e.Object as QpmLinkControlResponse, ref e);
        };

        /// <summary>
        /// Completion counts every item in the collection, not only the two types added here. For
        /// example, a ProfileNameResponse followed by a ProfileConfigResponse gives Count 2 and
        /// returns true.
        /// </summary>
        public static readonly PredicateEventHandler<ResponseEventArgs> ReadProfileHandler = (sender, e) =>
        {
            IResponse r = e.Object as IResponse;
            CfmInstructionCollection ic = e.Instruction as CfmInstructionCollection;
            if (r != null && ic != null)
            {
                if (r is ProfileNameResponse)
                    ic.Add(r);
                if (r is ProfileConfigResponse)
                    ic.Add(r);
            }
            return ic != null && ic.Count >= 2;
        };

        /// <summary>
        /// Overload for callers that only need the success flag.
        /// </summary>
        internal static bool Process(Connection c, Instruction i)
        {
            ProcessError pe;
            return Process(c, i, out pe);
        }

        /// <summary>
        /// Returns true for NoError, Cancelled, Disconnect and FatalException, so true means the
        /// instruction finished, not that it succeeded. It returns false for TimeOut, other codes,
        /// or when the connection is null or not connected; in the last two cases pe stays
        /// OtherError.
        /// </summary>
        internal static bool Process(Connection c, Instruction i, out ProcessError pe)
        {
            pe = ProcessError.OtherError;
            if (c != null && c.Connected)
            {
                string s;
                // With r starting at 1 and the bound at 2, the body runs once, so each call makes
                // a single attempt.
                for (int r = 1; r < 2; r++)
                {
                    pe = c.Process(i);
                    // Raised after the attempt whatever its result, including timeouts.
                    if (InstructionSent != null)
                        InstructionSent(c, i);
                    if (pe == ProcessError.NoError)
                    {
                        if (r > 1)
                        {
                            s = "Inst Passed " + i.CommandToString() + " #" + r;
                            if (null != DebugPrint)
                                DebugPrint(c, s);
                        }
                        return true;
                    }
                    else if (pe == ProcessError.Cancelled)
                    {
                        s = "Process Cancelled";
                        if (null != DebugPrint)
                            DebugPrint(c, s);
                        return true;
                    }
                    else if (pe == ProcessError.Disconnect)
                    {
                        s = "USB Disconnected";
                        if (null != DebugPrint)
                            DebugPrint(c, s);
                        return true;
                    }
                    else if (pe == ProcessError.FatalException)
                    {
                        s = "Fatal Exception";
                        if (null != DebugPrint)
                            DebugPrint(c, s);
                        return true;
                    }
                    else if (pe == ProcessError.TimeOut)
                    {
                        s = "Inst Timeout " + i.CommandToString() + " #" + r;
                        if (null != DebugPrint)
                            DebugPrint(c, s);
                    }
                }
            }
            return false;
        }

        public static event TypedEventHandler<Instruction> InstructionSent;
        public static event TypedEventHandler<string> DebugPrint;
        public static event EventHandler ChecksumFailed;

        /// <summary>
        /// True while any subscriber is attached to DebugPrint.
        /// </summary>
        public static bool IsDebugCommOpen
        {
            get { return null != DebugPrint; }
        }

        public static void ShowDebugString(string debugStr)
        {
            // Passes a null sender, unlike the connection-bound messages below.
            if (DebugPrint != null)
                DebugPrint(null, debugStr);
        }

        /// <summary>
        /// StringBuilder.Append(byte) writes each byte as decimal digits with no separator, so
        /// bytes 1 and 23 both print as "123". The text goes to ChecksumFailed as the sender with
        /// null event args.
        /// </summary>
        private static void WrongChecksum(Connection c, byte[] data)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(data.Length);
            sb.Append("CHECKSUM FAILED:  ");
            foreach (byte b in data)
                sb.Append(b);
            if (null != ChecksumFailed)
                ChecksumFailed(sb.ToString(), null);
            if (DebugPrint != null)
                DebugPrint(c, sb.ToString());
        }

        /// <summary>
        /// Frames starting with 'C','F' at bytes 1 and 2 are binary and carry their total length in
        /// bytes 6 and 7. All other frames are text ending at the first carriage return (13). The
        /// loop extracts frames until a pass removes nothing, so an incomplete frame stays in the
        /// builder for the next buffer.
        /// </summary>
        public static IEnumerable FindResponsesEx(Connection connection, ByteBuilder builder, BufferEventArgs e)
        {
            // Runs only once enumeration begins, because this is an iterator method.
            builder.Append(e.Bytes, e.Offset, e.Count);
            while (builder.Length > 0)
            {
                int builderLength = builder.Length;
                // Byte 0 is not examined, and only bytes 1 and 2 choose the binary path.
                if (builder.Length > 2 && builder[1] == 'C' && builder[2] == 'F')
                {
                    // More than 8 bytes are required so the length field at offset 6 and the
                    // header before it are present.
                    if (builder.Length > 8)
                    {
                        int length = BinaryResponse.ParseUInt16(builder.ToBytes(6, 2), 0);
                        // Waits for the whole frame. For example, with 10 bytes buffered and a
                        // declared length of 24, nothing is removed, the pass makes no progress,
                        // and the loop breaks until more data arrives.
                        if (length > 0 && length <= builder.Length)
                        {
                            // The frame is removed before the checksum test, so a frame that fails
                            // is dropped, not retried.
                            byte[] barr = Remove(builder, 0, length);
                            if (IgnoreChecksum || Connection.DefaultBinaryChecksum(barr))
                            {
                                IResponse br = ResponseParser.Curve(barr);
                                if (br != null)
                                {
                                    ResponseParsedEventThrower(connection, br);
                                    yield return br;
                                }
                            }
                            else
                                WrongChecksum(connection, barr);
                        }
                        // A declared length above 8192 discards the whole buffer rather than
                        // waiting for that many bytes.
                        if (length > 8192)
                            builder.Remove(0, builder.Length);
                    }
                }
                else
                {
                    // Carriage return acts as the text terminator and is included in the extracted
                    // frame.
                    int etx = FindEtxIndex(builder, 13);
                    if (etx > -1)
                    {
                        byte[] barr = Remove(builder, 0, etx + 1);
                        IResponse r = null;
                        if (IgnoreChecksum || Connection.DefaultTextChecksum(barr))
                        {
                            // Bytes 1 and 2 pick a realtime parser from 'R' followed by 'S', 'D'
                            // or 'P'. These parsers receive a string, while AutoParse receives the
                            // raw bytes.
                            if (barr.Length > 2 && barr[1] == 'R' && barr[2] == 'S')
                                r = ResponseParser.RealtimeInfo(CommOps.GetString(barr));
                            else if (barr.Length > 2 && barr[1] == 'R' && barr[2] == 'D')
                                r = ResponseParser.RealtimePacket(CommOps.GetString(barr));
                            else if (barr.Length > 2 && barr[1] == 'R' && barr[2] == 'P')
                                r = ResponseParser.RealtimePoint(CommOps.GetString(barr));
                            else
                                r = ResponseParser.AutoParse(barr);
                            // A frame the parser rejects is still consumed, and nothing is yielded
                            // for it.
                            if (r != null)
                            {
                                ResponseParsedEventThrower(connection, r);
                                yield return r;
                            }
                        }
                        else
                            WrongChecksum(connection, barr);
                    }
                }
                // Stops when a pass neither extracted a frame nor cleared the buffer, which keeps
                // a partial frame from looping forever.
                if (builderLength == builder.Length)
                    break;
            }
        }

        /// <summary>
        /// Copies the range out before deleting it, so the returned bytes survive the removal.
        /// </summary>
        private static byte[] Remove(ByteBuilder bb, int index, int length)
        {
            byte[] barr = bb.ToBytes(index, length);
            bb.Remove(index, length);
            return barr;
        }

        private static void ResponseParsedEventThrower(Connection c, IResponse r)
        {
            if (null != ResponseParsed)
                ResponseParsed(c, r);
        }

        /// <summary>
        /// Linear scan that returns the first index holding b, or -1 when it is absent or the
        /// builder is empty.
        /// </summary>
        private static int FindEtxIndex(ByteBuilder bb, byte b)
        {
            for (int i = 0; i < bb.Length; i++)
                if (bb[i] == b)
                    return i;
            return -1;
        }

        private static int FindCharPairIndex(ByteBuilder bb, char b1, char b2)
        {
            for (int i = bb.Length - 1, j = 0; j < i; j++)
                if (bb[j] == (byte)b1 && bb[j + 1] == (byte)b2)
                    return j;
            return -1;
        }

        private static int FindCurveCmdIndex(ByteBuilder bb, byte stx)
        {
            for (int i = bb.Length - 1, j = 3; j < i; j++)
                if (bb[j] == 'C' && bb[j + 1] == 'F' && bb[j - 3] == stx)
                    return j - 3;
            return -1;
        }

        private static int FindCmdIndex(ByteBuilder bb)
        {
            for (int i = bb.Length - 2, j = 0; j < i; j++)
                if (bb[j] == 0x02 && bb[j + 1] > 0x40 && bb[j + 1] < 0x5B && bb[j + 2] > 0x40 && bb[j + 2] < 0x5B)
                    return j;
            return -1;
        }

        /// <summary>
        /// Stores the matched response on the instruction so the waiting caller can read it from
        /// Tag. A null cast means the response is of another type and leaves Tag untouched.
        /// </summary>
        private static bool AreEqual(object casted, ref ResponseEventArgs e)
        {
            if (casted != null)
            {
                e.Instruction.Tag = casted;
                return true;
            }
            return false;
        }

    }

}

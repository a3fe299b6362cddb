/*
 * Bit flags for trigger lines, which combine, e.g. Start | End = 3.
 */
using System;

namespace Talrenix.Cfm.Imaging
{
    [Flags]
    public enum TriggerLine { None = 0, Start = 1, End = 2, Trigger = 4, Pulse = 8 };
}

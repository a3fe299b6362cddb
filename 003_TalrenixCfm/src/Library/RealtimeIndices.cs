/*
 * Holds four integer indices as a value type, with field-by-field equality and a comma-separated
 * text form; ToString writes Pulse, Start, End, Trigger in that order, and Parse reads the same
 * order back.
 */
using System;
using System.Xml.Serialization;

namespace Talrenix.Cfm.Library
{
  public struct RealtimeIndices
  {
    public int Start;
    public int End;
    public int Trigger;
    public int Pulse;

    /// <summary>
    /// Resets every field to zero, matching a default-constructed value.
    /// </summary>
    public void Clear()
    {
      Start = 0;
      End = 0;
      Trigger = 0;
      Pulse = 0;
    }

    public override bool Equals(object obj)
    {
      RealtimeIndices Temp;

      //-----
      Temp = (RealtimeIndices)obj;

      return (Temp.End == End) && (Temp.Pulse == Pulse) && (Temp.Start == Start) && (Temp.Trigger == Trigger);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public static bool operator ==(RealtimeIndices a, RealtimeIndices b)
    {
      return a.Equals(b);
    }

    public static bool operator !=(RealtimeIndices a, RealtimeIndices b)
    {
      return !a.Equals(b);
    }

    public override string ToString()
    {
      return Pulse.ToString() + "," + Start.ToString() + "," + End.ToString() + "," + Trigger.ToString();
    }

    public static RealtimeIndices Parse(string s)
    {
      RealtimeIndices Result;
      string[] Temp;

      //-----
      Result = new RealtimeIndices();
      // For example, "5,10,20,15" gives Pulse 5, Start 10, End 20 and Trigger 15; fields after the
      // fourth are ignored.
      Temp = s.Split(',');
      Result.Pulse = int.Parse(Temp[0]);
      Result.Start = int.Parse(Temp[1]);
      Result.End = int.Parse(Temp[2]);
      Result.Trigger = int.Parse(Temp[3]);

      return Result;
    }

  }

}

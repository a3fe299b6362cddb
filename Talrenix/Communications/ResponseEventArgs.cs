using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// A parsed response offered to the instruction that waits for one.
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        public ResponseEventArgs(object response, Instruction instruction)
        {
            Object = response;
            Instruction = instruction;
        }

        public object Object { get; private set; }

        public Instruction Instruction { get; private set; }
    }

    public delegate bool PredicateEventHandler<T>(object sender, T e);

    public delegate void TypedEventHandler<T>(object sender, T value);
}

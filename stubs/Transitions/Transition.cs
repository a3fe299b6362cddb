// Stand-in for the Transitions animation library (namespace Transitions), which no package registry serves.
// ForceView names only the event arguments of a finished transition, Transition.Args, as the parameter of
// FormProgress's handler OnTransitionCompletedEvent; that type is all this holds.
using System;

namespace Transitions
{
    /// <summary>
    /// A transition; here only the holder of its event arguments.
    /// </summary>
    public class Transition
    {
        /// <summary>
        /// The arguments of a transition's completed event.
        /// </summary>
        public class Args : EventArgs
        {
        }
    }
}

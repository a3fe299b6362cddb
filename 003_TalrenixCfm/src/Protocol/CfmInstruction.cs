/*
 * Adds to the base instruction the CommandStructure its bytes came from and, for settings writes,
 * the settings that were sent; both setters are internal to this assembly.
 */
using Talrenix.Communications;

namespace Talrenix.Cfm.Protocol
{
    public class CfmInstruction : Instruction
    {
        private CommandStructure _cs;
        private ISettings _s;

        public CfmInstruction(PredicateEventHandler<ResponseEventArgs> handler) : base(handler)
        {
        }

        public CommandStructure Structure { get { return _cs; } internal set { _cs = value; } }
        public ISettings Settings { get { return _s; } internal set { _s = value; } }
    }
}

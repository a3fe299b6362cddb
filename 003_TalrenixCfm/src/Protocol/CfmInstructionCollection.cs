/*
 * An instruction that also collects responses. Add appends them in call order, keeping nulls and
 * duplicates, and Count, the indexer and enumeration all read that same list.
 */
using System.Collections;
using System.Collections.Generic;

namespace Talrenix.Cfm.Protocol
{

    public class CfmInstructionCollection : CfmInstruction, IEnumerable<IResponse>
    {
        private List<IResponse> _r = new List<IResponse>();

        public CfmInstructionCollection(Communications.PredicateEventHandler<Communications.ResponseEventArgs> handler)
            : base(handler)
        {

        }

        public int Count{ get { return _r.Count;} }

        public void Add(IResponse r)
        {
            _r.Add(r);
        }

        public IEnumerator<IResponse> GetEnumerator()
        {
            return _r.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _r.GetEnumerator();
        }

        /// <summary>
        /// An index outside 0 to Count - 1 throws, as List&lt;T&gt; does.
        /// </summary>
        public IResponse this[int index] { get { return _r[index]; }}


    }
}

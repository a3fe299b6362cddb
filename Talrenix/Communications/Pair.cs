namespace Talrenix.Communications
{
    /// <summary>
    /// Two values carried together; equal when both values are equal.
    /// </summary>
    public struct Pair<TA, TB>
    {
        public Pair(TA a, TB b)
        {
            A = a;
            B = b;
        }

        public TA A { get; private set; }

        public TB B { get; private set; }
    }
}

namespace Talrenix.Utilities
{
    // The result type comes FIRST here, unlike System.Func. There is deliberately no one-argument
    // Action<T>: files that import both System and this namespace use System.Action<T> unqualified.

    public delegate TResult Func<TResult>();

    public delegate TResult Func<TResult, T1>(T1 a);

    public delegate TResult Func<TResult, T1, T2>(T1 a, T2 b);

    public delegate TResult Func<TResult, T1, T2, T3, T4>(T1 a, T2 b, T3 c, T4 d);

    public delegate void Action<T1, T2>(T1 a, T2 b);

    public delegate void Action<T1, T2, T3>(T1 a, T2 b, T3 c);
}

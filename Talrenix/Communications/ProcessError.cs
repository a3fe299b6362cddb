namespace Talrenix.Communications
{
    /// <summary>
    /// Outcome of sending one instruction and waiting for its reply.
    /// </summary>
    public enum ProcessError
    {
        NoError,
        OtherError,
        Cancelled,
        Disconnect,
        FatalException,
        TimeOut,
        SendFailure,
        CfmNotConnected,
        None = NoError,
        Ok = NoError,
        Timeout = TimeOut,
    }
}

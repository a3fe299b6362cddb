namespace Talrenix.Utilities
{
    /// <summary>
    /// What a device model's poll loop just did. Several spellings name one status.
    /// </summary>
    public enum PollStatus
    {
        /// <summary>
        /// No connection is wanted.
        /// </summary>
        Ready,
        /// <summary>
        /// A connect attempt is starting.
        /// </summary>
        Polling,
        /// <summary>
        /// The device answered.
        /// </summary>
        Connected,
        /// <summary>
        /// The connection was closed or lost.
        /// </summary>
        Offline,
        /// <summary>
        /// A connect attempt failed.
        /// </summary>
        ConnectFail,
        /// <summary>
        /// The device did not answer an ID poll.
        /// </summary>
        PollFail,

        ConnectionFail = ConnectFail,
        ConnectAttemptFail = ConnectFail,
        PollFailure = PollFail,
    }
}

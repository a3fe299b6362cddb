namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// The steps of a terminal validation study, in the order they are run and listed.
    /// </summary>
    public enum Process
    {
        LearnCFM = 0,
        MakeEmptyCrimps = 1,
        MakeGoodCrimps = 2,
        MakeMissingStrands = 3,
        MakeInsulationCrimps = 4,
        CreateReport = 5
    }

    /// <summary>
    /// The curve value a statistic is taken of.
    /// </summary>
    public enum ValueType
    {
        Peak,
        Cda
    }

    /// <summary>
    /// Where the study's samples come from: the live channel, a log file, or a live study whose
    /// samples were logged (its report names the log).
    /// </summary>
    public enum ViewState
    {
        LiveView,
        FileView,
        Logged
    }
}

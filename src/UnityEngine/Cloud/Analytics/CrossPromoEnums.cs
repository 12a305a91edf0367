using UnityEngine.Cloud.Analytics;

namespace UnityEngine.Cloud.Analytics
{
    /// <summary>
    /// Levels rise with detail, so a threshold such as Warning at 2 admits Error and Warning.
    /// </summary>
    public enum LogLevel
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Info = 3
    }

    /// <summary>
    /// U at 2 covers any unspecified sex.
    /// </summary>
    public enum SexEnum
    {
        M = 0, // male
        F = 1, // female
        U = 2 // unknown / none specified / N/A
    }
}

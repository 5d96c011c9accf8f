using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Defines log levels.
    /// </summary>
    /// NOTE: the values have to be in that excact sequence, GUI definition of picture has counterpart!!!
    public enum LogLevel
    {
        /// <summary>
        /// No message will be logged.
        /// </summary>
        None,
        /// <summary>
        /// Only errors will be logged.
        /// </summary>
        Error,
        /// <summary>
        /// Only error and warnings will be logged.
        /// </summary>
        Warning,
        /// <summary>
        /// Quite a lot of information will be logged.
        /// </summary>
        Info,
        /// <summary>
        /// Everything will be logged, little distincion between relevance of message.
        /// </summary>
        Trace,
        /// <summary>
        /// Messages from Data Type Manager library will be logged. They may be cryptic and of interest for support engineers only.
        /// </summary>
        LibraryTrace
    }
}

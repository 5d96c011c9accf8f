using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// This interface enables implementation of Log Services.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Writes log message to log service.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <param name="source">The source of the log message.</param>
        /// <param name="message">The message to log.</param>
        void LogMessage(LogLevel logLevel, String source, String message);
    }
}

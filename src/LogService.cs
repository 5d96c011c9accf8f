namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;

  /// <summary>
  /// Service for log file.
  /// </summary>
  public class LogService : ILogService
  {
    #region Private Fields: _configuredLogLevel, _initialized, _logFileFullPath.

    /// <summary>
    /// Messages whose level compares greater than this value are dropped by LogMessage.
    /// </summary>
    private LogLevel _configuredLogLevel;

    /// <summary>
    /// Stays false until Initialize finishes; until then LogMessage writes nothing, not even to
    /// Trace.
    /// </summary>
    private bool _initialized;

    private string _logFileFullPath;

    #endregion

    #region ILogService implementation: Initialize, LogMessage.

    /// <summary>
    /// Initialization of this instance of LogService.
    /// </summary>
    /// <param name="logLevel">Log levels of interest.</param>
    /// <param name="logFileName">File name for the log file.</param>
    /// <param name="logDirectory">Directory of the log file.</param>
    public void Initialize(LogLevel logLevel, string logFileName, string logDirectory)
    {
      // Check if the log file name is specified.
      // The file name can not contain any directory delimiter, only a pure file name must be
      // passed in to this method.
      if (!string.IsNullOrEmpty(logFileName))
      {
        try
        {
          // Building a FileInfo rejects names with invalid path characters; the exception is
          // rethrown as an ArgumentException for logFileName.
          var logFileInfo = new FileInfo(logFileName);
          logFileInfo.Refresh();
        }
        catch (Exception ex)
        {
          throw new ArgumentException("Invalid log file name", "logFileName", ex);
        }

        // Only a bare file name is accepted; the directory always comes from logDirectory or the
        // default folder.
        if (logFileName.IndexOf(Path.DirectorySeparatorChar) != -1 ||
            logFileName.IndexOf(Path.AltDirectorySeparatorChar) != -1)
        {
          throw new ArgumentException(
            "Log file name should not contains directory", "logFileName");
        }
      }
      else
      {
        throw new ArgumentException("Log file name must be specified.", "logFileName");
      }

      // If a directory for the log file is specified, check if the directory exists.
      if (!string.IsNullOrEmpty(logDirectory))
      {
        try
        {
          // Only the syntax of the path is checked here; a directory that does not exist is
          // created further down.
          var logDirInfo = new DirectoryInfo(logDirectory);
          logDirInfo.Refresh();
        }
        catch (Exception ex)
        {
          throw new ArgumentException("Invalid log directory", "logDirectory", ex);
        }
      }

      // The level is stored only after both arguments have passed validation, so a rejected call
      // leaves the earlier settings as they were.
      _configuredLogLevel = logLevel;

      // Get the full log file path.
      // Note that if the directory is not given, default directory is used.
      if (string.IsNullOrEmpty(logDirectory))
      {
        var appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        // An empty or null directory falls back to a fixed subfolder under the roaming application
        // data folder.
        logDirectory = Path.Combine(appDataDir, @"SydaRio\DTMlogging");
      }

      // The ".log" extension is always appended, so "device" becomes "device.log" and "a.log"
      // becomes "a.log.log".
      var filename = string.Format(CultureInfo.InvariantCulture, "{0}.log", logFileName);
      _logFileFullPath = Path.Combine(logDirectory, filename);

      try
      {
        if (!Directory.Exists(logDirectory))
        {
          Directory.CreateDirectory(logDirectory);
        }

        // This method will create the file\clear its contents.
        File.WriteAllText(_logFileFullPath, string.Empty);
      }
      catch (UnauthorizedAccessException)
      {
        // Only access-denied errors are caught and traced; other IO errors propagate to the
        // caller.
        Trace.WriteLine(
          string.Format(
            CultureInfo.InvariantCulture, "Cannot create/clear log file '{0}'.", 
            _logFileFullPath));
      }

      // This is set even when creating the file failed, so later LogMessage calls still try to
      // append and fall back to Trace.
      _initialized = true;
    }

    /// <summary>
    /// Initialization of this instance of LogService.
    /// </summary>
    /// <param name="logLevel">Log levels of interest.</param>
    /// <param name="logFileName">File name and directory of the log file.</param>
    public void Initialize(LogLevel logLevel, string logFileName)
    {
      // An empty directory selects the default application data location.
      this.Initialize(logLevel, logFileName, string.Empty);
    }

    /// <summary>
    /// Appends message to log file.
    /// </summary>
    /// <param name="logLevel">Log levels of interest.</param>
    /// <param name="source">The name of the object of the network interface describing the parameter</param>
    /// <param name="message">The log message.</param>
    public void LogMessage(LogLevel logLevel, string source, string message)
    {
      // Ignore logging if loglevel group masked out.
      if (!_initialized || logLevel > _configuredLogLevel)
      {
        return;
      }

      // Local time is used and the fields are not zero-padded, so 9:05:03.007 is written as
      // "9:5:3.7".
      var timeStamp = DateTime.Now;
      string fileMessage = string.Format(
        CultureInfo.InvariantCulture, "[{0}-{1}-{2} {3}:{4}:{5}.{6}]\r\nLevel: {7}, Source: {8}\r\n{9}\r\n",
        timeStamp.Year, timeStamp.Month, timeStamp.Day, timeStamp.Hour, timeStamp.Minute, timeStamp.Second,
        timeStamp.Millisecond, logLevel, source, message);

      try
      {
        // AppendAllText opens and closes the file on every call, which keeps nothing locked
        // between messages.
        File.AppendAllText(_logFileFullPath, fileMessage);
      }
      catch (UnauthorizedAccessException)
      {
        Trace.WriteLine(
          string.Format(
            CultureInfo.InvariantCulture, "Cannot append content to log file '{0}'.",
            _logFileFullPath));
        // If the file cannot be written, the full formatted entry still goes to Trace so the
        // message is not lost.
        Trace.WriteLine(fileMessage);
      }

      // Only the raw message goes to Trace here, so on a write failure it shows up twice.
      Trace.WriteLine(message);
    }

    #endregion
  }
}

/*
 * Manages where the form's log file lives and sends log messages to subscribers of a static event.
 * ResolveLogFolder and ChooseLogFolder each pick a folder and pass it to OpenLogFile. OpenLogFile
 * builds a timestamped file name, reports it, creates the folder if needed and opens it through
 * FileLogger. The isLogOpen flag blocks a second open until ChooseLogFolder clears it. The Log
 * helpers wrap text in a LogEntry and hand it to RaiseLogged, which calls the handlers stored in
 * logHandlers; the Logged event changes that field without locks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
    private void ResolveLogFolder()
    {
        // Uses a fixed subfolder of the per-user local application data folder and does not assign
        // logFolder, so the dialog in ChooseLogFolder still starts from whatever logFolder already
        // holds.
        string tempDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            LogText.LogFolderName);
        OpenLogFile(tempDirectory);
    }

    private void ChooseLogFolder()
    {
        string directory = logFolder;
        try
        {
            using FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = LogText.DefaultDirectory;
            dialog.ShowNewFolderButton = true;
            dialog.SelectedPath = directory;

            // Cancelling the dialog counts as a rejection, so the warning is logged and the
            // current log stays in use.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                LogError(null, LogText.DefaultDirectoryWarning);
                return;
            }

            directory = dialog.SelectedPath;
        }
        catch (Exception E)
        {
            LogError(null, LogText.DefaultDirectoryWarning);
            LogError(null, Prefix + LogText.DefaultDirectoryError + E.Message);
            return;
        }

        if (directory != null)
        {
            // Trimming turns a path of only spaces into an empty string, which the next check
            // rejects.
            directory = directory.Trim();
        }

        if (string.IsNullOrEmpty(directory))
        {
            LogError(null, LogText.DefaultDirectoryWarning);
            return;
        }

        // Rejects characters from GetInvalidPathChars before the path reaches Directory.Exists.
        if (directory.IndexOfAny(Path.GetInvalidPathChars()) != -1)
        {
            LogError(null, LogText.DefaultDirectoryWarning);
            LogError(null, Prefix + LogText.CurrentDirectory + directory);
            return;
        }

        // A chosen folder must already exist; only OpenLogFile creates missing folders, and only
        // for paths that reach it.
        if (!Directory.Exists(directory))
        {
            LogError(null, LogText.DefaultDirectoryWarning);
            LogError(null, Prefix + LogText.CurrentDirectory + directory);
            return;
        }

        logFolder = directory;
        // Clearing the flag is required, because otherwise the guard in OpenLogFile would return
        // at once and the new folder would never be used.
        isLogOpen = false;
        OpenLogFile(logFolder);
    }

    private void OpenLogFile(string directory)
    {
        string timestamp;
        string suffix;
        string fileName;
        string logFile;

        try
        {
            // Once a file is open, later calls do nothing until isLogOpen is reset.
            if (isLogOpen)
            {
                return;
            }

            timestamp = LogText.FileNamePrefix + DateTime.Now.ToString(LogText.DateFormat);
            suffix = "";

            try
            {
                // The suffix marks a 32-bit process running on a 64-bit OS; if the check throws,
                // the name is built without it.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    suffix = LogText.Suffix;
                }
            }
            catch
            {
            }

            // The name is the prefix, the formatted current time, the optional suffix and the
            // extension, in that order, joined to the directory.
            fileName = timestamp + suffix + LogText.Extension;
            logFile = Path.Combine(directory, fileName);
            // These messages are raised before the folder check and the open, so the intended path
            // is reported even if opening fails.
            LogMessage(LogText.LogFileHeader);
            LogMessage(LogText.DefaultDirMsg + logFile);

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            FileLogger.Open(logFile);
            // Set only after Open returns, so a throw leaves the flag false and a later call tries
            // again.
            isLogOpen = true;
        }
        catch (Exception E)
        {
            // The exception text is appended directly to the warning text, with no separator
            // added.
            LogError(null, LogText.DefaultDirectoryWarning + E.Message);
        }
    }

    private static string GetBuildTimeText()
    {
        try
        {
            // Any exception that reaches this point yields the same fallback text that
            // ReadBuildTime uses.
            return ReadBuildTime();
        }
        catch (Exception)
        {
            return LogText.OK;
        }
    }

    private static string ReadBuildTime()
    {
        string buildTimestamp;

        buildTimestamp = "";
        DateTime timestamp = DateTime.Now;
        try
        {
            using Process p = Process.GetCurrentProcess();
            // The main module's last-write time stands in for the build time; it is formatted with
            // the invariant culture so the text does not change with the user's locale.
            timestamp = File.GetLastWriteTime(p.MainModule.FileName);
            buildTimestamp = timestamp.ToString(TimestampFormat,
                System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }
        catch(Exception)
        {
            buildTimestamp = LogText.OK;
        }
        return buildTimestamp;
    }

    public string ApplicationName
    {
        get
        {
            return this.applicationName;
        }
        private set
        {
            this.applicationName = value;
        }
    }

    public string OsDescription
    {
        get
        {
            return this.osDescription;
        }
        private set
        {
            this.osDescription = value;
        }
    }

    public string OsVersion
    {
        get
        {
            return this.osVersion;
        }
        private set
        {
            this.osVersion = value;
        }
    }

    /// <summary>
    /// Fills the three read-only properties that are exposed above.
    /// </summary>
    private void LoadSystemInfo()
    {
        this.OsDescription = SystemInfo.GetFullOsDescription();
        this.OsVersion = SystemInfo.GetRegistryVersion();
        this.ApplicationName = SystemInfo.QueryWmiInfo();
    }

    public static event LogEventHandler Logged
    {
        add
        {
            LogEventHandler handler;
            LogEventHandler prev;
            LogEventHandler comparand;
            while (true)
            {
                // A lock-free update: a new combined delegate is built from a snapshot, and the
                // swap happens only if no other thread has changed the field in the meantime;
                // otherwise the loop retries with a fresh snapshot.
                handler = logHandlers;
                prev = handler;
                comparand = (LogEventHandler)Delegate.Combine(prev, value);
                handler = Interlocked.CompareExchange(ref logHandlers, comparand, prev);
                if ((object)handler == (object)prev)
                {
                    break;
                }
            }
        }
        remove
        {
            LogEventHandler handler;
            LogEventHandler prev;
            LogEventHandler comparand;
            while (true)
            {
                handler = logHandlers;
                prev = handler;
                comparand = (LogEventHandler)Delegate.Remove(prev, value);
                handler = Interlocked.CompareExchange(ref logHandlers, comparand, prev);
                if ((object)handler == (object)prev)
                {
                    break;
                }
            }
        }
    }

    private static void InvokeHandlers(LogEntry entry)
    {
        LogEventHandler handler;
        try
        {
            // Reading the field once into a local means a concurrent removal cannot set it to null
            // between the check and the call. A null entry is skipped.
            handler = logHandlers;
            if (handler != null && entry != null)
            {
                // Handlers get a null sender, and any exception they throw is swallowed. In a
                // multicast delegate, an exception also skips the handlers after the one that
                // threw.
                handler(null, entry);
            }
        }
        catch
        {
        }
    }

    private static void RaiseLogged(LogEntry entry)
    {
        InvokeHandlers(entry);
    }

    private static void LogStartupMessage()
    {
        RaiseLogged(new LogEntry(LogLevel.Information, LogText.OK));
    }

    private static void LogStatus(string message, bool flag)
    {
        RaiseLogged(new LogEntry(LogLevel.Information, message, flag));
    }

    private static void LogMessage(string message)
    {
        RaiseLogged(new LogEntry(LogLevel.Information, message));
    }

    private static void LogError(object source, string message)
    {
        RaiseLogged(new LogEntry(source, LogLevel.Error, message));
    }

    private static void LogWarning(string message)
    {
        RaiseLogged(new LogEntry(LogLevel.Warning, message));
    }

    protected override void Dispose(bool disposing)
    {
        // Managed components are freed only on an explicit Dispose, not during finalization.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}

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
        string tempDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            Label.TempDir);
        OpenLogFile(tempDirectory);
    }

    private void ChooseLogFolder()
    {
        string directory = Title;
        try
        {
            using FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = Label.DefaultDirectory;
            dialog.ShowNewFolderButton = true;
            dialog.SelectedPath = directory;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                LogEntry(null, Label.DefaultDirectoryWarning);
                return;
            }

            directory = dialog.SelectedPath;
        }
        catch (Exception E)
        {
            LogEntry(null, Label.DefaultDirectoryWarning);
            LogEntry(null, Prefix + Label.DefaultDirectoryError + E.Message);
            return;
        }

        if (directory != null)
        {
            directory = directory.Trim();
        }

        if (string.IsNullOrEmpty(directory))
        {
            LogEntry(null, Label.DefaultDirectoryWarning);
            return;
        }

        if (directory.IndexOfAny(Path.GetInvalidPathChars()) != -1)
        {
            LogEntry(null, Label.DefaultDirectoryWarning);
            LogEntry(null, Prefix + Label.CurrentDirectory + directory);
            return;
        }

        if (!Directory.Exists(directory))
        {
            LogEntry(null, Label.DefaultDirectoryWarning);
            LogEntry(null, Prefix + Label.CurrentDirectory + directory);
            return;
        }

        Title = directory;
        IsEnabled = false;
        OpenLogFile(Title);
    }

    private void OpenLogFile(string directory)
    {
        string timestamp;
        string suffix;
        string fileName;
        string logFile;

        try
        {
            if (IsEnabled)
            {
                return;
            }

            timestamp = Label.Timestamp + DateTime.Now.ToString(Label.DateFormat);
            suffix = "";

            try
            {
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    suffix = Label.Suffix;
                }
            }
            catch
            {
            }

            fileName = timestamp + suffix + Label.Extension;
            logFile = Path.Combine(directory, fileName);
            LogMessage(Label.LogFileHeader);
            LogMessage(Label.DefaultDirMsg + logFile);

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            FileLogger.a(logFile);
            IsEnabled = true;
        }
        catch (Exception E)
        {
            LogEntry(null, Label.DefaultDirectoryWarning + E.Message);
        }
    }

    private static string GetBuildTimeText()
    {
        try
        {
            return ReadBuildTime();
        }
        catch (Exception)
        {
            return Label.OK;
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
            timestamp = File.GetLastWriteTime(p.MainModule.FileName);
            buildTimestamp = timestamp.ToString(Caption,
                System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }
        catch(Exception)
        {
            buildTimestamp = Label.OK;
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

    public new string CompanyName
    {
        get
        {
            return this.companyName;
        }
        private set
        {
            this.companyName = value;
        }
    }

    public new string ProductName
    {
        get
        {
            return this.productName;
        }
        private set
        {
            this.productName = value;
        }
    }

    private void LoadProductInfo()
    {
        this.CompanyName = SystemInfo.GetFullOsDescription();
        this.ProductName = SystemInfo.GetRegistryVersion();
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
            handler = logHandlers;
            if (handler != null && entry != null)
            {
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
        RaiseLogged(new LogEntry(LogDefaults.a, Label.OK));
    }

    private static void LogStatus(string message, bool flag)
    {
        RaiseLogged(new LogEntry(LogDefaults.a, message, flag));
    }

    private static void LogMessage(string message)
    {
        RaiseLogged(new LogEntry(LogDefaults.a, message));
    }

    private static void LogEntry(object source, string message)
    {
        RaiseLogged(new LogEntry(source, LogDefaults.h, message));
    }

    private static void LogWarning(string message)
    {
        RaiseLogged(new LogEntry(LogDefaults.g, message));
    }

    protected override void Dispose(bool disposing)
    {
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

using System;
using System.Globalization;
using System.IO;

/// <summary>
/// Writes each logged entry of the form and of ServiceHelper to the open log file.
/// </summary>
public static class FileLogger
{
    private static readonly object sync = new object();
    private static StreamWriter writer;

    static FileLogger()
    {
        MainForm.Logged += Write;
        ServiceHelper.AddHandler(Write);
    }

    public static void Open(string path)
    {
        lock (sync)
        {
            Close();
            writer = new StreamWriter(path, true);
            writer.AutoFlush = true;
        }
    }

    public static void Close()
    {
        lock (sync)
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }
    }

    private static void Write(object sender, LogEntry entry)
    {
        lock (sync)
        {
            if (writer != null)
            {
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + entry.Level + " " + entry.Message);
            }
        }
    }
}

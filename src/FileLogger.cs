using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// Writes each logged entry of the form and of ServiceHelper to the open log file,
/// keeping the entries logged while no file is open until one opens.
/// </summary>
public static class FileLogger
{
    private static readonly object sync = new object();
    private static StreamWriter writer;
    private static readonly List<string> keptLines = new List<string>();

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
            keptLines.ForEach(writer.WriteLine);
            keptLines.Clear();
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
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + entry.Level + " " + entry.Message;
            if (writer != null)
            {
                writer.WriteLine(line);
            }
            else
            {
                keptLines.Add(line);
            }
        }
    }
}

public delegate void LogEventHandler(object sender, LogEntry entry);

public static class LogLevel
{
    public const string Information = "Information";
    public const string Warning = "Warning";
    public const string Error = "Error";
}

public class LogEntry
{
    public readonly string Level;
    public readonly string Message;

    public LogEntry(string level, string message)
    {
        Level = level;
        Message = message;
    }

    public LogEntry(string level, string message, bool flag) : this(level, message)
    {
    }

    public LogEntry(object source, string level, string message) : this(level, message)
    {
    }
}

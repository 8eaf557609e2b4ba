public delegate void LogEventHandler(object sender, LogEntry entry);

public static class LogDefaults
{
    public const string a = "Information";
    public const string g = "Warning";
    public const string h = "Error";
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

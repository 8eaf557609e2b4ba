using System;
using System.Threading;

public static class ExceptionFormatter
{
    public static string FormatThreadException(ThreadExceptionEventArgs e)
    {
        return Format(e.Exception);
    }

    public static string FormatUnhandledException(UnhandledExceptionEventArgs e)
    {
        return Format(e.ExceptionObject as Exception);
    }

    private static string Format(Exception exception)
    {
        if (exception == null)
        {
            return "";
        }
        return exception.GetType().FullName + ": " + exception.Message + Environment.NewLine + exception.StackTrace;
    }
}

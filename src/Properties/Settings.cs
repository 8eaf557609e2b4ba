namespace SetupTool.Properties
{
    internal static class Settings
    {
        internal static class Messages
        {
            internal static string AppName()
            {
                return "Setup Tool";
            }

            internal static string AccessErrorFormat()
            {
                return "{0} has no access to the settings. Run it as an administrator.";
            }

            internal static string AccessError()
            {
                return "Access error";
            }

            internal static string UnexpectedException()
            {
                return "Unexpected exception: ";
            }

            internal static string UnexpectedError()
            {
                return "Unexpected error";
            }

            internal static string BreakCode()
            {
                return System.Environment.NewLine;
            }

            internal static string InternalError()
            {
                return "Internal error";
            }
        }
    }

    internal static class Strings
    {
        internal const string GridCellCheckError = "The grid cell could not be checked: ";
        internal const string GridFileReadError = "The grid file could not be read.";
    }

    internal static class AppMessages
    {
        internal const string SETUP = "Setup Tool";
    }
}

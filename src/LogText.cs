/// <summary>
/// Texts of the log file and of the log folder choice.
/// </summary>
public static class LogText
{
    public const string LogFolderName = "SetupTool";
    public const string DefaultDirectory = "Choose the folder for the log file";
    public const string DefaultDirectoryWarning = "The log folder was not changed. ";
    public const string DefaultDirectoryError = "Error: ";
    public const string CurrentDirectory = "Folder: ";
    public const string LogFileHeader = "Log file";
    public const string DefaultDirMsg = "Log file: ";
    public const string OK = "OK";
    public const string FileNamePrefix = "SetupTool_";
    public const string DateFormat = "yyyyMMdd_HHmmss";
    public const string Suffix = "_x86";
    public const string Extension = ".log";
    public const string InvalidAddress = "Not a valid IP address, the server address is left unset: ";
}

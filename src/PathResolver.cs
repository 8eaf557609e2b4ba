/*
 * Resolves well-known folder paths by kind. A non-empty cached value wins for CommonDocuments or
 * Programs. Otherwise the path comes from the .NET Environment API, or, for a few kinds, straight
 * from shell32's SHGetSpecialFolderPath. ResolveFolder is the entry point: it clears the shared
 * status, gets a path through GetFolder and GetPath, and may then swap the current user's name in
 * that path for the stored base name. All state is static and shared, so flags such as
 * createFolder and isOverridden affect every later call.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Helper class to locate well known folders.
/// </summary>
public class PathResolver
{
    private static string _commonDocuments;
    private static string _programs;

    /// <summary>
    /// Passed as fCreate to SHGetSpecialFolderPath, so it only affects kinds resolved through
    /// GetPath.
    /// </summary>
    public static bool createFolder;
    /// <summary>
    /// Status of the last lookup: 0 on reset or success, the Win32 error when the shell call fails,
    /// 2 when the returned text held invalid path characters, 1 when an exception was caught.
    /// </summary>
    private static int _lastError;
    /// <summary>
    /// One of the four conditions IsUnsupportedEnvironment needs before any user-name rewrite.
    /// </summary>
    public static bool isOverridden;
    /// <summary>
    /// Name substituted for the current user; while it is empty, IsUnsupportedEnvironment returns
    /// false and paths stay unchanged.
    /// </summary>
    private static string _baseName;

    [NonSerialized]
    internal string cachedValue;

    private const string _shell32dl = "shell32.dll";

    [DllImport(_shell32dl, EntryPoint = "SHGetSpecialFolderPath", SetLastError = true)]
    private static extern bool SHGetSpecialFolderPath(IntPtr hwnd, [Out] StringBuilder psw, int nFolder, bool fCreate);

    public static string GetCachedCommonDocuments()
    {
        // Treats null and empty alike, so an empty cache falls through to the normal lookup in
        // ResolveFolder.
        if ((_commonDocuments != null) && (_commonDocuments != ""))
            return _commonDocuments;
        else
            return null;
    }

    public static string GetCachedPrograms()
    {
        if ((_programs != null) && (_programs != ""))
            return _programs;
        else
            return null;
    }

    /// <summary>
    /// Values are passed unchanged as the shell folder id to GetPath or cast to
    /// Environment.SpecialFolder in GetFolder. Several names share a value (Sendto and Nethood,
    /// Printhood and Templates2, Admin and Legacy), so they compare equal and cannot be told apart.
    /// </summary>
    public enum FolderKind
    {
        Desktop = 26,
        Favorites = 35,
        Programs = 28,
        StartMenu = 33,
        Personal = 0,
        Templates = 6,
        Startup = 34,
        Recent = 32,
        Fonts = 2,
        Cookies = 17,
        History = 13,
        Music = 39,
        Pictures = 8,
        Videos = 9,
        Profile = 11,
        UserStartup = 7,
        Windows = 37,
        ProgramFiles = 21,
        CommonFiles = 16,
        Sendto = 5,
        Nethood = 5,
        Printhood = 38,
        Templates2 = 38,
        Shared = 43,
        Ancillary = 22,
        Admin = 23,
        Legacy = 23,
        CommonDesktop = 25,
        CommonDocuments = 46,
        CommonPrograms = 42,
        CommonStartMenu = 36,
        CommonTemplates = 40
    }

    /// <summary>
    /// Starts with no cached overrides, no folder creation and an empty base name, which keeps the
    /// user-name rewrite off.
    /// </summary>
    static PathResolver()
    {
        _commonDocuments = null;
        _programs = null;
        createFolder = false;
        isOverridden = false;
        _baseName = "";
    }

    /// <summary>
    /// This resets the recorded status before each lookup. Cached overrides win for CommonDocuments
    /// (_commonDocuments) and Programs (_programs). The user-name rewrite applies only to kinds listed
    /// in IsSpecialFolderAllowed, whether the path came from a cache or the OS.
    /// </summary>
    public static string ResolveFolder(FolderKind kind)
    {
        RecordStatus(0);
        string path = null;
        if (kind == FolderKind.CommonDocuments && !string.IsNullOrEmpty(GetCachedCommonDocuments()))
            path = GetCachedCommonDocuments();
        else if (kind == FolderKind.Programs && !string.IsNullOrEmpty(GetCachedPrograms()))
            path = GetCachedPrograms();
        else
            path = GetFolder(kind);

        // Example: base name "alice", current user "Bob", OS major version 6, isOverridden set,
        // kind Desktop: both checks pass and ReplaceUserName rewrites the path.
        if (IsUnsupportedEnvironment() && IsSpecialFolderAllowed(kind))
            path = ReplaceUserName(path);

        return path;
    }

    private static string GetFolder(FolderKind kind)
    {
        // These kinds bypass Environment.GetFolderPath and go straight to the shell call with
        // their enum value.
        if (kind == FolderKind.Ancillary)
            return GetPath(22);
        if (kind == FolderKind.Admin)
            return GetPath(23);
        if (kind == FolderKind.CommonDesktop)
            return GetPath(25);
        if (kind == FolderKind.CommonPrograms)
            return GetPath(42);
        if (kind == FolderKind.CommonDocuments)
        {
            // Tries the Environment lookup first; any exception falls back to the shell call with
            // the same id.
            try
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            }
            catch
            {
                return GetPath(46);
            }
        }
        if (kind == FolderKind.CommonStartMenu)
            return GetPath(36);

        // The cast reads the remaining enum values as Environment.SpecialFolder numbers, and
        // exceptions from GetFolderPath are not caught here, so they reach ResolveFolder's caller.
        return Environment.GetFolderPath((Environment.SpecialFolder)kind);
    }

    private static void RecordStatus(int hr)
    {
        _lastError = hr;
    }

    private static string GetPath(int csidl)
    {
        try
        {
            RecordStatus(0);
            // The shell function writes into this caller-supplied buffer with a capacity of 260
            // characters.
            StringBuilder sb = new StringBuilder(260);
            if (!SHGetSpecialFolderPath(IntPtr.Zero, sb, csidl, createFolder))
            {
                // On failure the error is recorded but the buffer is still inspected: if it holds
                // invalid path characters it is emptied and status 2 replaces the error, so "" is
                // returned; otherwise whatever text is there is returned.
                RecordStatus(Marshal.GetLastWin32Error());
                if (sb != null)
                {
                    string temp = sb.ToString();
                    if (!string.IsNullOrEmpty(temp))
                    {
                        char[] invalidPathChars = Path.GetInvalidPathChars();
                        if (temp.IndexOfAny(invalidPathChars) >= 0)
                        {
                            sb.Clear();
                            RecordStatus(2);
                        }
                    }
                }
            }

            return sb.ToString();
        }
        catch
        {
            // Any exception, including a failure to load or call shell32, yields status 1 and an
            // empty string instead of propagating.
            RecordStatus(1);
        }

        return "";
    }

    public static bool IsWindowsVistaOrLater()
    {
        return Environment.OSVersion.Version.Major >= 6;
    }

    public static string GetBaseName()
    {
        return _baseName;
    }

    public static string GetUserNameLower()
    {
        return Environment.UserName.ToLower();
    }

    /// <summary>
    /// Returns true only when all of these hold: a base name is set, it differs from the current
    /// user name ignoring case, the OS major version is 6 or higher, and isOverridden is set.
    /// </summary>
    public static bool IsUnsupportedEnvironment()
    {
        if (string.IsNullOrEmpty(GetBaseName()))
            return false;
        if (string.Compare(GetBaseName(), GetUserNameLower(), true) == 0)
            return false;
        if (!IsWindowsVistaOrLater())
            return false;
        if (!isOverridden)
            return false;
        return true;
    }

    public static bool IsSpecialFolderAllowed(FolderKind kind)
    {
        // Because of the shared enum values, Sendto here also admits Nethood.
        switch (kind)
        {
            case FolderKind.Personal:
            case FolderKind.Fonts:
            case FolderKind.Sendto:
            case FolderKind.Templates:
            case FolderKind.UserStartup:
            case FolderKind.Pictures:
            case FolderKind.Videos:
            case FolderKind.Profile:
            case FolderKind.History:
            case FolderKind.CommonFiles:
            case FolderKind.Cookies:
            case FolderKind.ProgramFiles:
            case FolderKind.Desktop:
            case FolderKind.Programs:
            case FolderKind.Recent:
            case FolderKind.StartMenu:
            case FolderKind.Startup:
            case FolderKind.Music:
                return true;
            default:
                return false;
        }
    }

    private static string ReplaceUserName(string path)
    {
        try
        {
            if (string.IsNullOrEmpty(path))
                return path;

            // Matching runs on a lowercased copy, and a match returns that copy with the
            // replacement. The whole result therefore comes back lowercased while the base name
            // keeps its stored case; with no match the original path is returned.
            string lowered = path.ToLower();
            // The user name is searched for between the given literals, and the base name is
            // wrapped in the same ones so the surrounding text survives the replacement.
            string replacement = LiteralProvider.b("ୖ", 18) + GetBaseName() + LiteralProvider.b("ୖ", 18);
            string search = LiteralProvider.b("ୖ", 18) + GetUserNameLower() + LiteralProvider.b("ୖ", 18);
            if (lowered.Contains(search))
                return lowered.Replace(search, replacement);

            // A second pattern with a different closing literal, tried only when the first is
            // absent.
            replacement = LiteralProvider.b("ୖ", 18) + GetBaseName() + LiteralProvider.b("祖", 18);
            search = LiteralProvider.b("ୖ", 18) + GetUserNameLower() + LiteralProvider.b("祖", 18);
            if (lowered.Contains(search))
                return lowered.Replace(search, replacement);

            return path;
        }
        catch
        {
            // Any failure leaves the path as it was.
            return path;
        }
    }
}

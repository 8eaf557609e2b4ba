/*
 * Reports the running Windows version in several forms: a major-version check, a registry string
 * cached after its first successful read, a name mapped from version numbers, a combined
 * description, and text built from WMI query results. GetRegistryVersion calls IsWindows10 first,
 * then ReadVersionFromRegistry for the 64-bit view and only then the 32-bit view, storing a
 * non-empty result in the shared static cache. GetFullOsDescription builds on GetCurrentOsName,
 * which passes Environment.OSVersion to MapVersionToName. IsWindows10, ReadVersionFromRegistry,
 * GetFullOsDescription and QueryWmiInfo catch all exceptions and return a fallback value instead
 * of throwing.
 */
using System.Management;
using Microsoft.Win32;
using System;

public static class SystemInfo
{
    private static readonly string VersionKeyPath = LiteralProvider.b("", 18);

    private static readonly string PrimaryValueName = LiteralProvider.b("", 18);

    private static readonly string FallbackValueName = LiteralProvider.b("", 18);

    /// <summary>
    /// Holds the first non-empty registry result. It stays null until then, so a failed or empty
    /// read is tried again on the next call.
    /// </summary>
    private static string cachedRegistryVersion;

    private static string unknownDescription = LiteralProvider.b("", 18);

    public static bool IsWindows10()
    {
        bool result = default;
        try
        {
            // Only a major version of exactly 10 gives true. Any exception leaves the default
            // false.
            if (Environment.OSVersion.Version.Major == 10)
            {
                result = true;
            }
        }
        catch
        {
        }
        return result;
    }

    public static string GetRegistryVersion()
    {
        string result;
        if (!string.IsNullOrEmpty(cachedRegistryVersion))
        {
            return cachedRegistryVersion;
        }
        // The cache is null or empty at this point, so on other major versions that value is
        // returned without reading the registry.
        if (!IsWindows10())
        {
            return cachedRegistryVersion;
        }
        // The 32-bit view is read only when the 64-bit read yields null or empty. On a 32-bit OS,
        // the 64-bit call returns null at once.
        result = ReadVersionFromRegistry(RegistryView.Registry64);
        if (string.IsNullOrEmpty(result))
        {
            result = ReadVersionFromRegistry(RegistryView.Registry32);
        }
        if (!string.IsNullOrEmpty(result))
        {
            cachedRegistryVersion = result;
        }
        return cachedRegistryVersion;
    }

    private static string ReadVersionFromRegistry(RegistryView view)
    {
        string version = null;
        RegistryKey key = null;
        // Returning early here sends GetRegistryVersion straight on to the 32-bit view.
        if (view == RegistryView.Registry64 && !Environment.Is64BitOperatingSystem)
        {
            return null;
        }
        try
        {
            var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
            if (baseKey != null)
            {
                key = baseKey.OpenSubKey(VersionKeyPath);
                if (key != null)
                {
                    // A value that is not a string throws InvalidCastException, which the catch
                    // turns into null.
                    version = (string)key.GetValue(PrimaryValueName);
                    if (version != null)
                    {
                        version = version.Trim();
                    }
                    // A primary value that is missing or only whitespace trims to null or empty,
                    // so the fallback value is read and trimmed the same way.
                    if (string.IsNullOrEmpty(version))
                    {
                        version = (string)key.GetValue(FallbackValueName);
                    }
                    if (version != null)
                    {
                        version = version.Trim();
                    }
                }
            }
        }
        catch
        {
            version = null;
        }
        finally
        {
            // Runs whether or not a read threw, so the opened subkey is always closed.
            if (key != null)
            {
                key.Close();
            }
        }
        return version;
    }

    public static string GetCurrentOsName()
    {
        return MapVersionToName(Environment.OSVersion.Version);
    }

    public static string MapVersionToName(System.Version version)
    {
        string result;
        int num;
        if (version == null)
        {
            return LiteralProvider.b("", 12);
        }
        if (version.Major == 10 && version.Minor == 0)
        {
            // Within version 10.0, builds from 22000 up, builds below 21000, and builds 21000 to
            // 21999 each map to their own literal.
            if (version.Build >= 22000)
            {
                return LiteralProvider.b("", 12);
            }
            if (version.Build < 21000)
            {
                return LiteralProvider.b("", 12);
            }
            return LiteralProvider.b("", 12);
        }
        if (version.Major == 6)
        {
            // Set before the minor checks, so any minor other than 0 to 3 keeps this default.
            result = LiteralProvider.b("", 12);
            if (version.Minor == 3)
            {
                result = LiteralProvider.b("", 12);
            }
            else if (version.Minor == 2)
            {
                result = LiteralProvider.b("", 12);
            }
            else if (version.Minor == 1)
            {
                result = LiteralProvider.b("", 12);
            }
            else if (version.Minor == 0)
            {
                result = LiteralProvider.b("", 12);
            }
            // The last decimal digit of the build is appended with a separator when it is
            // non-zero. For example, build 7601 appends 1, while build 9600 gives 0 and appends
            // nothing.
            num = version.Build % 10;
            if (num > 0)
            {
                result = result + LiteralProvider.b("", 12) + num.ToString();
            }
            return result;
        }
        if (version.Major == 5 && version.Minor == 2)
        {
            return LiteralProvider.b("", 12);
        }
        if (version.Major == 5 && version.Minor == 1)
        {
            return LiteralProvider.b("", 12);
        }
        if (version.Major == 5 && version.Minor == 0)
        {
            return LiteralProvider.b("", 12);
        }
        // Any other version formats its major and minor numbers, for example 4 and 9 for version
        // 4.9.
        return string.Format(LiteralProvider.b("", 12), version.Major, version.Minor);
    }

    public static string GetFullOsDescription()
    {
        string result = unknownDescription;
        try
        {
            // unknownDescription survives only if reading the version string or mapping the name
            // throws.
            result = Environment.OSVersion.VersionString;
            string text = GetCurrentOsName();
            if (!string.IsNullOrEmpty(text))
            {
                // The mapped name is placed between two copies of the same literal, after the
                // platform's version string.
                result = result + LiteralProvider.b("", 13) + text + LiteralProvider.b("", 13);
            }
        }
        catch
        {
            result = unknownDescription;
        }
        return result;
    }

    public static string QueryWmiInfo()
    {
        var result = "";
        try
        {
            result = "";
            using ManagementObjectSearcher managementObjectSearcher =
                new ManagementObjectSearcher(new ObjectQuery(LiteralProvider.b("", 7)));
            using var managementObjectCollection = managementObjectSearcher.Get();
            if (managementObjectCollection.Count > 0)
            {
                using (var enumerator = managementObjectCollection.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var managementObject = (ManagementObject)enumerator.Current;
                        // For each returned object, the first property's text is appended, or a
                        // literal when that property is null.
                        object obj2 = managementObject[LiteralProvider.b("", 7)];
                        if (obj2 != null)
                        {
                            result += obj2.ToString();
                        }
                        else
                        {
                            result += LiteralProvider.b("", 7);
                        }
                        // A second property, when non-null, is unboxed as uint. The values 1, 2
                        // and 3 each append their own literal, and any other value appends a
                        // default one. A value that is not a uint throws, and the empty catch then
                        // returns whatever text was built before the exception.
                        object obj = managementObject[LiteralProvider.b("", 7)];
                        if (obj == null)
                        {
                            continue;
                        }
                        uint num = (uint)obj;
                        switch (num)
                        {
                            case 1u:
                                result += LiteralProvider.b("", 7);
                                break;
                            case 2u:
                                result += LiteralProvider.b("", 7);
                                break;
                            case 3u:
                                result += LiteralProvider.b("", 7);
                                break;
                            default:
                                result += LiteralProvider.b("", 7);
                                break;
                        }
                    }
                }
            }
        }
        catch
        {
        }

        return result;
    }
}

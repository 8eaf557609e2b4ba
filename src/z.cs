using System;

public static class z
{
    public const string jt = "/silent";

    public static bool e()
    {
        return Environment.Is64BitOperatingSystem;
    }

    public static bool c()
    {
        return Environment.Is64BitProcess;
    }
}

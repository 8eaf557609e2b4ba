using System;

public enum CacheMode
{
    None,
    Localhost,
    Expanded,
    All
}

public static class CacheModeConverter
{
    public static CacheMode ParseMode(string value)
    {
        try
        {
            CacheMode mode = (CacheMode)Enum.Parse(typeof(CacheMode), value, true);
            if (Enum.IsDefined(typeof(CacheMode), mode))
            {
                return mode;
            }
        }
        catch
        {
        }
        return CacheMode.None;
    }

    public static string ModeToString(CacheMode value)
    {
        return value.ToString();
    }
}

using System;

/// <summary>
/// Stands where the original decrypted its hidden literals: the text comes back as it is written.
/// </summary>
public static class LiteralProvider
{
    public static string b(string text, int key)
    {
        return text;
    }

    public static string Get(string text, int key)
    {
        return text;
    }

    public static CacheMode a(string value)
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

    public static string a(CacheMode value)
    {
        return value.ToString();
    }
}

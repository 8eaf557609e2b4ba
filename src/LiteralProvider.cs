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
}

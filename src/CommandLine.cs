public static class CommandLine
{
    public const string SilentSwitch = "/silent";
}

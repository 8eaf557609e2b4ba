public static class ArgumentChecker
{
	public static bool HasNoArguments(string[] args)
	{
		return args == null || args.Length == 0;
	}
}

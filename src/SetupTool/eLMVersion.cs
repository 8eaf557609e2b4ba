namespace SetupTool
{
	public enum eLMVersion
	{
		None,
		LM125,
		LM127,
		LM128,
		LM130,
		LM142
	}
}

public static class ByteArrayHelper
{
	public static int GetLength(byte[] data)
	{
		if (data != null)
		{
			return data.Length;
		}
		return 0;
	}
}

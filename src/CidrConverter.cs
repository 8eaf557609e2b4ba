public static class CidrConverter
{
    public static byte[] ToMaskBytes(int prefixLength)
    {
        uint mask = prefixLength <= 0 ? 0 : uint.MaxValue << (32 - prefixLength);
        return new byte[] { (byte)(mask >> 24), (byte)(mask >> 16), (byte)(mask >> 8), (byte)mask };
    }
}

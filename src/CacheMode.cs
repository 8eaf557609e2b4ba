public enum CacheMode
{
    None,
    Localhost,
    Expanded,
    All
}

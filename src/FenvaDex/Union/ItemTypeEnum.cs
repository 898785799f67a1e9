namespace FenvaDex.Union
{
    /// <summary>
    /// How a third-level item shows: plain text, or with an input box.
    /// </summary>
    public enum ItemTypeEnum
    {
        Text,
        Input
    }
}

namespace BELMEZA.SP.Shared.Enums
{
    /// <summary>
    /// Bill is 0 and Receipt 1 by position, so reordering the members changes their numbers.
    /// </summary>
    public enum DownloadFileType
    {
        Bill,
        Receipt
    }
}

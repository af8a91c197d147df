namespace eZReportor
{
    public enum PreviewWindowAction
    {
        CreateNew,
        RefreshExisting
    }
}

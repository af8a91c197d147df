namespace eZReportor
{
    /// <summary>
    /// The data-load worker started on the progress dialog's thread.
    /// </summary>
    public delegate void GetSelectedNode();
}

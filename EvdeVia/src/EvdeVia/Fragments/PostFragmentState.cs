namespace EvdeVia.Fragments
{
    /// <summary>
    /// Request codes of PostFragment; Compose starts PostEditActivity for a result.
    /// </summary>
    public enum PostFragmentState
    {
        Compose
    }
}

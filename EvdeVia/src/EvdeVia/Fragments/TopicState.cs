namespace EvdeVia.Fragments
{
    /// <summary>
    /// Request codes of TopicFragment; Compose starts TopicEditActivity for a result.
    /// </summary>
    public enum TopicState
    {
        Compose
    }
}

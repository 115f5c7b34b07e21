namespace Telritix.Views
{
    /// <summary>
    /// Kind of a view. A scrollable view keeps adding samples to the same graph.
    /// </summary>
    public enum ViewType
    {
        SCROLLABLE_VIEW
    }
}

namespace Telritix.ViewsImporter
{
    /// <summary>
    /// Called by a view when its window is closed by the user; data is the view's name.
    /// </summary>
    public delegate void ClosingView(object data);
}

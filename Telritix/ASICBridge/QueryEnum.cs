namespace Telritix.ASICBridge
{
    /// <summary>Keys of IBridge.Query; every bridge answers each of them with its display name.</summary>
    public enum QueryEnum
    {
        None,
        Name,
        displayName,
        BridgeName,
        IsDeviceConnected
    }
}

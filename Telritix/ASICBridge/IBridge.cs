namespace Telritix.ASICBridge
{
    /// <summary>A way to reach the board's registers; the bridges are found through MEF exports of this type.</summary>
    public interface IBridge
    {
        /// <summary>The bridge's display name ("USB-UART Bridge", "UART Bridge", "BT SPP Bridge") for every key.</summary>
        object Query(QueryEnum key);
        bool Connect(byte i2cAddress, int speedKHz, long magic, bool trace);
        /// <summary>Idempotent.</summary>
        bool Disconnect();
        bool Trace { set; }
        /// <summary>False when not connected or on error. Addresses are 8-bit, values 16-bit.</summary>
        bool ReadRegister(int address, out ushort value);
        bool WriteRegister(int address, ushort value);
    }
}

/*
 * Placeholder IBridge that BridgeMEFHandler holds as the active bridge until the first connect, so
 * ActiveBridge is never null.
 */
namespace Telritix.ASICBridge
{
    /// <summary>The active bridge before any connect: answers "" and reaches nothing.</summary>
    internal class NoBridge : IBridge
    {
        public object Query(QueryEnum key) { return ""; }
        public bool Connect(byte i2cAddress, int speedKHz, long magic, bool trace) { return false; }
        /// <summary>
        /// There is nothing to close, so it reports success.
        /// </summary>
        public bool Disconnect() { return true; }
        public bool Trace { set { } }
        public bool ReadRegister(int address, out ushort value) { value = 0; return false; }
        public bool WriteRegister(int address, ushort value) { return false; }
    }
}

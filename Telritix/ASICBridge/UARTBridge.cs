/*
 * Exported through MEF as an IBridge. BridgeMEFHandler ranks it second by its name, and
 * ADUX1020_DoReset checks for this name to reset through UARTTransferClass rather than the M2M
 * transfer object that the other two bridges share.
 */
using System.ComponentModel.Composition;
using Telritix.NetworkTransferClass;

namespace Telritix.ASICBridge
{
    /// <summary>"UART Bridge": a plain serial port to the board, through UARTTransferClass.</summary>
    [Export(typeof(IBridge))]
    public class UARTBridge : IBridge
    {
        private readonly UARTTransferClass m_transfer = UARTTransferClass.Instance;

        public object Query(QueryEnum key) { return "UART Bridge"; }
        public bool Connect(byte i2cAddress, int speedKHz, long magic, bool trace) { m_transfer.Trace = trace; return m_transfer.Connect(); }
        /// <summary>
        /// Always reports success, which keeps Disconnect idempotent as IBridge asks.
        /// </summary>
        public bool Disconnect() { m_transfer.DestroyClients(); return true; }
        public bool Trace { set { m_transfer.Trace = value; } }
        public bool ReadRegister(int address, out ushort value) { return m_transfer.ReadRegister(address, out value); }
        public bool WriteRegister(int address, ushort value) { return m_transfer.WriteRegister(address, value); }
    }
}

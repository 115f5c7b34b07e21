/*
 * Exported through MEF as an IBridge, so BridgeMEFHandler finds it, lists it third and makes it
 * active when its name is chosen. Each call goes to the M2M_UARTTransferClass singleton, the same
 * object that USBUARTBridge drives.
 */
using System.ComponentModel.Composition;
using Telritix.NetworkTransferClass;

namespace Telritix.ASICBridge
{
    /// <summary>"BT SPP Bridge": the board's Bluetooth serial port, through M2M_UARTTransferClass.</summary>
    [Export(typeof(IBridge))]
    public class BTSPPBridge : IBridge
    {
        private readonly M2M_UARTTransferClass m_transfer = M2M_UARTTransferClass.Instance;

        /// <summary>
        /// Every key answers the name that BridgeMEFHandler sorts and matches on.
        /// </summary>
        public object Query(QueryEnum key) { return "BT SPP Bridge"; }
        public bool Connect(byte i2cAddress, int speedKHz, long magic, bool trace) { m_transfer.Trace = trace; return m_transfer.Connect(); }
        public bool Disconnect() { m_transfer.DestroyClients(); return true; }
        public bool Trace { set { m_transfer.Trace = value; } }
        public bool ReadRegister(int address, out ushort value) { return m_transfer.ReadRegister(address, out value); }
        public bool WriteRegister(int address, ushort value) { return m_transfer.WriteRegister(address, value); }
    }
}

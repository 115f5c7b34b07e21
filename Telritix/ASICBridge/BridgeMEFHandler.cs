using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;

namespace Telritix.ASICBridge
{
    /// <summary>
    /// Finds the bridges (MEF exports of IBridge in the program assembly) and keeps the active one.
    /// ActiveBridge is never null: before the first connect it answers "", afterwards it stays the
    /// last bridge used, also after a disconnect.
    /// </summary>
    public class BridgeMEFHandler
    {
        private static readonly string[] Order = { "USB-UART Bridge", "UART Bridge", "BT SPP Bridge" };

        private static readonly BridgeMEFHandler m_instance = new BridgeMEFHandler();
        public static BridgeMEFHandler Instance { get { return m_instance; } }

        private readonly List<IBridge> m_bridges;
        private IBridge m_active = new NoBridge();

        private BridgeMEFHandler()
        {
            try
            {
                var container = new CompositionContainer(new AssemblyCatalog(typeof(BridgeMEFHandler).Assembly));
                m_bridges = container.GetExportedValues<IBridge>()
                    .OrderBy(b => { int i = Array.IndexOf(Order, (string)b.Query(QueryEnum.Name)); return i < 0 ? Order.Length : i; })
                    .ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine("BridgeMEFHandler: " + e.Message);
                m_bridges = new List<IBridge>();
            }
        }

        public IBridge ActiveBridge { get { return m_active; } }

        public List<string> BridgeNames
        {
            get { return m_bridges.Select(b => (string)b.Query(QueryEnum.Name)).ToList(); }
        }

        /// <summary>Makes the named bridge active (dropping another active one) and connects it.</summary>
        public bool Connect(string bridgeName, byte i2cAddress, int speedKHz, long magic, bool trace)
        {
            var bridge = m_bridges.FirstOrDefault(b => Equals(b.Query(QueryEnum.Name), bridgeName));
            if (bridge == null)
                return false;
            if (bridge != m_active)
                m_active.Disconnect();
            m_active = bridge;
            return bridge.Connect(i2cAddress, speedKHz, magic, trace);
        }

        public bool Disconnect()
        {
            return m_active.Disconnect();
        }
    }
}

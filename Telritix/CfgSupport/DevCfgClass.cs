/*
 * Device configurations (.dcfg): plain text, one "address value" pair per line, both hex (the
 * "0x" prefix is optional), "#" starts a comment. Each address must be a register of the loaded
 * register description and each value must fit 16 bits. LoadDevCfg keeps the pairs in file order;
 * ApplyDevCfg writes them through RegisterClass. Also dumps all registers and writes the register
 * header of the raw-data log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Telritix.Generic;
using Telritix.Register;

namespace Telritix.CfgSupport
{
    public class DevCfgClass
    {
        private static readonly DevCfgClass m_instance = new DevCfgClass();
        public static DevCfgClass Instance { get { return m_instance; } }

        private readonly RegisterClass m_rc = RegisterClass.Instance;
        private List<KeyValuePair<int, int>> m_cfg;
        private volatile bool m_bridgeConnectionStatus;

        private DevCfgClass() { }

        /// <summary>Set by the alive thread; Apply, Save and Dump refuse while it is false.</summary>
        public bool BridgeConnectionStatus
        {
            get { return m_bridgeConnectionStatus; }
            set { m_bridgeConnectionStatus = value; }
        }

        /// <summary>The (address, value) pairs of a file, or null if it is missing or not valid.</summary>
        private List<KeyValuePair<int, int>> Parse(string path)
        {
            try
            {
                var cfg = new List<KeyValuePair<int, int>>();
                foreach (string line in File.ReadAllLines(path))
                {
                    string text = line.Split('#')[0].Trim();
                    if (text == "")
                        continue;
                    string[] parts = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    int address, value;
                    if (parts.Length != 2 || !ParseHex(parts[0], out address) || !ParseHex(parts[1], out value)
                        || value > 0xFFFF || m_rc.GetRegisterName(address) == null)
                        return null;
                    cfg.Add(new KeyValuePair<int, int>(address, value));
                }
                return cfg.Count > 0 ? cfg : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static bool ParseHex(string s, out int v)
        {
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                s = s.Substring(2);
            return Int32.TryParse(s, NumberStyles.HexNumber, null, out v);
        }

        public bool IsValidFile(string path)
        {
            return Parse(path) != null;
        }

        public bool LoadDevCfg(string path)
        {
            m_cfg = Parse(path);
            return m_cfg != null;
        }

        /// <summary>Writes the loaded configuration in file order.</summary>
        public bool ApplyDevCfg()
        {
            if (m_cfg == null || !BridgeConnectionStatus)
                return false;
            foreach (var pair in m_cfg)
            {
                if (!m_rc.I2CSetRegisterValue(m_rc.GetRegisterName(pair.Key), pair.Value))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the device values of the loaded registers and of those touched in the Single
        /// Register Control; with neither, of every writable register.
        /// </summary>
        public bool SaveDevCfg(string path)
        {
            if (!BridgeConnectionStatus)
                return false;
            var addresses = (m_cfg ?? new List<KeyValuePair<int, int>>()).Select(p => p.Key)
                .Concat(m_rc.m_registersSavedcfg).Distinct().Where(a => m_rc.GetRegisterName(a) != null).ToList();
            if (addresses.Count == 0)
                addresses = m_rc.m_regBindingListAll.Where(r => r.Access.ToUpper().Contains("W")).Select(r => r.Address).ToList();
            try
            {
                var lines = new List<string> { "# Device configuration: register address, value (hex)" };
                foreach (int address in addresses)
                {
                    string name = m_rc.GetRegisterName(address);
                    int value = m_rc.I2CGetRegisterValue(name, true);
                    lines.Add(String.Format("0x{0:X2}\t0x{1:X4}\t# {2}", address, value, name));
                }
                File.WriteAllLines(path, lines);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                return false;
            }
        }

        /// <summary>Writes every register and its device value, one "NAME (HH)\t0xVVVV" line each.</summary>
        public bool ExecuteDump(string path)
        {
            if (!BridgeConnectionStatus || m_rc.m_regBindingListAll.Count == 0)
                return false;
            return WriteRegisters(path, null);
        }

        /// <summary>Creates the raw-data log with the register values, ending with "[RAW DATA]", and closes it.</summary>
        public bool SaveRegData(string path)
        {
            return WriteRegisters(path, "[RAW DATA]");
        }

        private bool WriteRegisters(string path, string lastLine)
        {
            try
            {
                using (var sw = new StreamWriter(path, false))
                {
                    foreach (var row in m_rc.m_regBindingListAll.ToList())
                        sw.WriteLine("{0}\t0x{1:X4}", row.Name, m_rc.I2CGetRegisterValue(row.RegName, true));
                    if (lastLine != null)
                        sw.WriteLine(lastLine);
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                return false;
            }
        }
    }
}

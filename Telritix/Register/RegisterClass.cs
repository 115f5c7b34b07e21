/*
 * The register layer. Initialize loads the register description XML (registers with address,
 * access, description and bit fields, and the register views) into m_regBindingListAll; the
 * register grid shows m_regBindingList (the rows of the selected view) and the field grid shows
 * m_fieldBindingList. The lists are filled in place because the grids are bound once. Every read
 * and write goes through the active bridge of BridgeMEFHandler and fails soft (0 or false) when no
 * bridge is connected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Telritix.ASICBridge;
using Telritix.Generic;

namespace Telritix.Register
{
    public class RegisterClass
    {
        private static readonly RegisterClass m_instance = new RegisterClass();
        public static RegisterClass Instance { get { return m_instance; } }

        public RegisterBindingList m_regBindingList = new RegisterBindingList();
        public RegisterBindingList m_regBindingListAll = new RegisterBindingList();
        public BindingList<FieldRow> m_fieldBindingList = new BindingList<FieldRow>();
        public List<int> m_registersSavedcfg = new List<int>();

        private Dictionary<string, RegisterRow> m_registers = new Dictionary<string, RegisterRow>();
        private Dictionary<string, List<RegisterRow>> m_views = new Dictionary<string, List<RegisterRow>>();
        private readonly List<string> m_viewNames = new List<string>();
        private string m_fieldViewReg;
        private bool m_readBack = true;
        private int m_selectedRow;
        private readonly object m_lock = new object();

        private RegisterClass() { }

        #region Bridge

        public List<string> BridgeList { get { return BridgeMEFHandler.Instance.BridgeNames; } }

        public bool ConnectBridge(string bridgeName, byte i2cAddress, int speedKHz, long magic, bool trace)
        {
            return BridgeMEFHandler.Instance.Connect(bridgeName, i2cAddress, speedKHz, magic, trace);
        }

        public bool DisconnectBridge()
        {
            return BridgeMEFHandler.Instance.Disconnect();
        }

        public bool TraceBridge { set { BridgeMEFHandler.Instance.ActiveBridge.Trace = value; } }

        private bool Read(int address, out int value)
        {
            value = 0;
            try
            {
                ushort v;
                lock (m_lock)
                {
                    if (!BridgeMEFHandler.Instance.ActiveBridge.ReadRegister(address, out v))
                        return false;
                }
                value = v;
                return true;
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                return false;
            }
        }

        private bool Write(int address, int value)
        {
            try
            {
                lock (m_lock)
                {
                    return BridgeMEFHandler.Instance.ActiveBridge.WriteRegister(address, (ushort)(value & 0xFFFF));
                }
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                return false;
            }
        }

        #endregion

        #region Register description

        /// <summary>
        /// Loads the register description. A relative path is taken from the exe folder. Returns
        /// false, and changes nothing, for an empty path, a missing file or an invalid file.
        /// </summary>
        public bool Initialize(string xmlPath)
        {
            if (String.IsNullOrEmpty(xmlPath))
                return false;
            var registers = new Dictionary<string, RegisterRow>();
            var rows = new List<RegisterRow>();
            var views = new Dictionary<string, List<RegisterRow>>();
            var viewNames = new List<string>();
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xmlPath);
                var doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlElement r in doc.DocumentElement.SelectNodes("Register"))
                {
                    int address = Convert.ToInt32(r.GetAttribute("address"), 16);
                    var row = new RegisterRow(r.GetAttribute("name"), address, r.GetAttribute("access"), r.GetAttribute("description"));
                    if (row.RegName == "" || address > 0xFF || rows.Any(x => x.Address == address))
                        throw new FormatException("bad register " + row.Name);
                    foreach (XmlElement f in r.SelectNodes("Field"))
                    {
                        string[] bits = f.GetAttribute("bits").Split(':');
                        int hi = Int32.Parse(bits[0]);
                        int lo = Int32.Parse(bits[bits.Length - 1]);
                        if (lo < 0 || hi < lo || hi > 15)
                            throw new FormatException("bad bits in " + row.RegName);
                        row.Fields.Add(new FieldRow(f.GetAttribute("name"), lo, hi, f.GetAttribute("access"), f.GetAttribute("description")));
                    }
                    registers.Add(row.RegName, row);
                    rows.Add(row);
                }
                foreach (XmlElement v in doc.DocumentElement.SelectNodes("View"))
                {
                    var names = v.GetAttribute("registers").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    views.Add(v.GetAttribute("name"), names.Select(n => registers[n]).ToList());
                    viewNames.Add(v.GetAttribute("name"));
                }
                if (rows.Count == 0 || viewNames.Count == 0)
                    throw new FormatException("no registers or no views");
            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, xmlPath + ": " + ex.Message, false);
                return false;
            }

            m_registers = registers;
            m_views = views;
            m_viewNames.Clear();
            m_viewNames.AddRange(viewNames);
            Refill(m_regBindingListAll, rows);
            Refill(m_regBindingList, new List<RegisterRow>());
            m_fieldViewReg = null;
            m_fieldBindingList.Clear();
            return true;
        }

        private static void Refill<T>(BindingList<T> list, IEnumerable<T> items)
        {
            list.RaiseListChangedEvents = false;
            list.Clear();
            foreach (var item in items)
                list.Add(item);
            list.RaiseListChangedEvents = true;
            list.ResetBindings();
        }

        private RegisterRow Find(string regName)
        {
            RegisterRow row;
            if (regName != null && m_registers.TryGetValue(regName, out row))
                return row;
            ExceptionPrint.PrintError(GetType().Name, "Find", "Unknown register " + regName, false);
            return null;
        }

        private FieldRow FindField(RegisterRow row, string fieldName)
        {
            var field = row == null ? null : row.Fields.FirstOrDefault(f => f.FieldName == fieldName);
            if (field == null && row != null)
                ExceptionPrint.PrintError(GetType().Name, "FindField", "Unknown field " + row.RegName + "." + fieldName, false);
            return field;
        }

        /// <summary>The register name at an address, or null.</summary>
        public string GetRegisterName(int address)
        {
            var row = m_regBindingListAll.FirstOrDefault(r => r.Address == address);
            return row == null ? null : row.RegName;
        }

        public IList<string> GetListofViews { get { return m_viewNames; } }

        /// <summary>Shows the registers of a view in the register grid; a null or unknown view changes nothing.</summary>
        public void UpdateRegisterView(string view, bool readFromDevice)
        {
            List<RegisterRow> rows;
            if (view == null || !m_views.TryGetValue(view, out rows))
                return;
            if (readFromDevice)
                foreach (var row in rows)
                    Refresh(row);
            Refill(m_regBindingList, rows);
        }

        /// <summary>Shows the fields of a register, with values from its shown value.</summary>
        public void UpdateFieldView(string regName)
        {
            var row = Find(regName);
            if (row == null)
                return;
            int v = row.Number;
            foreach (var f in row.Fields)
                f.Value = ((v >> f.Lo) & f.Mask).ToString("X");
            m_fieldViewReg = regName;
            Refill(m_fieldBindingList, row.Fields);
        }

        public bool IsFieldReadOnly(string regName, string fieldName)
        {
            var field = FindField(Find(regName), fieldName);
            return field != null && field.ReadOnly;
        }

        public string GetParsedRegister(string regName)
        {
            var row = Find(regName);
            if (row == null)
                return "";
            var sb = new StringBuilder();
            foreach (var f in row.Fields)
                sb.AppendLine(String.Format("{0} = 0x{1:X}", f.Name, (row.Number >> f.Lo) & f.Mask));
            return sb.ToString().TrimEnd();
        }

        public string GetRegisterDescription(string regName)
        {
            var row = Find(regName);
            return row == null ? "" : String.Format("{0} ({1}): {2}", row.Name, row.Access, row.Description);
        }

        #endregion

        #region Format and refresh of the register grid

        public bool isFormatHex(int row)
        {
            return row < 0 || row >= m_regBindingList.Count || m_regBindingList[row].IsHex;
        }

        public void setRegFormatHex(int row)
        {
            SetFormat(row, true);
        }

        public void setRegFormatDec(int row)
        {
            SetFormat(row, false);
        }

        private void SetFormat(int row, bool hex)
        {
            if (row < 0 || row >= m_regBindingList.Count)
                return;
            var r = m_regBindingList[row];
            int v = r.Number;
            r.IsHex = hex;
            r.SetNumber(v);
        }

        private void Refresh(RegisterRow row)
        {
            int v;
            if (Read(row.Address, out v))
                row.SetNumber(v);
        }

        public void DoBindingListRefresh()
        {
            foreach (var row in m_regBindingList.ToList())
                Refresh(row);
        }

        public void DoBindingListRegisterRefresh(int row)
        {
            if (row >= 0 && row < m_regBindingList.Count)
                Refresh(m_regBindingList[row]);
        }

        public int SelecReg { set { m_selectedRow = value; } }

        public bool SetSetReadBack { set { m_readBack = value; } }

        #endregion

        #region Register access

        /// <summary>Reads a register by address, without the register description; 0 on failure.</summary>
        public int I2CRawGetRegisterValue(int address)
        {
            int v;
            return Read(address, out v) ? v : 0;
        }

        public int I2CGetRegisterValue(string regName, bool refreshView = false)
        {
            var row = Find(regName);
            int v;
            if (row == null || !Read(row.Address, out v))
                return 0;
            if (refreshView)
                row.SetNumber(v);
            return v;
        }

        /// <summary>
        /// Writes a register and shows the value in its row (read back when read-back is on). A
        /// null value is composed from the edited field rows of that register.
        /// </summary>
        public bool I2CSetRegisterValue(string regName, int? value)
        {
            var row = Find(regName);
            if (row == null)
                return false;
            int v = value ?? ComposeFromFields(row);
            if (!Write(row.Address, v))
                return false;
            int readBack;
            row.SetNumber(m_readBack && Read(row.Address, out readBack) ? readBack : v & 0xFFFF);
            return true;
        }

        private int ComposeFromFields(RegisterRow row)
        {
            int v = row.Number;
            if (m_fieldViewReg != row.RegName)
                return v;
            foreach (var f in m_fieldBindingList)
            {
                int fv;
                if (Int32.TryParse(f.Value, NumberStyles.HexNumber, null, out fv))
                    v = (v & ~(f.Mask << f.Lo)) | ((fv & f.Mask) << f.Lo);
            }
            return v;
        }

        public int I2CGetRegisterFieldValue(string regName, string fieldName, bool refreshView = false)
        {
            var field = FindField(Find(regName), fieldName);
            if (field == null)
                return 0;
            return (I2CGetRegisterValue(regName, refreshView) >> field.Lo) & field.Mask;
        }

        /// <summary>Read-modify-write of one field; the value is masked to the field width.</summary>
        public bool I2CSetRegisterFieldValue(string regName, string fieldName, int value, bool refreshView = true)
        {
            var row = Find(regName);
            var field = FindField(row, fieldName);
            int v;
            if (field == null || !Read(row.Address, out v))
                return false;
            v = (v & ~(field.Mask << field.Lo)) | ((value & field.Mask) << field.Lo);
            return I2CSetRegisterValue(regName, v);
        }

        #endregion
    }
}

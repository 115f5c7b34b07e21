/*
 * One register of the register description: a row of the register grid. The grid generates its
 * columns from the two browsable properties, Name ("NAME (HH)") and Value ("0xVVVV" or decimal).
 * The same row object sits in RegisterClass.m_regBindingListAll and in m_regBindingList, so a
 * write to either shows in the grid. Value changes raise PropertyChanged on the thread that built
 * the row (the UI thread) when that thread has a synchronization context, because streaming
 * workers and the UDP service refresh rows from other threads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace Telritix.Register
{
    public class RegisterRow : INotifyPropertyChanged
    {
        private string m_value = "";
        private readonly SynchronizationContext m_sync = SynchronizationContext.Current;
        private readonly int m_threadId = Thread.CurrentThread.ManagedThreadId;

        public RegisterRow(string regName, int address, string access, string description)
        {
            RegName = regName;
            Address = address;
            Access = access;
            Description = description;
            Name = regName + " (" + address.ToString("X2") + ")";
            Fields = new List<FieldRow>();
            IsHex = true;
            SetNumber(0);
        }

        public string Name { get; private set; }

        public string Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                var handler = PropertyChanged;
                if (handler == null)
                    return;
                var args = new PropertyChangedEventArgs("Value");
                if (m_sync != null && Thread.CurrentThread.ManagedThreadId != m_threadId)
                    m_sync.Post(o => handler(this, args), null);
                else
                    handler(this, args);
            }
        }

        [Browsable(false)] public string RegName { get; private set; }
        [Browsable(false)] public int Address { get; private set; }
        [Browsable(false)] public string Access { get; private set; }
        [Browsable(false)] public string Description { get; private set; }
        [Browsable(false)] public List<FieldRow> Fields { get; private set; }
        [Browsable(false)] public bool IsHex { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The shown value as a number ("0x" hex or decimal text); 0 if it does not parse.</summary>
        [Browsable(false)]
        public int Number
        {
            get
            {
                int v;
                string s = (m_value ?? "").Trim();
                if (s.StartsWith("0x"))
                    return int.TryParse(s.Substring(2), NumberStyles.HexNumber, null, out v) ? v : 0;
                return int.TryParse(s, out v) ? v : 0;
            }
        }

        public void SetNumber(int v)
        {
            Value = IsHex ? "0x" + v.ToString("X4") : v.ToString();
        }
    }
}

/*
 * One bit field of a register: a row of the field grid. Name is the label "FIELD [hi:lo]" whose
 * first word is the field name; Value is the field value as hex digits without "0x", which the
 * grid's validator parses with NumberStyles.HexNumber.
 */
using System.ComponentModel;

namespace Telritix.Register
{
    public class FieldRow
    {
        public FieldRow(string fieldName, int lo, int hi, string access, string description)
        {
            FieldName = fieldName;
            Lo = lo;
            Hi = hi;
            Access = access;
            Description = description;
            Name = fieldName + (lo == hi ? " [" + lo + "]" : " [" + hi + ":" + lo + "]");
            Value = "0";
        }

        public string Name { get; private set; }
        public string Value { get; set; }

        [Browsable(false)] public string FieldName { get; private set; }
        [Browsable(false)] public int Lo { get; private set; }
        [Browsable(false)] public int Hi { get; private set; }
        [Browsable(false)] public string Access { get; private set; }
        [Browsable(false)] public string Description { get; private set; }
        [Browsable(false)] public int Mask { get { return (1 << (Hi - Lo + 1)) - 1; } }
        [Browsable(false)] public bool ReadOnly { get { return !Access.ToUpper().Contains("W"); } }
    }
}

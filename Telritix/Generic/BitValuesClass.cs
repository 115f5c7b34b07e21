/*
 * Bit-field helpers for 16-bit register values. Bit numbers are inclusive, low <= high, LSB = 0.
 */
namespace Telritix.Generic
{
    public class BitValuesClass
    {
        /// <summary>
        /// Returns the field [highBit:lowBit] of value, shifted down.
        /// </summary>
        public int getBitValues(int value, int lowBit, int highBit)
        {
            return (value >> lowBit) & Mask(lowBit, highBit);
        }

        /// <summary>
        /// Returns value with the field [highBit:lowBit] replaced by fieldValue, masked to the field width.
        /// </summary>
        public int setBitValues(int value, int fieldValue, int lowBit, int highBit)
        {
            int mask = Mask(lowBit, highBit);
            return (value & ~(mask << lowBit)) | ((fieldValue & mask) << lowBit);
        }

        private static int Mask(int lowBit, int highBit)
        {
            int width = highBit - lowBit + 1;
            return width >= 32 ? -1 : (1 << width) - 1;
        }
    }
}

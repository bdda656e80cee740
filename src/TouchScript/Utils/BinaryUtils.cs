using System.Collections.Generic;
using System.Text;

namespace TouchScript.Utils
{
    /// <summary>
    /// Contains helper methods for working with binary pointer mask. Used by <see cref="Tags"/>.
    /// </summary>
    public static class BinaryUtils
    {
        /// <summary>
        /// Converts pointer mask to binary form.
        /// </summary>
        /// <param name="value"><see cref="Pointer"/> mask.</param>
        /// <param name="builder">Target <see cref="StringBuilder"/>.</param>
        /// <param name="digits">Number of binary digits to go up to.</param>
        public static void ToBinaryString(uint value, StringBuilder builder, int digits = 32)
        {
            // Writes the most significant bit first, so value 5 with 4 digits gives "0101". digits
            // should be between 1 and 32, because the int shift count wraps at 32.
            for (var i = digits - 1; i >= 0; i--) builder.Append((value & (1 << i)) == 0 ? 0 : 1);
        }

        /// <summary>
        /// Converts pointer mask to binary form.
        /// </summary>
        /// <param name="value"><see cref="Pointer"/> mask.</param>
        /// <param name="digits">Number of binary digits to go up to.</param>
        public static string ToBinaryString(uint value, int digits = 32)
        {
            var s = new StringBuilder(digits);
            ToBinaryString(value, s, digits);
            return s.ToString();
        }

        /// <summary>
        /// Creates a mask out of a collection of bool values.
        /// </summary>
        /// <param name="collection">Collection of values.</param>
        public static uint ToBinaryMask(IEnumerable<bool> collection)
        {
            // The first element sets bit 0. For example, {true, false, true} gives 5.
            uint mask = 0;
            var i = 0;
            foreach (var value in collection)
            {
                if (value) mask |= (uint)(1 << i);
                // Elements after the 32nd are ignored because a uint has only 32 bits. An empty
                // collection gives 0.
                if (++i >= 32) break;
            }
            return mask;
        }
    }
}

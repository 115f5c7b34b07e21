/*
 * The bound list of register rows (the register grid, and the list of all registers).
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Telritix.Register
{
    public class RegisterBindingList : BindingList<RegisterRow>
    {
        /// <summary>The bare register names, in row order.</summary>
        public List<string> GetRegNames()
        {
            return this.Select(r => r.RegName).ToList();
        }
    }
}

/*
 * Holds default values keyed by name in one public dictionary.
 */
using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Services
{
    public class TableDefaultValue
    {
        public Dictionary<string, object> DefaultValues = new Dictionary<string, object>();
    }
}

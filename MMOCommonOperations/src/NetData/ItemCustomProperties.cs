using System.Collections.Generic;

namespace MMO.Common.NetData
{
    /// <summary>
    /// An item's properties by name.
    /// </summary>
    public class ItemCustomProperties : Dictionary<string, object>
    {
        public void SetInt(string name, int value)
        {
            this[name] = value;
        }
    }
}

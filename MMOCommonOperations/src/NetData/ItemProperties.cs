namespace MMO.Common.NetData
{
    /// <summary>
    /// All of an item's properties.
    /// </summary>
    public class ItemProperties : OperationData
    {
        public int m_itemId;
        public byte m_itemType;
        public int m_revisionId;
        public ItemCustomProperties m_properties;
    }
}

namespace MMO.Common.NetData
{
    /// <summary>
    /// Only the properties that changed.
    /// </summary>
    public class ItemPropertiesChanged : OperationData
    {
        public int m_itemId;
        public byte m_itemType;
        public int m_revisionId;
        public ItemCustomProperties m_newValues;
    }
}

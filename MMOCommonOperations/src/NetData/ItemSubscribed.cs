/*
 * Event data with ten fields at keys 0 to 9. The ItemReplicationSnapshot at key 9 is not an
 * OperationData, so it travels as a single value.
 */
namespace MMO.Common.NetData
{
    public class ItemSubscribed : OperationData
    {
        public int m_interestAreaId;
        public int m_itemId;
        public byte m_itemType;
        public float m_positionX;
        public float m_positionY;
        public float m_positionZ;
        public float m_rotation;
        public int m_propertiesRevision;
        public int m_avatarsItemId;
        public ItemReplicationSnapshot m_replication;
    }
}

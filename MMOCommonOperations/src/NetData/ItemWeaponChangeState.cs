/*
 * Event data: item id, item type, slot and state, at keys 0 to 3.
 */
namespace MMO.Common.NetData
{
    public class ItemWeaponChangeState : OperationData
    {
        public int m_itemId;
        public byte m_itemType;
        public byte m_slot;
        public byte m_state;
    }
}

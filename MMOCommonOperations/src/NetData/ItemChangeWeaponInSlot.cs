namespace MMO.Common.NetData
{
    /// <summary>
    /// A negative weapon id empties the slot.
    /// </summary>
    public class ItemChangeWeaponInSlot : OperationData
    {
        public int m_itemId;
        public byte m_itemType;
        public byte m_slot;
        public int m_weaponId;
        public int m_bulletsArmed;
        public int m_bulletsStorage;
    }
}

namespace MMO.Common.NetData
{
    /// <summary>
    /// One inventory item as the server sends it; a negative vehicle, weapon or custom item id
    /// means none.
    /// </summary>
    public struct SItemInfo
    {
        public int m_vehicleId;
        public short m_upgradeArmor;
        public short m_upgradeEngine;
        public short m_upgradeTower;
        public short m_upgradeTrack;
        public short m_upgradeGun;
        public int m_weaponId;
        public int m_customItemId;
        public int m_count;
    }
}

namespace MMO.Common.NetData
{
    /// <summary>
    /// What a subscribed item carries beside its position: a bonus its weapon, a bullet its
    /// record, caster, slot and target.
    /// </summary>
    public class ItemReplicationSnapshot
    {
        public byte m_state;
        public int m_weaponId;
        public int m_id;
        public int m_casterId;
        public int m_slotId;
        public int m_targetId;
    }

    #region defines
    public enum EItemReplicationState
    {
        NORMAL,
    }
    #endregion
}

/*
 * Replicated weapon item that belongs to no team, since Team is always -1. It exposes the static
 * weapon record selected at construction by the snapshot's weapon id.
 */
using MMO.Common;
using MMO.Common.NetData;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
    public class Weapon : ForeignItem
    {
        private StaticData.weapon m_record;

        public override int Team
        {
            get
            {
                return -1;
            }
        }

        public StaticData.weapon DbRecord { get { return m_record; } }

        public Weapon(int id, EItemType type, NetGame game,
                        int avatarItemId, ItemReplicationSnapshot replication) 
            : base(id, type, game, avatarItemId, replication)
        {
            m_record = StaticData.StaticDb.Instance.weapon[replication.m_weaponId];
        }
    }
}

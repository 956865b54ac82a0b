/*
 * Client view of a replicated bullet. The constructor reads the static bullet record, caster,
 * weapon, slot and optional target from the replication snapshot. Team and Caster are looked up
 * again among the game's avatar items on each access, so they follow whether the caster is
 * currently known.
 */
using MMO.Common;
using MMO.Common.NetData;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
    public class Bullet : ForeignItem
    {
        private StaticData.bullet m_record;
        private int m_casterId;


        /// <summary>
        /// Returns -1 when the caster avatar cannot be found in the game.
        /// </summary>
        public override int Team
        {
            get
            {
                Item caster;
                if(Game.TryGetItem(EItemType.AVATAR, m_casterId, out caster))
                {
                    return caster.Team;
                }
                return -1;
            }
        }

        public Item Caster
        {
            get
            {
                Item caster;
                if (Game.TryGetItem(EItemType.AVATAR, m_casterId, out caster))
                {
                    return caster;
                }
                return null;
            }
        }

        public StaticData.bullet DbRecord { get { return m_record; } }
        public int WeaponDbId { get; private set; }

        public int SlotId { get; private set; }

        public int TargetItemId { get; private set; }
        public Item Target { get; private set; }



        /// <summary>
        /// The type argument is ignored; the base always receives EItemType.BULLET.
        /// </summary>
        public Bullet(int id, EItemType type, NetGame game,
                        int avatarItemId, ItemReplicationSnapshot replication)
            : base(id, EItemType.BULLET, game, avatarItemId, replication)
        {
            TargetItemId = -1;

            // The static bullet record is keyed by replication.m_id taken from the snapshot.
            m_record = StaticData.StaticDb.Instance.bullet[replication.m_id];
            m_casterId = replication.m_casterId;
            WeaponDbId = replication.m_weaponId;
            SlotId = replication.m_slotId;
            // A negative target id means no target. If the target avatar is not yet known at
            // construction, Target stays null while TargetItemId still keeps the id, and it is not
            // looked up again.
            if (replication.m_targetId >= 0)
            {
                TargetItemId = replication.m_targetId;
                Item target;
                if(Game.TryGetItem(EItemType.AVATAR, TargetItemId, out target))
                {
                    Target = target;
                }
            }
        }
    }
}

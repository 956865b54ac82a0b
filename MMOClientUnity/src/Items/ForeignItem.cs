/*
 * Avatar item owned by another item id, keeping its replication snapshot. It counts as mine only
 * when the game's current avatar id equals the owner id given at construction.
 */
using MMO.Common;
using MMO.Common.NetData;
using UnityEngine;

namespace MMO.Client.Unity.Items
{
    public class ForeignItem : AvatarItem
    {
        public ItemReplicationSnapshot Replication { get; private set; }
        private bool m_bIsMine;

        public ForeignItem(int id, EItemType type, NetGame game, int avatarItemId, ItemReplicationSnapshot replication)
            : base(id, type, game)
        {
            Replication = replication;
            // Without a local avatar at construction, m_bIsMine stays false and is never
            // re-evaluated.
            if (game.Avatar != null)
            {
                m_bIsMine = game.Avatar.Id == avatarItemId;
            }
        }

        public override bool IsMine { get { return m_bIsMine; } }
    }
}

/*
 * Local-server world entry that builds the starting scene by pushing events to the client before
 * returning. The response puts item 0 at the origin of world "local", with wide bounds and 20-unit
 * tiles. Events go out in this order: the avatar item 0 is subscribed, its starting properties are
 * sent, one bonus item is created per BonusGenerator found in the Unity scene, and weapon slot 0
 * is set through a property change. Bonus items are also registered on the peer with AddSvItem.
 */
using MMO.Common;
using MMO.Common.NetData;
using MMO.Common.Operations;
using UnityEngine;

namespace MMO.Client.Unity.LocalGame.SV
{
    public class EnterToWorld : global::MMO.Common.Operations.EnterToWorld
    {
        internal static int s_itemId;

        internal PeerLocalServer SvPeer { get; set; }
        public EnterToWorld(PeerLocalServer peer)
        {
            SvPeer = peer;
        }

        public override IOperationHandler CreateHandler()
        {
            return new Handler(SvPeer);
        }

        public class Handler : SvBaseOperationHandler<Request, Response, PeerLocalServer>
        {
            internal Handler(PeerLocalServer peer)
                : base(peer)
            {
            }

            public override EOpRet OnStart()
            {
                Response.m_itemId = 0;
                Response.m_fPositionX = 0;
                Response.m_fPositionY = 0;
                Response.m_fPositionZ = 0;

                Response.m_strWorldName = "local";

                // The corners swap sign on each axis at ±100000, giving a box 200000 units wide on
                // every axis.
                Response.m_fBottomRightX = -100000;
                Response.m_fBottomRightY = 100000;
                Response.m_fBottomRightZ = -100000;

                Response.m_fTopLeftX = 100000;
                Response.m_fTopLeftY = -100000;
                Response.m_fTopLeftZ = 100000;

                Response.m_fTileDimensionsX = 20;
                Response.m_fTileDimensionsY = 20;
                Response.m_fTileDimensionsZ = 20;

                ItemSubscribed info = new ItemSubscribed();
                info.m_interestAreaId = 0;
                info.m_itemId = 0;
                info.m_itemType = (byte)EItemType.AVATAR;
                info.m_positionX = 0;
                info.m_positionY = 0;
                info.m_positionZ = 0;
                info.m_rotation = 0;
                info.m_propertiesRevision = -1;
                info.m_avatarsItemId = 1;
                // The avatar's replication snapshot only sets the NORMAL state; its other fields
                // keep their defaults.
                info.m_replication = new ItemReplicationSnapshot();
                info.m_replication.m_state = (byte)EItemReplicationState.NORMAL;

                Peer.SendEvent2Client(info);

                ItemProperties props = new ItemProperties();
                props.m_itemId = 0;
                props.m_itemType = (byte)EItemType.AVATAR;
                props.m_revisionId = 0;
                props.m_properties = new ItemCustomProperties();
                // Starting stats are sent as int properties, most paired with a ".max" value, e.g.
                // hp 400 of 400 and move_speed 10 of 100.
                props.m_properties.SetInt("vehicleId", 0);
                props.m_properties.SetInt("parId", -1);
                props.m_properties.SetInt("hatId", -1);

                props.m_properties.SetInt("hp", 400);
                props.m_properties.SetInt("hp.max", 400);
                props.m_properties.SetInt("move_speed", 10);
                props.m_properties.SetInt("move_speed.max", 100);

                props.m_properties.SetInt("damage_mult", 1000);
                props.m_properties.SetInt("damage_mult.max", 1000);

                props.m_properties.SetInt("damage", 1000);
                props.m_properties.SetInt("damage.max", 1000);

                props.m_properties.SetInt("attack_cd", 10000);
                props.m_properties.SetInt("attack_cd.max", 10000);

                props.m_properties.SetInt("arm_h", 0);
                props.m_properties.SetInt("arm_h.max", 0);

                props.m_properties.SetInt("arm_b", 0);
                props.m_properties.SetInt("arm_b.max", 0);

                Peer.SendEvent2Client(props);

                // This scans the live Unity scene, so the bonuses depend on which BonusGenerator
                // objects exist when the handler runs. A generator whose bonusId is still negative
                // after GenRandomBonus gets no item.
                foreach(var item in GameObject.FindObjectsOfType<MMO.Server.World.Objects.BonusGenerator>())
                {
                    item.GenRandomBonus();
                    if(item.bonusId >= 0)
                    {
                        var rec = StaticData.Bonuses.BonusDb.m_bonuses[item.bonusId];
                        ItemSubscribed info2 = new ItemSubscribed();
                        info2.m_interestAreaId = 0;
                        info2.m_itemId = Peer.NextItemId;
                        info2.m_itemType = (byte)EItemType.BONUS;
                        info2.m_positionX = item.Pos.x;
                        info2.m_positionY = item.Pos.y;
                        info2.m_positionZ = item.Pos.z;
                        info2.m_rotation = item.RotEuler.y;
                        info2.m_propertiesRevision = -1;
                        info2.m_avatarsItemId = Peer.NextItemId;
                        info2.m_replication = new ItemReplicationSnapshot();
                        info2.m_replication.m_state = (byte)EItemReplicationState.NORMAL;
                        // The bonus's weapon record id goes into the snapshot; TryPickUp later
                        // reads m_replication.m_weaponId from the peer's items.
                        info2.m_replication.m_weaponId = rec.m_recordWeapon.id.Value;
                        Peer.AddSvItem(info2);

                        Peer.SendEvent2Client(info2);
                    }
                }

                ItemPropertiesChanged change = new ItemPropertiesChanged();
                change.m_itemId = 0;
                change.m_itemType = (byte)EItemType.AVATAR;
                change.m_revisionId = Peer.NextItemId;
                change.m_newValues = new ItemCustomProperties();
                // Uses the same "$weapon_N" property that AvatarItem parses on the client, giving
                // slot 0 weapon record id 14.
                change.m_newValues.SetInt("$weapon_0", 14);
                Peer.SendEvent2Client(change);

                return EOpRet.SUCCESS;
            }
        }
    }
}

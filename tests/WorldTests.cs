/*
 * Tests how NetGame turns world events into items, from a game that entered the world on a
 * PeerLocalServer in the constructor. Subscribe injects an ItemSubscribed event and fetches the
 * item it created; Change injects a single property change. Server.Event feeds each event
 * directly, while outgoing requests are checked through Server.Listen after Service. The player's
 * own avatar is item 0.
 */
using MMO.Client.Unity;
using MMO.Client.Unity.Items;
using MMO.Client.Unity.LocalGame;
using MMO.Client.Unity.Operations;
using MMO.Common;
using MMO.Common.NetData;
using UnityEngine;
using Xunit;
using EType = MMO.Common.Operations.EType;
using Protocol = MMO.Common.Operations;

namespace MMO.Tests
{
    public class WorldTests
    {
        private Listener m_listener = new Listener();
        private PeerLocalServer m_peer = new PeerLocalServer();
        private NetGame m_game;

        public WorldTests()
        {
            m_game = new NetGame(m_listener, m_peer);
            EnterToWorld.SendRequest(m_game);
            m_game.Service();
        }

        private Item Subscribe(EItemType type, int id, int avatarsItemId, ItemReplicationSnapshot replication)
        {
            // The item must be found under the same type and id it was subscribed with, or the
            // helper fails the test.
            Server.Event(m_game, EEventType.ItemSubscribed, new ItemSubscribed { m_itemId = id, m_itemType = (byte)type, m_avatarsItemId = avatarsItemId, m_replication = replication });
            Item item;
            Assert.True(m_game.TryGetItem(type, id, out item));
            return item;
        }

        private void Change(int id, string name, int value)
        {
            Server.Event(m_game, EEventType.ItemPropertiesChanged, new ItemPropertiesChanged { m_itemId = id, m_newValues = new ItemCustomProperties { { name, value } } });
        }

        [Fact]
        public void AvatarWeaponsActiveWeaponAndStatsFollowItsProperties()
        {
            // Item 5 gets 5 as its avatarsItemId, and the test casts it to a ForeignItem.
            ForeignItem foreign = (ForeignItem)Subscribe(EItemType.AVATAR, 5, 5, new ItemReplicationSnapshot());
            int changes = 0;
            int active = -1;
            foreign.onChangeWeapon = () => changes++;
            foreign.onChangeActiveWeapon = id => active = id;
            m_game.Avatar.onChangeWeapon = () => changes += 100;

            // A "$weapon_N" property puts a weapon in slot N, and -1 empties it.
            Change(5, "$weapon_1", 15);
            Assert.Equal(15, foreign.Weapons[1].Id);
            Change(5, "$weapon_1", -1);
            Assert.Null(foreign.Weapons[1]);
            Change(0, "$weapon_1", 16);
            Assert.Equal(16, m_game.Avatar.Weapons[1].Id);
            // changes ends at 2: the foreign item's callback runs for both of its edits, and the
            // avatar's +100 callback adds nothing.
            Assert.Equal(2, changes);

            // "$wpn_atv" sets the active weapon and passes the new id (2) to onChangeActiveWeapon.
            Change(5, "$wpn_atv", 2);
            Assert.Equal(2, foreign.ActiveWeaponId);
            Assert.Equal(2, active);

            Assert.Equal(0, foreign.KillsStats);
            // A full ItemProperties event sets kills to 3 and slot 2 to weapon 14. Deaths are not
            // in the event and stay 0.
            Server.Event(m_game, EEventType.ItemProperties, new ItemProperties { m_itemId = 5, m_properties = new ItemCustomProperties { { "kills", 3 }, { "$weapon_2", 14 } } });
            Assert.Equal(3, foreign.KillsStats);
            Assert.Equal(0, foreign.DeathStats);
            Assert.Equal(14, foreign.Weapons[2].Id);
        }

        [Fact]
        public void WeaponInSlotAndItsStateFollowTheEvents()
        {
            // Filling slot 3 carries the bullets, and a separate event sets its state to 1. A
            // later weapon id of -1 empties the slot.
            Server.Event(m_game, EEventType.ItemChangeWeaponInSlot, new ItemChangeWeaponInSlot { m_itemId = 0, m_slot = 3, m_weaponId = 16, m_bulletsArmed = 5, m_bulletsStorage = 10 });
            Server.Event(m_game, EEventType.ItemWeaponChangeState, new ItemWeaponChangeState { m_itemId = 0, m_slot = 3, m_state = 1 });
            Assert.Equal(16, m_game.Avatar.Weapons[3].Id);
            Assert.Equal(5, m_game.Avatar.Weapons[3].BulletsArmed);
            Assert.Equal(10, m_game.Avatar.Weapons[3].BulletsStorage);
            Assert.Equal((Protocol.EWeaponState)1, m_game.Avatar.Weapons[3].State);

            Server.Event(m_game, EEventType.ItemChangeWeaponInSlot, new ItemChangeWeaponInSlot { m_itemId = 0, m_slot = 3, m_weaponId = -1 });
            Assert.Null(m_game.Avatar.Weapons[3]);
        }

        [Fact]
        public void BulletsWeaponsAndForeignItemsKnowWhereTheyBelong()
        {
            // Item 7 has avatarsItemId 0 and is mine, while item 11 points to itself and is not.
            // The team of 2 set on item 7 becomes the team of the bullet it casts.
            Item mine = Subscribe(EItemType.AVATAR, 7, 0, new ItemReplicationSnapshot());
            Server.Event(m_game, EEventType.ItemProperties, new ItemProperties { m_itemId = 7, m_properties = new ItemCustomProperties { { "team", 2 } } });
            Bullet bullet = (Bullet)Subscribe(EItemType.BULLET, 8, 7, new ItemReplicationSnapshot { m_id = 1, m_casterId = 7, m_weaponId = 15, m_slotId = 1, m_targetId = 0 });
            Weapon weapon = (Weapon)Subscribe(EItemType.BONUS, 9, 10, new ItemReplicationSnapshot { m_weaponId = 16 });

            Assert.True(mine.IsMine);
            Assert.False(Subscribe(EItemType.AVATAR, 11, 11, new ItemReplicationSnapshot()).IsMine);
            Assert.Same(mine, bullet.Caster);
            Assert.Equal(2, bullet.Team);
            // Target id 0 resolves to the player's own avatar.
            Assert.Same(m_game.Avatar, bullet.Target);
            Assert.Equal(1, bullet.DbRecord.id.Value);
            Assert.Equal(15, bullet.WeaponDbId);
            Assert.Equal(1, bullet.SlotId);
            Assert.Equal(16, weapon.DbRecord.id.Value);
            // A bonus weapon takes its record from m_weaponId 16 and has team -1.
            Assert.Equal(-1, weapon.Team);
        }

        [Fact]
        public void MyItemsRequestsCarryTheirValues()
        {
            // Each Listen captures the request of that type sent to the peer. The requests are
            // only checked after m_game.Service has run.
            var look = Server.Listen<Protocol.Cl2Sv_LookToPoint.Request>(m_peer, EType.Cl2Sv_LookToPoint);
            var move = Server.Listen<Protocol.Cl2Sv_Move.Request>(m_peer, EType.Cl2Sv_Move);
            var jump = Server.Listen<Protocol.Cl2Sv_Jump.Request>(m_peer, EType.Cl2Sv_Jump);
            var attack = Server.Listen<Protocol.Cl2Sv_Attack.Request>(m_peer, EType.Cl2Sv_Attack);
            var explosion = Server.Listen<Protocol.Cl2Sv_CreateExplosion.Request>(m_peer, EType.Cl2Sv_CreateExplosion);
            MyItem avatar = m_game.Avatar;

            Assert.True(avatar.RequestLookToPoint(new Vector3(1, 2, 3)));
            Assert.True(avatar.RequestMove(0.5f, 0.25f, new Vector3(4, 5, 6)));
            Assert.True(avatar.RequestJump());
            Assert.True(avatar.TryAttack(0, new Vector3(7, 8, 9), new Vector3(0, 0, 1)));
            Assert.True(avatar.TryCreateExplosion(new Vector3(1, 1, 1), 1, 5, 15));
            m_game.Service();

            Assert.Equal(new float[] { 0, 1, 2, 3 }, new float[] { look.Received.m_itemId, look.Received.m_fTargetX, look.Received.m_fTargetY, look.Received.m_fTargetZ });
            Assert.Equal(new float[] { 0.5f, 0.25f, 4, 5, 6 }, new float[] { move.Received.m_fMovePower, move.Received.m_fRotatePower, move.Received.m_fPositionX, move.Received.m_fPositionY, move.Received.m_fPositionZ });
            Assert.NotNull(jump.Received);
            Protocol.Cl2Sv_Attack.Request shot = attack.Received;
            // The attack is sent from slot 0 with the given spawn point and direction. The target
            // is -1 and the charge 0, and the request is flagged as mine.
            Assert.Equal(new float[] { 0, 0, 7, 8, 9, 0, 0, 1, -1, 0 }, new float[] { shot.m_itemId, shot.m_slotId, shot.m_fSpawnX, shot.m_fSpawnY, shot.m_fSpawnZ, shot.m_fDirX, shot.m_fDirY, shot.m_fDirZ, shot.m_targetItemId, shot.m_charge });
            Assert.True(shot.m_bIsMine);
            Protocol.Cl2Sv_CreateExplosion.Request blast = explosion.Received;
            // The explosion is sent by item 0 at (1, 1, 1), with bullet 1, target 5 and weapon 15
            // as passed to TryCreateExplosion.
            Assert.Equal(new float[] { 0, 1, 1, 1, 1, 5, 15 }, new float[] { blast.m_itemId, blast.m_fPositionX, blast.m_fPositionY, blast.m_fPositionZ, blast.m_bulletId, blast.m_targetItemId, blast.m_weaponId });
        }
    }
}

/*
 * Tests for the lobby requests of Rc. Most tests call a Cl2Rc_* SendRequest, then feed a
 * hand-built response to Server.Answer and check how the items, balances, clan or callbacks
 * changed. In every test each Answer follows the SendRequest it belongs to. Other tests use
 * Server.Sent to capture the request object handed to the peer and check its fields instead. xUnit
 * builds a new LobbyTests for each fact, so each test starts with a fresh peer and Rc.
 */
using System.Collections.Generic;
using MMO.Client.Unity.Allevik;
using MMO.Client.Unity.LocalGame;
using MMO.Client.Unity.Operations;
using MMO.Common.NetData;
using EType = MMO.Common.Operations.EType;
using Protocol = MMO.Common.Operations;
using Sql2Cs;
using Xunit;
using StaticItem = MMO.Client.Unity.StaticData.item;

namespace MMO.Tests
{
    public class LobbyTests
    {
        /// <summary>
        /// The same peer is passed to Rc and to Server.Sent, so the captured requests are the ones
        /// this Rc sends.
        /// </summary>
        private PeerLocalServer m_peer = new PeerLocalServer();
        private Rc m_rc;

        public LobbyTests()
        {
            m_rc = new Rc(new Listener(), m_peer);
        }

        /// <summary>
        /// Builds a static item row with the given id and weapon, and one upgrade value copied into
        /// all five upgrade fields. Fields left unset, such as count, vehicle_id and
        /// custom_item_id, keep the StaticItem default. The end-upgrade test relies on armor and
        /// track starting at the same value.
        /// </summary>
        private static StaticItem Item(int id, int weaponId, int upgrade)
        {
            StaticItem item = new StaticItem();
            item.id = new Variant<int>(id);
            item.weapon_id = new Variant<int>(weaponId);
            item.upgrade_armor = new Variant<int>(upgrade);
            item.upgrade_engine = new Variant<int>(upgrade);
            item.upgrade_gun = new Variant<int>(upgrade);
            item.upgrade_tower = new Variant<int>(upgrade);
            item.upgrade_track = new Variant<int>(upgrade);
            return item;
        }

        [Fact]
        public void BuyWeaponAddsANewItemOrSetsTheCountOfOwnedOnes()
        {
            m_rc.Items.Add(Item(1, 15, 0));
            m_rc.Items.Add(Item(2, 15, 0));

            // First round: item id 3 is not owned yet, so a third item is appended with weapon 16
            // and count 5. Golds and money become the server's 10 and 20.
            Cl2Rc_TryBuyWeapon.SendRequest(m_rc, 16);
            Server.Answer(m_rc, EType.EBuyWeapon, new Cl2Rc_TryBuyWeapon.Response { m_success = true, m_itemId = 3, m_weaponId = 16, m_count = 5, m_golds = 10, m_money = 20 });
            Assert.Equal(3, m_rc.Items.Count);
            Assert.Equal(16, m_rc.Items[2].weapon_id.Value);
            Assert.Equal(5, m_rc.Items[2].count.Value);
            Assert.Equal(10, m_rc.Golds);
            Assert.Equal(20, m_rc.Money);

            // Second round: m_itemId is -1, so no item is added. Both items holding weapon 15 take
            // the count 7, while the weapon 16 item keeps 5.
            Cl2Rc_TryBuyWeapon.SendRequest(m_rc, 15);
            Server.Answer(m_rc, EType.EBuyWeapon, new Cl2Rc_TryBuyWeapon.Response { m_success = true, m_itemId = -1, m_weaponId = 15, m_count = 7, m_golds = 8, m_money = 9 });
            Assert.Equal(3, m_rc.Items.Count);
            Assert.Equal(7, m_rc.Items[0].count.Value);
            Assert.Equal(7, m_rc.Items[1].count.Value);
            Assert.Equal(5, m_rc.Items[2].count.Value);

            // Third round: the answer fails, so no item 4 appears, and golds stay at 8 from the
            // previous answer rather than taking the failure's 0.
            Cl2Rc_TryBuyWeapon.SendRequest(m_rc, 16);
            Server.Answer(m_rc, EType.EBuyWeapon, new Cl2Rc_TryBuyWeapon.Response { m_success = false, m_itemId = 4, m_weaponId = 16, m_golds = 0, m_money = 0 });
            Assert.Equal(3, m_rc.Items.Count);
            Assert.Equal(8, m_rc.Golds);
        }

        [Fact]
        public void BuyCustomItemAddsItWithTheServersBalances()
        {
            Cl2Rc_TryBuyCustomItem.SendRequest(m_rc, 30);
            // On a fresh Rc the bought item is the first entry. Its id and custom item id come
            // from the response, and its gun upgrade is expected to be 0.
            Server.Answer(m_rc, EType.EBuyCustomItem, new Cl2Rc_TryBuyCustomItem.Response { m_success = true, m_itemId = 9, m_customItemId = 30, m_golds = 1, m_money = 2 });

            Assert.Equal(9, m_rc.Items[0].id.Value);
            Assert.Equal(30, m_rc.Items[0].custom_item_id.Value);
            Assert.Equal(0, m_rc.Items[0].upgrade_gun.Value);
            Assert.Equal(1, m_rc.Golds);
            Assert.Equal(2, m_rc.Money);
        }

        [Fact]
        public void BuyBundleSendsTheOrdersHashAndReplacesTheItemsOfAKnownBundle()
        {
            // The token is part of the hash check below: the request must carry Hash("session" +
            // "order-1"), not the raw order or token.
            m_rc.Token = "session";
            Dictionary<int, SItemInfo> items = new Dictionary<int, SItemInfo>();
            items.Add(5, new SItemInfo { m_vehicleId = -1, m_weaponId = 16, m_customItemId = -1, m_count = 2, m_upgradeGun = 3 });
            Cl2Rc_TryBuyBundle.Response answer = new Cl2Rc_TryBuyBundle.Response { m_bSuccess = true, m_bundleID = 1, m_items = items, m_iGolds = 4, m_iMoney = 6 };

            // Server.Sent captures the request for EBuyBundle that SendRequest hands to the peer,
            // through the callback it is given.
            Cl2Rc_TryBuyBundle.Request sent = Server.Sent<Cl2Rc_TryBuyBundle.Request>(m_peer, m_rc, EType.EBuyBundle, cb => Cl2Rc_TryBuyBundle.SendRequest(m_rc, 1, "order-1", "signature", cb));
            Assert.Equal(MMO.Common.Utils.String.Hash("sessionorder-1"), sent.m_strToken);
            Assert.Equal("signature", sent.m_strTransaction);

            // Item 1 is owned before the answer. Afterwards the list holds only the bundle's item
            // 5, so the old item is expected to be replaced.
            m_rc.Items.Add(Item(1, 15, 0));
            Cl2Rc_TryBuyBundle.SendRequest(m_rc, 1, "order-1", "signature");
            Server.Answer(m_rc, EType.EBuyBundle, answer);
            Assert.Single(m_rc.Items);
            Assert.Equal(5, m_rc.Items[0].id.Value);
            // A vehicle id of -1 in SItemInfo is expected to become a null vehicle_id. The weapon,
            // gun upgrade and count are copied as sent.
            Assert.True(m_rc.Items[0].vehicle_id.IsNull);
            Assert.Equal(16, m_rc.Items[0].weapon_id.Value);
            Assert.Equal(3, m_rc.Items[0].upgrade_gun.Value);
            Assert.Equal(2, m_rc.Items[0].count.Value);
            Assert.Equal(4, m_rc.Golds);

            // The same answer, now for bundle 99, leaves the list empty: item 5 is removed and the
            // answer's items are not added back.
            answer.m_bundleID = 99;
            Cl2Rc_TryBuyBundle.SendRequest(m_rc, 99, "order-2", "signature");
            Server.Answer(m_rc, EType.EBuyBundle, answer);
            Assert.Empty(m_rc.Items);
        }

        [Fact]
        public void EndUpgradeFinishesTheActiveUpgradeOnlyOnReturnCodeZero()
        {
            // Both items start with every upgrade negative (-3 and -2), and only item 2 is the
            // active upgrade.
            m_rc.Items.Add(Item(1, -1, -3));
            m_rc.Items.Add(Item(2, -1, -2));
            m_rc.ActiveUpgrade = new Rc.UpgradeInfo { ItemId = 2 };

            Cl2Rc_TryEndUpgrade.SendRequest(m_rc, (Protocol.EUpgradeType)1, 2, true);
            // A non-zero return code still applies the server's money (40), but item 2's armor
            // stays at -2 and the active upgrade is kept.
            Server.Answer(m_rc, EType.EEndVehicleUpgrade, new Cl2Rc_TryEndUpgrade.Response { m_money = 40, m_retCode = 1 });
            Assert.Equal(40, m_rc.Money);
            Assert.Equal(-2, m_rc.Items[1].upgrade_armor.Value);
            Assert.NotNull(m_rc.ActiveUpgrade);

            Cl2Rc_TryEndUpgrade.SendRequest(m_rc, (Protocol.EUpgradeType)1, 2, true);
            // With return code 0, item 2's armor and track go from -2 to 2 and the active upgrade
            // is cleared. Item 1 is not the active upgrade and keeps -3.
            Server.Answer(m_rc, EType.EEndVehicleUpgrade, new Cl2Rc_TryEndUpgrade.Response { m_money = 30, m_retCode = 0 });
            Assert.Equal(30, m_rc.Money);
            Assert.Equal(-3, m_rc.Items[0].upgrade_armor.Value);
            Assert.Equal(2, m_rc.Items[1].upgrade_armor.Value);
            Assert.Equal(2, m_rc.Items[1].upgrade_track.Value);
            Assert.Null(m_rc.ActiveUpgrade);
        }

        [Fact]
        public void KickingOneselfLeavesTheClan()
        {
            m_rc.AccountId = 7;
            m_rc.ClanId = 3;
            m_rc.ClanInfo = "clan";

            // Kicking another player (8) from clan 3 leaves this account's clan untouched. Kicking
            // its own account id (7) resets ClanId to -1 and ClanInfo to null.
            Cl2Rc_KickFromClan.SendRequest(m_rc, 8, 3);
            Server.Answer(m_rc, EType.EKickFromClan, new Cl2Rc_KickFromClan.Response());
            Assert.Equal(3, m_rc.ClanId);

            Cl2Rc_KickFromClan.SendRequest(m_rc, 7, 3);
            Server.Answer(m_rc, EType.EKickFromClan, new Cl2Rc_KickFromClan.Response());
            Assert.Equal(-1, m_rc.ClanId);
            Assert.Null(m_rc.ClanInfo);
        }

        [Fact]
        public void SaveLoadAccountHandsOnACopyOfTheOtherAccounts()
        {
            Dictionary<string, string> received = null;
            m_rc.OnReciveOtherAcc = accounts => received = accounts;
            Dictionary<string, string> others = new Dictionary<string, string> { { "id", "name" } };

            // With m_error 1 the OnReciveOtherAcc callback is not called. With m_error 0 it
            // receives a dictionary equal to the server's but not the same instance.
            Cl2Rc_TrySaveLoadAcc.SendRequest(m_rc, (Protocol.EAccSynchType)0, "social");
            Server.Answer(m_rc, EType.SaveLoadAcc, new Cl2Rc_TrySaveLoadAcc.Response { m_error = 1, m_otherAccounts = others });
            Assert.Null(received);

            Cl2Rc_TrySaveLoadAcc.SendRequest(m_rc, (Protocol.EAccSynchType)0, "social");
            Server.Answer(m_rc, EType.SaveLoadAcc, new Cl2Rc_TrySaveLoadAcc.Response { m_error = 0, m_otherAccounts = others });
            Assert.Equal(others, received);
            Assert.NotSame(others, received);
        }

        [Fact]
        public void SimpleRequestsCarryTheirValues()
        {
            // The enum request (EGroupAction)2 is compared as the number 2, so m_action holds the
            // raw value.
            Assert.Equal(4, Server.Sent<Cl2Rc_TryAddFriend.Request>(m_peer, m_rc, EType.EAddFriend, cb => Cl2Rc_TryAddFriend.SendRequest(m_rc, 4, cb)).m_id);
            Assert.Equal(5, Server.Sent<Cl2Rc_TryAddToGroup.Request>(m_peer, m_rc, EType.EAddToGroup, cb => Cl2Rc_TryAddToGroup.SendRequest(m_rc, 5, cb)).m_id);
            Assert.Equal(2, Server.Sent<Cl2Rc_GroupAction.Request>(m_peer, m_rc, EType.EGroupAction, cb => Cl2Rc_GroupAction.SendRequest(m_rc, (Protocol.EGroupAction)2, cb)).m_action);
            Assert.Equal(6, Server.Sent<Cl2Rc_InviteToClan.Request>(m_peer, m_rc, EType.EInviteToClanRequest, cb => Cl2Rc_InviteToClan.SendRequest(m_rc, 6, cb)).m_playerId);
            Assert.Equal("name", Server.Sent<Cl2Rc_TryChangeName.Request>(m_peer, m_rc, EType.EChangeName, cb => Cl2Rc_TryChangeName.SendRequest(m_rc, "name", cb)).m_name);

            Cl2Rc_JoinToCustomGame.Request join = Server.Sent<Cl2Rc_JoinToCustomGame.Request>(m_peer, m_rc, EType.EJoinCustomGame, cb => Cl2Rc_JoinToCustomGame.SendRequest(m_rc, "game", "secret", cb));
            Assert.Equal("game", join.m_guid);
            Assert.Equal("secret", join.m_password);

            Cl2Rc_ServerQuestionResult.Request question = Server.Sent<Cl2Rc_ServerQuestionResult.Request>(m_peer, m_rc, EType.EServerQuestionResult, cb => Cl2Rc_ServerQuestionResult.SendRequest(m_rc, "question", true, cb));
            Assert.Equal("question", question.m_guid);
            Assert.True(question.m_result);

            Cl2Rc_TryCreateClan.Request clan = Server.Sent<Cl2Rc_TryCreateClan.Request>(m_peer, m_rc, EType.ECreateClan, cb => Cl2Rc_TryCreateClan.SendRequest(m_rc, "Clan", "CL", cb));
            Assert.Equal("Clan", clan.m_name);
            Assert.Equal("CL", clan.m_shortName);
        }
    }
}

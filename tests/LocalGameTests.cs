/*
 * Runs Rc and NetGame against PeerLocalServer, with PlayerPrefs stored values cleared before each
 * test so balances start from the server defaults. Requests are queued by SendRequest, and their
 * results only show up after Service(). Listener records what the client heard as strings, and the
 * items it was given. The buy-golds tests use new PeerLocalServer instances to read back what was
 * saved.
 */
using System.Collections.Generic;
using System.Linq;
using MMO.Client.Unity;
using MMO.Client.Unity.Allevik;
using MMO.Client.Unity.LocalGame;
using MMO.Client.Unity.Operations;
using MMO.Client.Unity.StaticData.Bonuses;
using MMO.Server.World.Objects;
using UnityEngine;
using Xunit;
using Weapon = MMO.Client.Unity.Items.Weapon;

namespace MMO.Tests
{
    public class LocalGameTests
    {
        private Listener m_listener = new Listener();

        public LocalGameTests()
        {
            // Clearing PlayerPrefs is what gives the login 500 money and 0 golds, and lets the
            // buy-golds checks see only their own writes.
            PlayerPrefs.DeleteAll();
        }

        [Fact]
        public void LoginFillsTheAccountFromTheLocalServer()
        {
            PeerLocalServer peer = new PeerLocalServer();
            Rc rc = new Rc(m_listener, peer);
            rc.Connect();
            Login.SendRequest(rc);
            rc.Service();

            // Listener logs the connect and then the login with its result code and the peer's
            // token.
            Assert.Equal(new[] { "connect", "login 0 " + peer.Token }, m_listener.Heard);
            Assert.Equal(peer.Token, rc.Token);
            Assert.Equal("LP", rc.UserName);
            Assert.Equal(0, rc.Golds);
            Assert.Equal(500, rc.Money);
            Assert.Equal(0, rc.Xp);
            Assert.Empty(rc.Friends);
            Assert.Equal(-1, rc.ClanId);
            Assert.Equal(0, rc.Items.Single().vehicle_id.Value);
        }

        [Fact]
        public void BuyGoldsMovesMoneyToGoldsAndSavesThem()
        {
            Rc rc = new Rc(m_listener, new PeerLocalServer());
            // Buying the 2500 pack moves money from 500 to 250 and golds from 0 to 750.
            Cl2Sv_BuyGolds.Handler handler = Cl2Sv_BuyGolds.SendRequest(rc, 2500, null);
            rc.Service();

            Assert.True(handler.Response.m_bSuccess);
            Assert.Equal(750, rc.Golds);
            Assert.Equal(250, rc.Money);
            // A second PeerLocalServer reads 750 gold, and PlayerPrefs holds 250 money, so the
            // purchase persists beyond this instance.
            Assert.Equal(750, new PeerLocalServer().m_gold);
            Assert.Equal(250, PlayerPrefs.GetInt("money", 0));
        }

        [Fact]
        public void BuyGoldsRefusesTooLittleMoneyAnUnknownPackAndAForeignToken()
        {
            PlayerPrefs.SetInt("money", 600);
            Rc rc = new Rc(m_listener, new PeerLocalServer());
            List<Cl2Sv_BuyGolds.Handler> sent = new List<Cl2Sv_BuyGolds.Handler>();
            // Three requests are queued and handled by one Service call, one for each refusal
            // named by the test. The last carries a token hashed from another session.
            sent.Add(Cl2Sv_BuyGolds.SendRequest(rc, 7500, null));
            sent.Add(Cl2Sv_BuyGolds.SendRequest(rc, 100, null));
            sent.Add(Cl2Sv_BuyGolds.SendRequest(rc, 0, MMO.Common.Utils.String.Hash("another session500")));
            rc.Service();

            Assert.All(sent, handler => Assert.False(handler.Response.m_bSuccess));
            // After the refusals the saved money is still the 600 set above, and the client's
            // golds stay at 0.
            Assert.Equal(600, new PeerLocalServer().m_money);
            Assert.Equal(0, rc.Golds);
        }

        private NetGame EnterWorld(List<BonusGenerator> generators)
        {
            // Twenty bonus generators exist before entering the world so the entry can assign
            // bonuses to them. Callers destroy them afterwards.
            for (int i = 0; i < 20; i++)
            {
                generators.Add(new GameObject("bonus").AddComponent<BonusGenerator>());
            }
            NetGame game = new NetGame(m_listener, new PeerLocalServer());
            game.Connect();
            EnterToWorld.SendRequest(game);
            game.Service();
            return game;
        }

        [Fact]
        public void EnteringTheWorldMakesTheAvatarAndTheBonusesWeapons()
        {
            List<BonusGenerator> generators = new List<BonusGenerator>();
            NetGame game = EnterWorld(generators);
            generators.ForEach(Object.Destroy);

            Assert.Equal("game connect", m_listener.Heard.Single());
            Assert.Same(game.Avatar, m_listener.Items[0]);
            Assert.Equal(0, game.Avatar.Id);
            Assert.Equal(400, game.Avatar.Property["hp"]);
            Assert.Equal(14, game.Avatar.Weapons[0].Id);
            // Generators with a non-negative bonusId are mapped to their bonus weapon ids. The
            // weapons the listener received must match these ids in the same order.
            IEnumerable<int> picked = generators.Where(g => g.bonusId >= 0).Select(g => BonusDb.m_bonuses[g.bonusId].m_recordWeapon.id.Value);
            Assert.NotEmpty(picked);
            Assert.Equal(picked, m_listener.Items.OfType<Weapon>().Select(w => w.DbRecord.id.Value));
        }

        [Fact]
        public void PickingUpABonusPutsItsWeaponInTheSlot()
        {
            List<BonusGenerator> generators = new List<BonusGenerator>();
            NetGame game = EnterWorld(generators);
            generators.ForEach(Object.Destroy);
            Weapon bonus = m_listener.Items.OfType<Weapon>().First();

            // Puts the first bonus weapon into slot 2. Slot 2 of the avatar must then hold that
            // weapon's id.
            TryPickUp.Handler handler = TryPickUp.SendRequest(game, 2, bonus.Id);
            game.Service();

            Assert.True(handler.Response.m_bSuccess);
            Assert.Equal(bonus.DbRecord.id.Value, game.Avatar.Weapons[2].Id);
        }
    }
}

// Plays the part of the engine, the scene and the game's screens: it makes the scene's objects,
// runs frames and makes the player's calls, printing the results after each step.
using System;
using System.Collections.Generic;
using Allevik;
using ExitGames.Client.Photon;
using MMO.Client.Unity;
using MMO.Client.Unity.Allevik;
using MMO.Client.Unity.Items;
using MMO.Client.Unity.LocalGame;
using MMO.Client.Unity.Operations;
using MMO.Client.Unity.World.Objects;
using MMO.Common;
using MMO.Common.NetData;
using MMO.Server.World.Objects;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Implements both listener interfaces, so one object receives both lobby and world callbacks.
    /// </summary>
    class Program : IRcListener, IGameListener
    {
        /// <summary>
        /// Holds the items the world has reported and not yet removed. Main searches this list for
        /// a weapon, and Step prints it.
        /// </summary>
        private List<Item> m_items = new List<Item>();

        static void Main()
        {
            Program program = new Program();
            // Creates three objects with a BonusGenerator, at x = 0, 10 and 20 with z = 5; for
            // example, bonus 2 sits at (20, 0, 5).
            for (int i = 0; i < 3; i++)
            {
                GameObject bonus = new GameObject("bonus " + i);
                bonus.transform.position = new Vector3(i * 10, 0, 5);
                bonus.AddComponent<BonusGenerator>();
            }

            GameObject client = new GameObject("client");
            // The object is kept inactive while the component is added, so m_listener is already
            // set when the component's Awake and OnEnable run on SetActive(true).
            client.SetActive(false);
            client.AddComponent<RcClient>().m_listener = program;
            client.SetActive(true);
            Rc rc = RcClient.Instance.Rc;

            Login.SendRequest(rc);
            program.Step("log in", rc, null);

            Cl2Sv_BuyGolds.SendRequest(rc, 2500, null, Bought);
            program.Step("buy 2500 golds", rc, null);

            Cl2Sv_BuyGolds.SendRequest(rc, 25000, null, Bought);
            program.Step("buy 25000 golds", rc, null);

            // The world link uses a PeerLocalServer, with this program as its listener. From this
            // point on, Step also services the game.
            NetGame game = new NetGame(program, new PeerLocalServer());
            game.Connect();
            EnterToWorld.SendRequest(game);
            program.Step("enter the world", rc, game);

            // Takes the first reported item that is a Weapon. If there is none, the pick-up is
            // skipped and a message is printed instead.
            Weapon bonusWeapon = program.m_items.Find(item => item is Weapon) as Weapon;
            if (bonusWeapon != null)
            {
                TryPickUp.SendRequest(game, 1, bonusWeapon.Id, PickedUp);
                program.Step("pick up weapon item " + bonusWeapon.Id + " into slot 1", rc, game);
            }
            else
            {
                Console.WriteLine("> no bonus generator picked a bonus: nothing to pick up");
            }
        }

        static void Bought(IOperationHandler handler, EOpRet ret)
        {
            // The cast holds because Bought is passed only with Cl2Sv_BuyGolds requests. The value
            // printed is the response's m_bSuccess, and ret is not read.
            Console.WriteLine("  bought: " + ((Cl2Sv_BuyGolds.Handler)handler).Response.m_bSuccess);
        }

        static void PickedUp(IOperationHandler handler, EOpRet ret)
        {
            // PickedUp is passed only with the TryPickUp request, so the handler casts to
            // TryPickUp.Handler.
            Console.WriteLine("  picked up: " + ((TryPickUp.Handler)handler).Response.m_bSuccess);
        }

        /// <summary>
        /// Runs a frame, as the engine would, and services the world's link as a game screen would.
        /// </summary>
        void Step(string name, Rc rc, NetGame game)
        {
            Console.WriteLine("> " + name);
            // Each step runs one frame of 0.02 seconds. The world link is serviced only once a
            // game exists.
            EngineLoop.RunFrame(0.02f);
            if (game != null)
                game.Service();

            Console.WriteLine(string.Format("  account {0} \"{1}\": golds {2}, money {3}, items {4}", rc.AccountId, rc.UserName, rc.Golds, rc.Money, rc.Items.Count));
            // Before entering the world, or while there is no avatar, only the account line is
            // printed.
            if (game == null || game.Avatar == null)
                return;

            string weapons = "";
            for (int slot = 0; slot < game.Avatar.Weapons.Length; slot++)
            {
                // Null slots are skipped, so only filled slots appear in the weapons list.
                if (game.Avatar.Weapons[slot] != null)
                    weapons += " slot " + slot + ": weapon " + game.Avatar.Weapons[slot].Id + ";";
            }
            Console.WriteLine("  avatar " + game.Avatar.Id + " hp " + game.Avatar.Property["hp"] + ", weapons:" + weapons);
            foreach (Item item in m_items)
            {
                Weapon weapon = item as Weapon;
                // For a Weapon item, prints the id of its static weapon record as well as the item
                // id.
                Console.WriteLine("  item " + item.Id + ": " + item.GetType().Name + (weapon != null ? " carrying weapon " + weapon.DbRecord.id.Value : ""));
            }
        }

        /// <summary>
        /// The parameterless OnConnect and OnDisconnect report the lobby, while the overloads
        /// taking a NetGame report the world.
        /// </summary>
        public void OnConnect() { Console.WriteLine("  lobby connected"); }
        public void OnLogining(int iAccountId, string strToken) { Console.WriteLine("  logged in as account " + iAccountId); }
        public void OnDisconnect(StatusCode returnCode) { Console.WriteLine("  lobby disconnected"); }

        /// <summary>
        /// Debug logging is off and LogDebug prints nothing, while errors go to the console.
        /// </summary>
        public bool IsDebugLogEnabled { get { return false; } }
        public void LogDebug(NetGame game, string message) { }
        public void LogError(NetGame game, string message) { Console.WriteLine("  error: " + message); }
        public void OnConnect(NetGame game) { Console.WriteLine("  world connected"); }
        public void OnSpawnLocalPlayer(NetGame game, Item item, string strPrefabName, Vector3 pos) { }
        public void OnDisconnect(NetGame game, StatusCode returnCode) { Console.WriteLine("  world disconnected"); }
        /// <summary>
        /// These two callbacks keep m_items matching the items the world currently reports.
        /// </summary>
        public void OnItemAdded(NetGame game, Item item) { m_items.Add(item); }
        public void OnItemRemoved(NetGame game, Item item) { m_items.Remove(item); }
        public void OnSceneObjectAdded(SceneObjectWrapper so) { }
        public void ShowKillInfo(NetGame game, string killer, string target) { }
        public void OnGameEnd(int iWinnerTeam, List<PlayerInfo> arPlayersInfo) { }
        public void OnGameRulerEvent(NetGame game, int iEvent, System.Collections.Hashtable param) { }
        public void OnGameRulesPropertyChanged(NetGame game, string name, object value) { }
        public void OnPlaterGameResult(NetGame game, PlayerGameResult data) { }
        public void OnPlayerDamageInfo(Item caster, EChunks chunk) { }
    }
}

/*
 * Local-server login that always succeeds without reading the request. It answers with account id
 * 0, the peer's token, gold and money, and empty vehicle, friend and friend-state collections. It
 * also sets a fixed user name, zero XP and account type, no chat ban, clan -1 and default sales
 * info. Vehicle 0 is then added with every upgrade at 0.
 */
using System.Collections.Generic;
using MMO.Common.Operations;
using MMO.Common.Utils;
using MMO.Common;
using MMO.Server;
using MMO.Common.NetData;

namespace MMO.Client.Unity.LocalGame.RC
{
    public class Login : global::MMO.Common.Operations.Login
    {
        internal PeerLocalServer SvPeer { get; set; }

        public Login(PeerLocalServer peer)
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
                this.Response.m_eLoginType = ELoginType.SUCCESS;
                this.Response.m_iAccontId = 0;
                this.Response.m_strConnectionToken = Peer.Token;
                this.Response.m_iGolds = Peer.m_gold;
				
				// The collections are created fresh, so the response never carries null
				// dictionaries.
				this.Response.m_vehicles = new Dictionary<int, SItemInfo>();
				this.Response.m_friends = new Dictionary<int, string> ();
				this.Response.m_friendsStates = new Dictionary<int, byte> ();
				
				this.Response.m_strUserName = "LP";
				
				this.Response.m_xp = 0;

                this.Response.m_iMoney = Peer.m_money;

				this.Response.m_iAccountType = 0;
				this.Response.m_iChatBannedMinutesTime = 0;

				this.Response.m_iSelectedVechicleId = 0;

				this.Response.m_iAccontCreateSecondsTime = 0;
				this.Response.m_vipEndSecondsTime = 100000000;

				this.Response.m_clanId = -1;

				this.Response.m_sales = new SalesInfo();

                // The vehicle is stored under key 0, matching the selected vehicle id 0 set above;
                // its weapon and custom item ids are also 0.
                SItemInfo vehicle = new SItemInfo();
                vehicle.m_vehicleId = 0;
                vehicle.m_upgradeArmor = 0;
                vehicle.m_upgradeEngine = 0;
                vehicle.m_upgradeTower = 0;
                vehicle.m_upgradeTrack = 0;
                vehicle.m_upgradeGun = 0;
                vehicle.m_weaponId = 0;
                vehicle.m_customItemId = 0;

                this.Response.m_vehicles.Add(0, vehicle);


                return EOpRet.SUCCESS;
            }
        }
    }
}

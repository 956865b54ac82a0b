/*
 * Local-server gold purchase. The operation holds the local peer and creates a handler per
 * request, whose OnStart does the work. A positive m_iGolds trades money for gold at fixed bundle
 * prices. Otherwise the request token is compared with hashes of the peer token plus fixed amounts
 * to choose a money credit. Every path returns EOpRet.SUCCESS and reports the outcome in
 * Response.m_bSuccess, with balances copied from the peer after a change.
 */
using System;
using MMO.Common.Operations;
using MMO.Common.Utils;
using MMO.Common;
using MMO.Server;
using MMO.Common.NetData;

namespace MMO.Client.Unity.LocalGame.RC
{
    public class Cl2Sv_BuyGolds : global::MMO.Common.Operations.Cl2Sv_BuyGolds
    {
        internal PeerLocalServer SvPeer { get; set; }

        public Cl2Sv_BuyGolds(PeerLocalServer peer)
        {
            SvPeer = peer;
        }

        public override IOperationHandler CreateHandler()
        {
            return new Handler(SvPeer);
        }

        public class Handler : SvBaseOperationHandler<Request, Response, PeerLocalServer>
        {
			/// <summary>
			/// Static, so a single lock is shared by every handler instance in the process.
			/// </summary>
			static object m_transactionLock = new object();

			internal Handler(PeerLocalServer peer)
                : base(peer)
            {
            }

            public override EOpRet OnStart()
            {
                try
                {
					// The requested amount selects a bundle and the peer must have enough money.
					// For example, m_iGolds = 7500 with 700 money spends 650, adds 2000 gold,
					// saves, and leaves 50 money.
					if(Request.m_iGolds > 0)
					{
						if(Request.m_iGolds == 2500 && Peer.m_money >= 250)
						{
							this.Peer.AddMoney(-250);
							this.Peer.AddGold(750);
							this.Peer.WriteToDb();
							
							this.Response.m_bSuccess = true;
							this.Response.m_iGolds = this.Peer.m_gold;
							this.Response.m_iMoney = this.Peer.m_money;
							
							return EOpRet.SUCCESS;
						}
						else if(Request.m_iGolds == 7500 && Peer.m_money >= 650)
						{
							this.Peer.AddMoney(-650);
							this.Peer.AddGold(2000);
							this.Peer.WriteToDb();
							
							this.Response.m_bSuccess = true;
							this.Response.m_iGolds = this.Peer.m_gold;
							this.Response.m_iMoney = this.Peer.m_money;

							return EOpRet.SUCCESS;
						}
						else if(Request.m_iGolds == 25000 && Peer.m_money >= 2000)
						{
							this.Peer.AddMoney(-2000);
							this.Peer.AddGold(7000);
							this.Peer.WriteToDb();
							
							this.Response.m_bSuccess = true;
							this.Response.m_iGolds = this.Peer.m_gold;
							this.Response.m_iMoney = this.Peer.m_money;

							return EOpRet.SUCCESS;
						}
						else if(Request.m_iGolds == 75000 && Peer.m_money >= 5400)
						{
							this.Peer.AddMoney(-5400);
							this.Peer.AddGold(20000);
							this.Peer.WriteToDb();
							
							this.Response.m_bSuccess = true;
							this.Response.m_iGolds = this.Peer.m_gold;
							this.Response.m_iMoney = this.Peer.m_money;

							return EOpRet.SUCCESS;
						}
						else if(Request.m_iGolds == 250000 && Peer.m_money >= 16500)
						{
							this.Peer.AddMoney(-16500);
							this.Peer.AddGold(70000);
							this.Peer.WriteToDb();
							
							this.Response.m_bSuccess = true;
							this.Response.m_iGolds = this.Peer.m_gold;
							this.Response.m_iMoney = this.Peer.m_money;
							
							return EOpRet.SUCCESS;
						}
						
						// An unknown bundle size or too little money fails without touching any
						// balance.
						this.Response.m_bSuccess = false;
						return EOpRet.SUCCESS;
					}

					// Each candidate is the hash of the peer token followed by an amount string; a
					// request token equal to one of them selects the money credit below.
					string string200 = MMO.Common.Utils.String.Hash(Peer.Token + "500");
					
					string string1200 = MMO.Common.Utils.String.Hash(Peer.Token + "1200");
					
					string string2500 = MMO.Common.Utils.String.Hash(Peer.Token + "2500");
					
					string string6500 = MMO.Common.Utils.String.Hash(Peer.Token + "6500");
					
					string string14000 = MMO.Common.Utils.String.Hash(Peer.Token + "14000");
					
					
					string stringTest777 = MMO.Common.Utils.String.Hash(Peer.Token + "777");

					string stringTest888 = MMO.Common.Utils.String.Hash(Peer.Token + "888");
					
					// The checks run in sequence and a later match overwrites an earlier one. If
					// nothing matches, iMoney stays 0.
					int iMoney = 0;

					if(string200 == Request.m_strToken)
					{
						iMoney = 500;
					}
					
					if(string1200 == Request.m_strToken)
					{
						iMoney = 1200;
					}
					
					if(string2500 == Request.m_strToken)
					{
						iMoney = 2500;
					}
					
					if(string6500 == Request.m_strToken)
					{
						iMoney = 6500;
					}
					
					if(string14000 == Request.m_strToken)
					{
						iMoney = 14000;
					}
					
					if (stringTest777 == Request.m_strToken)
					{
						iMoney = 777;
					}

					if (stringTest888 == Request.m_strToken)
					{
						iMoney = 888;
					}
					
					// A match on the 777 hash takes its own path. It adds 250 gold and 100 money,
					// saves, reports Peer.NextItemId and vehicle 55, and returns before the locked
					// credit below.
					if (stringTest777 == Request.m_strToken)
					{
						this.Peer.AddGold(250);
						this.Peer.AddMoney(100);
						this.Peer.WriteToDb();
						
						this.Response.m_bSuccess = true;
						this.Response.m_iItemId = this.Peer.NextItemId;
						this.Response.m_iVehicleId = 55;
						this.Response.m_iGolds = this.Peer.m_gold;
						this.Response.m_iMoney = this.Peer.m_money;

						return EOpRet.SUCCESS;
					}

					// No matching token means failure with balances untouched.
					if(iMoney == 0)
					{
						this.Response.m_bSuccess = false;
						return EOpRet.SUCCESS;
					}
					
					// Crediting and saving run under the shared lock, so handlers using this path
					// do not interleave their balance updates and database writes.
					lock (m_transactionLock)
					{
						this.Peer.AddMoney (iMoney);
						this.Peer.WriteToDb();	
					
						this.Response.m_bSuccess = true;
						this.Response.m_iGolds = this.Peer.m_gold;
						this.Response.m_iMoney = this.Peer.m_money;
					}

                    return EOpRet.SUCCESS;
                }
                catch (System.Exception)
                {
                    this.Response.m_bSuccess = false;
					this.Response.m_iGolds = this.Peer.m_gold;
					this.Response.m_iMoney = this.Peer.m_money;
					return EOpRet.SUCCESS;
                }
            }
        }
    }
}

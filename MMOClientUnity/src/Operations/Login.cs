/*
 * Logs in to the lobby. A successful answer fills Rc's account data, turns each vehicle entry into
 * an item and tells the listener; any other login type leaves Rc unchanged.
 */
using System;
using System.Collections.Generic;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class Login : MMO.Common.Operations.Login
    {
        public static Handler SendRequest(Rc rc, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            rc.RequestOperation(EType.Login, oHandler, callback);
            return oHandler;
        }

        public class Handler : ClBaseOperationHandler<Request, Response>
        {
            private Rc m_rc;

            public Handler(Rc rc) :
                base(new Request(), new Response())
            {
                m_rc = rc;
            }

            /// <summary>
            /// A successful login fills the account from the answer, its vehicles becoming the
            /// items, and tells the listener.
            /// </summary>
            public override EOpRet OnStart()
            {
                // Any other login type changes nothing yet still returns Success, so callers read
                // Response.m_eLoginType.
                if (Response.m_eLoginType == ELoginType.SUCCESS)
                {
                    m_rc.AccountId = Response.m_iAccontId;
                    m_rc.Token = Response.m_strConnectionToken;
                    m_rc.UserName = Response.m_strUserName;
                    m_rc.Golds = Response.m_iGolds;
                    m_rc.Money = Response.m_iMoney;
                    m_rc.Xp = Response.m_xp;
                    // The friends are copied into a new dictionary, so later changes to the
                    // response's dictionary do not reach Rc.
                    m_rc.Friends = new Dictionary<int, string>(Response.m_friends);
                    m_rc.ClanId = Response.m_clanId;
                    // Items is replaced, not added to, so items from an earlier login are dropped;
                    // one item is built per vehicle key.
                    m_rc.Items = new List<StaticData.item>();
                    foreach (int key in Response.m_vehicles.Keys)
                    {
                        m_rc.Items.Add(Cl2Rc_TryBuyBundle.Handler.ToItem(key, Response.m_vehicles[key]));
                    }

                    if (m_rc.Listener != null)
                        m_rc.Listener.OnLogining(m_rc.AccountId, m_rc.Token);
                }

                return EOpRet.Success;
            }
        }
    }
}

/*
 * Sends an account save or load request for a social id and passes the server's list of other
 * accounts to a listener. SendRequest stores the social id and the synch type, as a byte, and
 * queues the request as SaveLoadAcc. When m_error is 0, OnStart copies m_otherAccounts into a new
 * string dictionary and passes it to rc.OnReciveOtherAcc if a listener is set.
 */
using System;
using System.Collections.Generic;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 28.11.2017(15:32:50) </DATE_TIME>
    public class Cl2Rc_TrySaveLoadAcc : MMO.Common.Operations.Cl2Rc_TrySaveLoadAcc
    {
        public static Handler SendRequest(Rc rc, MMO.Common.Operations.EAccSynchType type, string socialId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_account = socialId;
            oHandler.Request.m_type = (byte)type;
            rc.RequestOperation(EType.SaveLoadAcc, oHandler, callback);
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

            public override EOpRet OnStart()
            {
                if (Response.m_error == 0)
                {
                    // The listener gets its own copy, so changing it does not affect
                    // Response.m_otherAccounts. When the error is nonzero, no listener is called.
                    var dict = new Dictionary<string, string>();
                    foreach(var key in Response.m_otherAccounts.Keys)
                    {
                        dict.Add(key, Response.m_otherAccounts[key]);
                    }
                    if(m_rc.OnReciveOtherAcc != null)
                        m_rc.OnReciveOtherAcc(dict);
                }
                return EOpRet.Success;
            }
        }
    }
}

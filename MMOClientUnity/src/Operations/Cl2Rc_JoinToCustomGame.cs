/*
 * Requests joining a custom game identified by a guid string and a password. SendRequest copies
 * both strings into a new Handler's request, queues it as EJoinCustomGame and returns the handler.
 * OnStart leaves client state untouched and always returns success.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 17.09.2017(8:41:38) </DATE_TIME>
    public class Cl2Rc_JoinToCustomGame : MMO.Common.Operations.Cl2Rc_JoinToCustomGame
    {
        public static Handler SendRequest(Rc rc, string guid, string passw, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            // Neither string is checked here, so null or empty values go into the request exactly
            // as given.
            oHandler.Request.m_guid = guid;
            oHandler.Request.m_password = passw;
            rc.RequestOperation(EType.EJoinCustomGame, oHandler, callback);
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
                return EOpRet.Success;
            }
        }
    }
}

/*
 * Requests a new player name. SendRequest stores the given string in the request, queues it as
 * EChangeName through rc.RequestOperation and returns the handler. OnStart does not touch any
 * local name and always returns success, so any local update is left to the optional callback.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 23.10.2017(14:20:20) </DATE_TIME>
    public class Cl2Rc_TryChangeName : MMO.Common.Operations.Cl2Rc_TryChangeName
    {
        public static Handler SendRequest(Rc rc, string name, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_name = name;
            rc.RequestOperation(EType.EChangeName, oHandler, callback);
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

/*
 * Sends a group action to the server. SendRequest builds a Handler, stores the action enum as a
 * byte in its request and passes it to rc.RequestOperation as EGroupAction with the optional
 * callback, returning the handler. OnStart changes no client state and always returns success.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 22.11.2017(17:02:57) </DATE_TIME>
    public class Cl2Rc_GroupAction : MMO.Common.Operations.Cl2Rc_GroupAction
    {
        public static Handler SendRequest(Rc rc, EGroupAction eAction, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_action = (byte)eAction;
            rc.RequestOperation(EType.EGroupAction, oHandler, callback);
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

/*
 * Asks the server to create a clan with a full name and a short name. SendRequest copies both
 * strings into the request, queues it as ECreateClan and returns the handler. OnStart sets no
 * local clan id or clan info and always returns success, so updating the client after creation is
 * left to the callback.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 10.11.2017(11:42:56) </DATE_TIME>
    public class Cl2Rc_TryCreateClan : MMO.Common.Operations.Cl2Rc_TryCreateClan
    {
        public static Handler SendRequest(Rc rc, string name, string shortName, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_name = name;
            oHandler.Request.m_shortName = shortName;
            rc.RequestOperation(EType.ECreateClan, oHandler, callback);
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

/*
 * Asks the server to remove a player from a clan. SendRequest fills in the player id and clan id
 * and queues the request as EKickFromClan. OnStart clears the local clan state when the removed
 * player is the current account.
 */
using System;
using MMO.Client.Unity.Allevik;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    /// <DATE_TIME> 14.11.2017(11:34:13) </DATE_TIME>
    public class Cl2Rc_KickFromClan : MMO.Common.Operations.Cl2Rc_KickFromClan
    {
        public static Handler SendRequest(Rc rc, int playerId, int clanId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(rc);
            oHandler.Request.m_playerId = playerId;
            oHandler.Request.m_clanId = clanId;
            rc.RequestOperation(EType.EKickFromClan, oHandler, callback);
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
                // Only a kick of the player's own account changes local state, setting ClanId to
                // -1 and ClanInfo to null. Response is not read, so this reset does not depend on
                // what the server sent back.
                if (Request.m_playerId == m_rc.AccountId)
                {
                    m_rc.ClanId = -1;
                    m_rc.ClanInfo = null;
                }

                return EOpRet.Success;
            }
        }
    }
}

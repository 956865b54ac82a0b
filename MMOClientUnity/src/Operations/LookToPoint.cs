/*
 * Asks the server to turn an item to look at a point; the reply changes nothing on the client.
 */
using System;
using MMO.Client.Unity.Items;
using UnityEngine;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class LookToPoint : MMO.Common.Operations.Cl2Sv_LookToPoint
    {
        /// <summary>
        /// Only the item's id and the target's three coordinates are sent. The handler finishes
        /// during a later Service call, and only if the peer registers an operation for
        /// Cl2Sv_LookToPoint.
        /// </summary>
        public static Handler SendRequest(NetGame game, Item item, Vector3 vTargetPos, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            oHandler.Request.m_itemId = item.Id;
            oHandler.Request.m_fTargetX = vTargetPos.x;
            oHandler.Request.m_fTargetY = vTargetPos.y;
            oHandler.Request.m_fTargetZ = vTargetPos.z;
            game.RequestOperation(EType.Cl2Sv_LookToPoint, oHandler, callback);
            return oHandler;
        }

        public class Handler : ClBaseOperationHandler<Request, Response>
        {
            private NetGame m_game;

            public Handler(NetGame game) :
                base(new Request(), new Response())
            {
                m_game = game;
            }

            /// <summary>
            /// Nothing changes locally on reply.
            /// </summary>
            public override EOpRet OnStart()
            {
                return EOpRet.Success;
            }
        }
    }
}

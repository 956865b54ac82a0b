/*
 * Reports an explosion at a position, naming the item, bullet, target and weapon involved; the
 * reply changes nothing on the client.
 */
using System;
using MMO.Client.Unity.Items;
using UnityEngine;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class CreateExplosion : MMO.Common.Operations.Cl2Sv_CreateExplosion
    {
        /// <summary>
        /// Only item.Id is sent, not the item itself. The returned handler finishes during a later
        /// Service call, and only if the peer has an operation registered for
        /// Cl2Sv_CreateExplosion; otherwise its callback never runs.
        /// </summary>
        public static Handler SendRequest(NetGame game, Item item, Vector3 vPos, int bulletId, int targetItemId, int weaponId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            oHandler.Request.m_itemId = item.Id;
            oHandler.Request.m_fPositionX = vPos.x;
            oHandler.Request.m_fPositionY = vPos.y;
            oHandler.Request.m_fPositionZ = vPos.z;
            oHandler.Request.m_bulletId = bulletId;
            oHandler.Request.m_targetItemId = targetItemId;
            oHandler.Request.m_weaponId = weaponId;
            game.RequestOperation(EType.Cl2Sv_CreateExplosion, oHandler, callback);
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

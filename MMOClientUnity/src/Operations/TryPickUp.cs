/*
 * Asks to put the weapon item into a weapon slot; the reply itself changes nothing on the client.
 */
using System;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class TryPickUp : MMO.Common.Operations.TryPickUp
    {
        /// <summary>
        /// The callback runs during a later Service call if the peer has an operation for
        /// TryPickUp; whether the pickup worked is in Response, not in the returned EOpRet.
        /// </summary>
        public static Handler SendRequest(NetGame game, int iSlotId, int iWeaponItemId, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            oHandler.Request.m_weaponSlotId = iSlotId;
            oHandler.Request.m_weaponItemId = iWeaponItemId;
            game.RequestOperation(EType.TryPickUp, oHandler, callback);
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
            /// The avatar's new weapon comes as a property change; the caller reads m_bSuccess.
            /// </summary>
            public override EOpRet OnStart()
            {
                return EOpRet.Success;
            }
        }
    }
}

/*
 * Asks to enter the game's world; the reply's item id becomes the player's avatar.
 */
using System;
using MMO.Client.Unity.Items;
using MMO.Common;
using MMO.Common.Operations;

namespace MMO.Client.Unity.Operations
{
    public class EnterToWorld : MMO.Common.Operations.EnterToWorld
    {
        public static Handler SendRequest(NetGame game, Action<IOperationHandler, EOpRet> callback = null)
        {
            Handler oHandler = new Handler(game);
            game.RequestOperation(EType.EnterToWorld, oHandler, callback);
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
            /// The answer's item becomes the player's avatar; the world's items follow as events.
            /// </summary>
            public override EOpRet OnStart()
            {
                // Avatar is set before AddItem so that the listener's OnItemAdded already sees it.
                // A second reply replaces Avatar, and an earlier avatar with another id stays in
                // the item map.
                m_game.Avatar = new MyItem(Response.m_itemId, EItemType.AVATAR, m_game);
                m_game.AddItem(m_game.Avatar);

                return EOpRet.Success;
            }
        }
    }
}

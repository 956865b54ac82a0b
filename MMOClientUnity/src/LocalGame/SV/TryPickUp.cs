/*
 * Local-server pick-up that always reports success. It looks up the requested item in Peer.Items,
 * takes its replicated weapon id, and sends avatar 0 a property change setting "$weapon_<slot>" to
 * that id. The client's AvatarItem then turns that property into a weapon in the slot.
 */
using MMO.Common;
using MMO.Common.NetData;
using MMO.Common.Operations;

namespace MMO.Client.Unity.LocalGame.SV
{
    public class TryPickUp : global::MMO.Common.Operations.TryPickUp
    {
        internal PeerLocalServer SvPeer { get; set; }

        public TryPickUp(PeerLocalServer peer)
        {
            SvPeer = peer;
        }

        public override IOperationHandler CreateHandler()
        {
            return new Handler(SvPeer);
        }

        public class Handler : SvBaseOperationHandler<Request, Response, PeerLocalServer>
        {
            internal Handler(PeerLocalServer peer)
                : base(peer)
            {
            }

            public override EOpRet OnStart()
            {
                // NOTE update avatar weapons
                ItemPropertiesChanged change = new ItemPropertiesChanged();
                change.m_itemId = 0;
                change.m_itemType = (byte)EItemType.AVATAR;
                change.m_revisionId = Peer.NextItemId;
                change.m_newValues = new ItemCustomProperties();
                // The slot number becomes the property suffix, e.g. slot 2 gives "$weapon_2". The
                // item id must be present in Peer.Items.
                change.m_newValues.SetInt("$weapon_" + Request.m_weaponSlotId.ToString(), Peer.Items[Request.m_weaponItemId].m_replication.m_weaponId);
                Peer.SendEvent2Client(change);

                Response.m_bSuccess = true;

                return EOpRet.SUCCESS;
            }
        }
    }
}

/*
 * Defines the operation coded EType.EKickFromClan. The Request carries m_playerId at parameter key
 * 0 and m_clanId at key 1, so swapping their declarations would swap their keys. The Response
 * holds no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_KickFromClan : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EKickFromClan;
            }
        }

        #endregion

        public Cl2Rc_KickFromClan() : base() { }

        public class Request : OperationData
        {
            public int m_playerId;
            public int m_clanId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

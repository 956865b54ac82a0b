/*
 * Defines the operation coded EType.EInviteToClanRequest. The Request carries one int, m_playerId,
 * as parameter key 0, and the Response carries no fields, so its parameter dictionary is empty.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_InviteToClan : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EInviteToClanRequest;
            }
        }

        #endregion

        public Cl2Rc_InviteToClan() : base() { }

        public class Request : OperationData
        {
            public int m_playerId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

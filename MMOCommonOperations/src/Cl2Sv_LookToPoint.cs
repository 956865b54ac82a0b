/*
 * Defines the operation coded EType.Cl2Sv_LookToPoint. The Request sends an item id at key 0 and a
 * target point as three floats at keys 1, 2 and 3, for X, Y and Z. The Response has no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Sv_LookToPoint : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Cl2Sv_LookToPoint;
            }
        }

        #endregion

        public Cl2Sv_LookToPoint() : base() { }

        public class Request : OperationData
        {
            public int m_itemId;
            public float m_fTargetX;
            public float m_fTargetY;
            public float m_fTargetZ;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

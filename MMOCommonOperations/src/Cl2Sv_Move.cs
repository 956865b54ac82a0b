/*
 * Defines the operation coded EType.Cl2Sv_Move. Its Request sends two floats, m_fMovePower and
 * m_fRotatePower, at keys 0 and 1, then a position as X, Y and Z at keys 2 to 4. The Response
 * holds no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Sv_Move : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Cl2Sv_Move;
            }
        }

        #endregion

        public Cl2Sv_Move() : base() { }

        public class Request : OperationData
        {
            public float m_fMovePower;
            public float m_fRotatePower;
            public float m_fPositionX;
            public float m_fPositionY;
            public float m_fPositionZ;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

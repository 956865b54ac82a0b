/*
 * Defines the operation coded EType.TryPickUp. The Request sends a weapon slot id at key 0 and a
 * weapon item id at key 1. The Response returns one bool, m_bSuccess, which the example prints.
 */
namespace MMO.Common.Operations
{
    public class TryPickUp : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.TryPickUp;
            }
        }

        #endregion

        public TryPickUp() : base() { }

        public class Request : OperationData
        {
            public int m_weaponSlotId;
            public int m_weaponItemId;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public bool m_bSuccess;
            public Response() : base() { }
        };
    }
}

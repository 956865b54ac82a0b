/*
 * Defines the operation coded EType.EAddToGroup. Its Request holds a single int, m_id, sent under
 * parameter key 0. Its Response declares no fields and so has no parameters.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_TryAddToGroup : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EAddToGroup;
            }
        }

        #endregion

        public Cl2Rc_TryAddToGroup() : base() { }

        public class Request : OperationData
        {
            public int m_id;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

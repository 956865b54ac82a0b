/*
 * Defines the operation coded EType.EChangeName. Its Request carries one string, m_name, as
 * parameter key 0. Its Response has no fields, so it gives an empty parameter dictionary.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_TryChangeName : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.EChangeName;
            }
        }

        #endregion

        public Cl2Rc_TryChangeName() : base() { }

        public class Request : OperationData
        {
            public string m_name;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

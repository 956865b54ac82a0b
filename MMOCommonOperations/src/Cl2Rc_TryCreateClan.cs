/*
 * Defines the operation coded EType.ECreateClan. The Request sends two strings, m_name at
 * parameter key 0 and m_shortName at key 1. The Response holds no fields.
 */
namespace MMO.Common.Operations
{
    public class Cl2Rc_TryCreateClan : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.ECreateClan;
            }
        }

        #endregion

        public Cl2Rc_TryCreateClan() : base() { }

        public class Request : OperationData
        {
            public string m_name;
            public string m_shortName;
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

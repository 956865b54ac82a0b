/*
 * Defines the operation coded EType.Cl2Sv_Jump. Neither its Request nor its Response declares a
 * field, so ToParameters gives an empty dictionary for both.
 */
namespace MMO.Common.Operations
{
    public class Cl2Sv_Jump : BaseOperation
    {
        #region implemented abstract members of BaseOperation

        public override EType OpType
        {
            get
            {
                return EType.Cl2Sv_Jump;
            }
        }

        #endregion

        public Cl2Sv_Jump() : base() { }

        public class Request : OperationData
        {
            public Request() : base() { }
        };
        public class Response : OperationData
        {
            public Response() : base() { }
        };
    }
}

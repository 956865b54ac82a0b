namespace MMO.Common
{
    /// <summary>
    /// One operation of the protocol: its type pairs a request with its response on both sides.
    /// </summary>
    public abstract class BaseOperation
    {
        public BaseOperation() { }

        public abstract Operations.EType OpType { get; }

        /// <summary>
        /// A server side operation gives the handler that answers its request; a plain definition
        /// has none.
        /// </summary>
        public virtual IOperationHandler CreateHandler()
        {
            return null;
        }
    }
}

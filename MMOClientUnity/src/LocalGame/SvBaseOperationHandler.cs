using MMO.Common;

namespace MMO.Client.Unity.LocalGame
{
    /// <summary>
    /// A server operation's handler: OnStart reads the request and fills the response, with the
    /// peer that received it.
    /// </summary>
    public abstract class SvBaseOperationHandler<TRequest, TResponse, TPeer> : ClBaseOperationHandler<TRequest, TResponse>
        where TRequest : OperationData, new()
        where TResponse : OperationData, new()
    {
        protected SvBaseOperationHandler(TPeer peer)
            : base(new TRequest(), new TResponse())
        {
            Peer = peer;
        }

        public TPeer Peer { get; private set; }
    }
}

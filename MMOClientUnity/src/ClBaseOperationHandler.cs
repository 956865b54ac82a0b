using MMO.Common;

namespace MMO.Client.Unity
{
    /// <summary>
    /// A client operation's handler: the request that is sent, and the response that OnStart
    /// reads when the answer comes back.
    /// </summary>
    public abstract class ClBaseOperationHandler<TRequest, TResponse> : IOperationHandler
        where TRequest : OperationData
        where TResponse : OperationData
    {
        public ClBaseOperationHandler(TRequest request, TResponse response)
        {
            Request = request;
            Response = response;
        }

        public TRequest Request { get; private set; }
        public TResponse Response { get; private set; }

        public OperationData RequestData { get { return Request; } }
        public OperationData ResponseData { get { return Response; } }

        public abstract EOpRet OnStart();
    }
}

/*
 * Pairs an operation handler with the callback that later receives the handler and its EOpRet
 * result.
 */
using MMO.Common;

namespace MMO.Client.Unity
{
    public struct ActiveOperationData
    {
        public IOperationHandler m_handler;
        public System.Action<IOperationHandler, EOpRet> m_finishCallback;
    }
}

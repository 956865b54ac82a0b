/*
 * A handler exposes its request and response data and reports OnStart's outcome as an EOpRet.
 */
namespace MMO.Common
{
    public interface IOperationHandler
    {
        OperationData RequestData { get; }
        OperationData ResponseData { get; }
        EOpRet OnStart();
    }

    #region defines
    public enum EOpRet
    {
        SUCCESS = 0,
        /// <summary>
        /// Both names have the same value, 0.
        /// </summary>
        Success = SUCCESS,
    }
    #endregion
}

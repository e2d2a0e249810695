using Microsoft.Extensions.Logging;
using PosServiceApi.MobileDllGrpc.V1;


namespace PosServiceApi.MobileDllService.Shared.DllClasses
{
    /// <summary>
    /// Handle the context (connection string) as well as a lock flag defaulted to False.
    /// </summary>
    class ApiCallerData(string connectionString)
    {
        /// <summary>
        /// Defaults to false, so a new connection entry starts out free to use.
        /// </summary>
        public bool IsInUse = false;
        public string ConnectionString = connectionString;
    }

    // Note that we don't have an IDisposable implementation, but we don't need one as the MegaApi instance is shared
    public class MobileDllService(ILoggerFactory loggerFactory) : IGrpcMobileDllService
    {

    }
}

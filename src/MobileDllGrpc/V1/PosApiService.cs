/*
 * Exposes the gRPC endpoints of the mobile DLL service and holds a small log filter and a native
 * logger hook. Each handler writes one log line through ConnectionStatus.LogGrpcServerCall, with
 * the caller's connection string, the peer address and a few request fields. It then resolves
 * IGrpcMobileDllService from the service provider and returns that service's task as the call's
 * result. The log filter keeps only messages containing "command" and records the first such
 * message per process id in static state. MegaApi declares the native entry point used to register
 * a logger callback with the gateway library.
 */
using Grpc.Core;
using Interop.MobileMega3;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PosServiceApi.MobileDllService.Shared;
using Serilog;
using Serilog.Extensions.Logging;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Threading.Tasks.Dataflow;
using PosServiceApi.MobileDllService.Shared.DllClasses;


namespace PosServiceApi.MobileDllGrpc.V1
{
    #region Service Implementation

    // Make sure to examine the default values in the .proto file, as change of useful defaults might be needed
    // Some messages are not implemented at this time

    public class MobileDllServiceImpl(ILogger<MobileDllServiceImpl> logger, IServiceProvider sp) : MobileDllService.MobileDllServiceBase
    {
        private readonly ILogger<MobileDllServiceImpl> _logger = logger;

        #region Init Closing

        /// <summary>
        /// Opening a check for checkout takes the same terminal, profit center, stock center,
        /// cashier and seat fields as check-in, but logs the bill number instead of the customer
        /// count.
        /// </summary>
        public override Task<OpenGuestCheckOutResponse> OpenGuestCheckOut(OpenGuestCheckOutMsg request, ServerCallContext context)
        {
            // The short labels come in the same order as the fields. CH appears twice, first for
            // the cashier and then for the chair, so anyone reading these lines must tell them
            // apart by position.
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(OpenGuestCheckOut)} TN: {request.TerminalNr} PC: {request.ProfitCenterNr} GRP: {request.StockCenterNr} CH: {request.CashierNr} TB: {request.GCTable} CH: {request.GCChair} LV: {request.GCLevel} B#: {request.BillNumber}");

            // The service is resolved on every call rather than injected, so its instance follows
            // whatever lifetime IGrpcMobileDllService is registered with. GetRequiredService
            // throws InvalidOperationException when nothing is registered, and the client then
            // sees the call fail.
            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            // The task is returned without awaiting, so the RPC completes or faults exactly when
            // the service task does.
            return _service.OpenGuestCheckOutAsync();
        }

        public override Task<OpenGuestCheckInResponse> OpenGuestCheckIn(OpenGuestCheckInMsg request, ServerCallContext context)
        {
            // Check-in logs the number of customers (P) where checkout logs the bill number.
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(OpenGuestCheckIn)} TN: {request.TerminalNr} PC: {request.ProfitCenterNr} GRP: {request.StockCenterNr} CH: {request.CashierNr} TB: {request.GCTable} CH: {request.GCChair} LV: {request.GCLevel} P: {request.NumberOfCustomer}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.OpenGuestCheckInAsync();
        }

        public override Task<OpenGuestCheckReadOnlyResponse> OpenGuestCheckReadOnly(OpenGuestCheckReadOnlyMsg request, ServerCallContext context)
        {
            // A read-only open logs only the bill number, since no terminal or seat fields are
            // recorded for it.
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(OpenGuestCheckReadOnly)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.OpenGuestCheckReadOnlyAsync();
        }

        #endregion

        #region Linking

        /// <summary>
        /// Linking logs both the bill number and the link key, so a link and its later release can
        /// be matched in the log.
        /// </summary>
        public override Task<LinkingBillNrResponse> LinkingBillNr(LinkingBillNrMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(LinkingBillNr)} B#: {request.BillNumber} KEY: {request.LinkKey}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.LinkingBillNrAsync();
        }

        public override Task<ReleaseLinkingResponse> ReleaseLinking(ReleaseLinkingMsg request, ServerCallContext context)
        {
            // Both BillNr (B#) and BillNumber (B$) are logged. The distinct labels keep the two
            // values apart in one line.
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(ReleaseLinking)} B#: {request.BillNr} B$: {request.BillNumber} KEY: {request.LinkKey}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.ReleaseLinkingAsync();
        }

        public override Task<GetLinkSummaryResponse> GetLinkSummary(GetLinkSummaryMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(GetLinkSummary)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.GetLinkSummaryAsync();
        }

        #endregion

        #region Read Write

        /// <summary>
        /// The handlers below log only the bill number as the call's identifying detail.
        /// </summary>
        public override Task<CloseGuestCheckResponse> CloseGuestCheck(CloseGuestCheckMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(CloseGuestCheck)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.CloseGuestCheckAsync();
        }

        public override Task<GetCheckSummaryResponse> GetCheckSummary(GetCheckSummaryMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(GetCheckSummary)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.GetCheckSummaryAsync();
        }

        public override Task<ReadItemMemberResponse> ReadItemMember(ReadItemMemberMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(ReadItemMember)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.ReadItemMemberAsync();
        }

        public override Task<ReadPayMemberResponse> ReadPayMember(ReadPayMemberMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(ReadPayMember)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.ReadPayMemberAsync();
        }

        public override Task<CalculateCheckDiscountResponse> CalculateCheckDiscount(CalculateCheckDiscountMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(CalculateCheckDiscount)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.CalculateCheckDiscountAsync();
        }
        
        /// <summary>
        /// Logs the bill number only, like the other read calls in this region.
        /// </summary>
        public override Task<ReadSuperintendantFlagResponse> ReadSuperintendantFlag(ReadSuperintendantFlagMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(ReadSuperintendantFlag)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.ReadSuperintendantFlagAsync();
        }

        #endregion

        #region Finalizing

        /// <summary>
        /// Finalizing calls follow the same log-then-delegate pattern, and any ordering between
        /// them rests with the resolved service.
        /// </summary>
        public override Task<FinalizeGuestCheckResponse> FinalizeGuestCheck(FinalizeGuestCheckMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(FinalizeGuestCheck)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.FinalizeGuestCheckAsync();
        }

        public override Task<PayItemInsMemberResponse> PayItemInsMember(PayItemInsMemberMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(PayItemInsMember)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.PayItemInsMemberAsync();
        }

        public override Task<PayItemDelMemberResponse> PayItemDelMember(PayItemDelMemberMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(PayItemDelMember)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.PayItemDelMemberAsync();
        }

        public override Task<AddSuperintendantItemResponse> AddSuperintendantItem(AddSuperintendantItemMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(AddSuperintendantItem)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.AddSuperintendantItemAsync();
        }

        public override Task<DeleteSuperintendantItemResponse> DeleteSuperintendantItem(DeleteSuperintendantItemMsg request, ServerCallContext context)
        {
            ConnectionStatus.LogGrpcServerCall(request.ConnectionString, context.Peer, $"{nameof(DeleteSuperintendantItem)} B#: {request.BillNumber}");

            var _service = sp.GetRequiredService<IGrpcMobileDllService>();
            return _service.DeleteSuperintendantItemAsync();
        }

        #endregion
    }

    #endregion


    #region Log Detections

    // These structures are a bit clunky, and it might be easier to simly check for the word command to catch issues
    internal static class LogicalCallChain
    {
        /// <summary>
        /// Keyed by the log record's ProcessId and holding the first "command" message seen for
        /// that process. HandleLogEvent adds entries with TryAdd and never overwrites an existing
        /// key.
        /// </summary>
        public static Dictionary<int, string> CurrentChain = [];
        /// <summary>
        /// Holds the message that most recently opened a new chain entry, and stays null until the
        /// first one.
        /// </summary>
        public static string? NextStickyNote;
    }

    internal static class LogicalCallDetector
    {
        /// <summary>
        /// A plain case-sensitive substring test. "run command" and "commands" match, while
        /// "Command" does not.
        /// </summary>
        public static bool CheckForDllCall(string msg)
        {
            var isCommand = msg.Contains("command");

            return isCommand;
        }

        /// <summary>
        /// Returns the record when its message contains "command" and null otherwise. For example,
        /// with ProcessId 7, "run command A" is added to the chain and becomes the sticky note. A
        /// later "run command B" for process 7 leaves both unchanged but is still returned.
        /// </summary>
        public static protogen.LogRecord? HandleLogEvent(protogen.LogRecord evt)
        {
            // Null or empty messages are dropped before Contains runs, and Contains would throw on
            // a null string.
            if (string.IsNullOrEmpty(evt.Message))
                return null;

            if (CheckForDllCall(evt.Message))
            {
                // TryAdd returns false when the process id is already present, so only a process's
                // first command updates the sticky note.
                if (LogicalCallChain.CurrentChain.TryAdd(evt.ProcessId, evt.Message))
                {
                    LogicalCallChain.NextStickyNote = evt.Message;
                }

                // A matching record is returned whether or not it started a new chain entry.
                return evt;
            }
            return null;
        }
    }

    #endregion

    #region Support classes

    internal partial class MegaApi
    {
        /// <summary>
        /// A source-generated P/Invoke into mamobilegateway.dll using stdcall. The callback must be
        /// a static method marked UnmanagedCallersOnly with the stdcall convention. Its char*
        /// points to UTF-16 text, because char in .NET is UTF-16. The declaration needs unsafe code
        /// to be enabled for the project.
        /// </summary>
        [LibraryImport("mamobilegateway.dll")]
        [UnmanagedCallConvention(typeof(System.Runtime.CompilerServices.CallConvStdcall))]
        internal static unsafe partial int RegisterLoggerCallback(delegate* unmanaged[Stdcall]<char*, int, void> callback);
    }

    #endregion

}

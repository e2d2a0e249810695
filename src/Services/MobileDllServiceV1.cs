/*
 * Exposes a gRPC service that turns protobuf requests into wrapper-side item types, calls the
 * matching MobileDllWrapper method and turns the results back into protobuf replies. Most RPCs
 * follow one sequence: a Fill…InItem helper copies request fields into a fresh in-item, the
 * wrapper call runs inside Task.Run and is awaited, and a Fill…OutMsg helper copies the error
 * code, error text, mapped result and any row arrays into the reply. Exceptions inside each RPC
 * are caught, logged with any inner exception, and returned as an IsError result with the
 * exception text appended, so they do not leave the method as RPC faults. A static stopwatch
 * shared by every instance times each RPC for a debug log line. Row lists are exchanged with the
 * wrapper as arrays: an empty request list is sent as null, and a null array coming back leaves
 * the reply's repeated field empty.
 */
using Grpc.Core;
using PosServiceApi.MobileDllGrpc.V1;
using System.Diagnostics;

namespace PosServiceApi.Services
{
    /// <summary>
    /// Implement version V1 of the Mobile DLL gRPC service
    /// </summary>
    public class MobileDllServiceV1 : MobileDllService.MobileDllServiceBase
    {
        /// <summary>
        /// Created in the constructor under this class's category and handed to the wrapper as
        /// well, so both write to the same log category.
        /// </summary>
        private readonly ILogger<MobileDllServiceV1> _logger;
        /// <summary>
        /// Each service instance builds its own wrapper, and every RPC goes through it. In-items
        /// and out-items are passed to it by ref, so after a call the wrapper may have replaced or
        /// changed the locals that the reply is built from.
        /// </summary>
        private readonly MobileDllWrapper _mobileDllWrapper;
        /// <summary>
        /// Static, so all instances share one running clock. Nothing resets it, so each RPC
        /// measures its own duration as the difference of two Elapsed readings. Restarting a shared
        /// watch would corrupt the readings of calls running at the same time.
        /// </summary>
        private static readonly Stopwatch Watch = new Stopwatch();

        /// <summary>
        /// The logger has to exist before the wrapper is built because the wrapper receives it.
        /// Stopwatch.Start on a watch that is already running has no effect, so only the first
        /// instance really starts the shared clock and later instances leave its Elapsed value
        /// running on.
        /// </summary>
        public MobileDllServiceV1(ILoggerFactory loggerFactory) // using DI to inject loggerFactory
        {
            _logger = loggerFactory.CreateLogger<MobileDllServiceV1>();
            _mobileDllWrapper = new MobileDllWrapper(_logger);
            Watch.Start();
        }

        /// <summary>
        /// Passes the name and value to the wrapper unchanged. Success here only means the call did
        /// not throw, because no return value from the wrapper is read. Example: name "Tax" and
        /// value "5" give "Tax set to value 5 successfully! Result from DLL: IsOk". If the call
        /// throws "boom", the reply is "Tax set to value 5 failed. Error: boom.! Result from DLL:
        /// IsError".
        /// </summary>
        public override async Task<StatusMessage> SetString(SetStringInMsg request, ServerCallContext context)
        {
            // Start is a TimeSpan on the shared clock. Subtracting it from Elapsed at the end
            // gives only this call's duration, even when other calls run at the same time.
            var Start = Watch.Elapsed;
            ReturnValue result;
            string resultMessage;
            try
            {
                _mobileDllWrapper.SetString(request.ParameterName, request.ParameterValue);
                result = ReturnValue.IsOk;
                resultMessage = request.ParameterName + " set to value " + request.ParameterValue + " successfully";
            }
            catch (Exception e)
            {
                // The exception message is logged first. If there is an inner exception, its
                // message follows as a second error line, so a wrapped cause still shows in the
                // log even though the reply text carries only the outer message.
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                result = ReturnValue.IsError;
                // The failure text repeats the requested name and value and adds the exception
                // message. It is then wrapped again in the "Result from DLL" sentence below, which
                // appends the enum name of result.
                resultMessage = string.Format("{0} set to value {1} failed. Error: {2}.", request.ParameterName,
                    request.ParameterValue, e.Message);
            }
            // Logged at debug level on both the success and the failure path, because it sits
            // after the try/catch.
            _logger.LogDebug($"SetString() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            // Message and Success both come from the same result value. A caller can test Success
            // without parsing the text; the enum name shows up in the text only for humans.
            return new StatusMessage()
            {
                Message = string.Format("{0}! Result from DLL: {1}", resultMessage, result),
                Success = result
            };
        }

        /// <summary>
        /// Same flow as SetString, but the value must fit the wrapper's 16-bit parameter before the
        /// call is made.
        /// </summary>
        public override async Task<StatusMessage> SetInteger(SetIntegerInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            ReturnValue result;
            string resultMessage;
            try
            {
                // The protobuf value is a 32-bit int. The checked cast throws OverflowException
                // for anything outside -32768..32767. For example, 40000 never reaches the
                // wrapper: the catch turns it into IsError with the overflow message in the text,
                // instead of passing on a wrapped-around value.
                _mobileDllWrapper.SetInteger(request.ParameterName, checked((short)request.ParameterValue));
                result = ReturnValue.IsOk;
                // On success the original request value is echoed back. It is the same as the
                // value passed to the wrapper because the checked cast did not throw.
                resultMessage = string.Format("{0} set to value {1} successfully", request.ParameterName, request.ParameterValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                result = ReturnValue.IsError;
                resultMessage = string.Format("{0} set to value {1} failed. Error: {2}.", request.ParameterName,
                    request.ParameterValue, e.Message);
            }
            _logger.LogDebug($"SetInteger() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return new StatusMessage()
            {
                Message =
                            string.Format("{0}! Result from DLL: {1}", resultMessage, result),
                Success = result
            };
        }

        /// <summary>
        /// Same flow as SetString. The value is passed on with no narrowing, so the full range of
        /// the request field reaches the wrapper.
        /// </summary>
        public override async Task<StatusMessage> SetLong(SetLongInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            ReturnValue result;
            string resultMessage;
            try
            {
                _mobileDllWrapper.SetLong(request.ParameterName, request.ParameterValue);
                result = ReturnValue.IsOk;
                resultMessage = string.Format("{0} set to value {1} successfully", request.ParameterName, request.ParameterValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                result = ReturnValue.IsError;
                resultMessage = string.Format("{0} set to value {1} failed. Error: {2}.", request.ParameterName, request.ParameterValue, e.Message);
                _logger.LogDebug($"SetLong() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            }
            return new StatusMessage()
            {
                Message = string.Format("{0}! Result from DLL: {1}", resultMessage, result),
                Success = result
            };
        }

        /// <summary>
        /// The reply starts out as a failure (IsError with empty strings), so the catch only needs
        /// to add the error text. Empty strings are used rather than null because generated
        /// protobuf string setters reject null.
        /// </summary>
        public override async Task<GetStringOutMsg> GetString(GetValueInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            GetStringOutMsg result = new GetStringOutMsg { StringValue = "", Result = ReturnValue.IsError, ErrorMessage = "" };
            try
            {
                // The wrapper takes the name by ref, so a local copy is passed. Any change the
                // wrapper makes to that copy is not reported back, unlike in Supports and Run.
                var parameterName = request.ParameterName;
                var response = _mobileDllWrapper.GetString(ref parameterName);
                // The result is set to IsOk only after the wrapper returns without throwing. If
                // the call throws, the preset IsError stays and StringValue stays empty.
                result.Result = ReturnValue.IsOk;
                result.StringValue = response;
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                // The error text uses the name as the request sent it, not the possibly changed
                // local copy.
                var errorMessage = string.Format("Getting value for {0} failed. Error: {1}.", request.ParameterName,
                    e.Message);
                result.ErrorMessage = errorMessage;
            }
            _logger.LogDebug($"GetString() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return result;
        }

        /// <summary>
        /// Same flow as GetString for an integer parameter. On failure IntegerValue is never
        /// assigned, so the caller sees protobuf's default of 0 alongside IsError and must check
        /// Result rather than treat 0 as a real value.
        /// </summary>
        public override async Task<GetIntegerOutMsg> GetInteger(GetValueInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            GetIntegerOutMsg result = new GetIntegerOutMsg { Result = ReturnValue.IsError, ErrorMessage = "" };
            try
            {
                var parameterName = request.ParameterName;
                var response = _mobileDllWrapper.GetInteger(ref parameterName);
                result.Result = ReturnValue.IsOk;
                result.IntegerValue = response;
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                var errorMessage = string.Format("Getting value for {0} failed. Error: {1}.", request.ParameterName,
                    e.Message);
                result.ErrorMessage = errorMessage;
            }
            _logger.LogDebug($"GetInteger() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return result;
        }

        /// <summary>
        /// Same flow as GetInteger for a long parameter. LongValue stays at 0 when the call fails,
        /// so Result is the only reliable failure signal.
        /// </summary>
        public override async Task<GetLongOutMsg> GetLong(GetValueInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            GetLongOutMsg result = new GetLongOutMsg { Result = ReturnValue.IsError, ErrorMessage = "" };
            try
            {
                var parameterName = request.ParameterName;
                var response = _mobileDllWrapper.GetLong(ref parameterName);
                result.Result = ReturnValue.IsOk;
                result.LongValue = response;
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                var errorMessage = string.Format("Getting value for {0} failed. Error: {1}.", request.ParameterName,
                    e.Message);
                result.ErrorMessage = errorMessage;
            }
            _logger.LogDebug($"GetLong() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return result;
        }

        /// <summary>
        /// Asks the wrapper whether it supports a named method. Result and BoolValue mean different
        /// things: Result IsOk says the check itself ran, and BoolValue carries the answer.
        /// </summary>
        public override async Task<MethodOutMsg> Supports(MethodInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            var result = new MethodOutMsg();
            var methodName = request.MethodName;
            try
            {
                // methodName is passed by ref. Whatever the wrapper leaves in it is echoed in
                // MethodName on both branches, so the reply can show a name different from the one
                // requested.
                var success = _mobileDllWrapper.Supports(ref methodName);
                if (success)
                {
                    result.BoolValue = true;
                    result.MethodName = methodName;
                }
                else
                {
                    result.BoolValue = false;
                    result.MethodName = methodName;
                }
                result.Result = ReturnValue.IsOk;
            }
            catch (Exception e)
            {
                // On an exception BoolValue is forced to false and MethodName is never set, so it
                // keeps the protobuf default of empty. The error text uses the name from the
                // request.
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                result.BoolValue = false;
                result.ErrorMessage = string.Format("Support check for {0} failed. Error: {1}.", request.MethodName,
                    e.Message);

                result.Result = ReturnValue.IsError;
            }
            // The null-conditional only guards this log line. Earlier lines already read
            // request.MethodName without a check.
            _logger.LogDebug($"Supports({request?.MethodName}) Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return result;
        }

        /// <summary>
        /// Same contract as Supports, but it asks the wrapper to run the named method for the
        /// tenant in the request. BoolValue is the wrapper's boolean outcome, and Result IsOk only
        /// means that no exception was thrown.
        /// </summary>
        public override async Task<MethodOutMsg> Run(MethodInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            var result = new MethodOutMsg();
            var methodName = request.MethodName;
            try
            {
                // As in Supports, the name goes by ref and the wrapper's version of it is returned
                // in MethodName. TenantID is read straight from the request.
                var success = _mobileDllWrapper.Run(ref methodName, request.TenantID);
                if (success)
                {
                    result.BoolValue = true;
                    result.MethodName = methodName;
                }
                else
                {
                    result.BoolValue = false;
                    result.MethodName = methodName;
                }
                result.Result = ReturnValue.IsOk;
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                result.BoolValue = false;
                // On an exception MethodName stays empty and BoolValue false. The error text names
                // the method as requested.
                result.ErrorMessage = string.Format("Run of the method {0} failed. Error: {1}.", request?.MethodName, e.Message);

                result.Result = ReturnValue.IsError;
            }
            _logger.LogDebug($"Run({request?.MethodName}) Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return result;
        }

        /// <summary>
        /// Builds the wrapper-side in-item from the request, runs the print call off the request
        /// thread, then copies the out-item into the shared PrintReceiptOutMsg. The in-item and
        /// out-item are locals captured by the lambda below, so after the await they hold whatever
        /// the wrapper wrote through its ref parameters.
        /// </summary>
        public override async Task<PrintReceiptOutMsg> PrintReceipt(PrintReceiptInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.PrintReceiptInItem printReceiptInItem = new LanneniaMega3.PrintReceiptInItem();
            LanneniaMega3.PrintReceiptOutItem printReceiptOutItem = new LanneniaMega3.PrintReceiptOutItem();
            PrintReceiptOutMsg printReceiptOutMsg = new PrintReceiptOutMsg();
            try
            {
                // The compiler cannot treat an assignment made inside the lambda as definite, so
                // returnValue needs a starting value before it can be read after the await. A
                // normal return from the wrapper always overwrites it. If the wrapper throws,
                // execution jumps to the catch and this value is never read.
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data for printing
                FillPrintReceiptInItem(ref printReceiptInItem, request);
                //start printing
                Task taskPrintJournalReceipt = Task.Run(() =>
                {
                    // Runs on a thread-pool thread. The ref arguments refer to the captured
                    // locals, so the wrapper's changes land in the same variables this method
                    // reads afterwards.
                    returnValue = _mobileDllWrapper.PrintReceipt(ref printReceiptInItem, ref printReceiptOutItem, request.TenantID);
                });
                // Awaiting the task rethrows the wrapper's exception itself, not an
                // AggregateException, so e.Message in the catch below is the wrapper's own
                // message.
                await taskPrintJournalReceipt;
                //fill output message with printed data
                FillPrintReceiptOutMsg(ref printReceiptOutMsg, printReceiptOutItem, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                // Overrides any Result the fill step may already have set, because an exception
                // means the reply cannot be trusted as complete.
                printReceiptOutMsg.Result = ReturnValue.IsError;
                // Protobuf strings default to empty, so a failure before the reply was filled
                // gives " -> Error: " followed by the exception message. If the fill step had
                // already stored a wrapper error text, that text stays in front of the arrow.
                printReceiptOutMsg.ErrorMessage = printReceiptOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"PrintReceipt() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return printReceiptOutMsg;
        }

        /// <summary>
        /// Copies scalar request fields into the in-item. The string fallbacks keep null out of the
        /// in-item. The casts narrow 32-bit protobuf ints to short; in an unchecked context a value
        /// out of range wraps, so 70000 arrives as 4464 and 40000 as -25536, with no error raised.
        /// </summary>
        private static void FillPrintReceiptInItem(ref LanneniaMega3.PrintReceiptInItem inItem, PrintReceiptInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.CharactersPerLine = (short)request.CharactersPerLine;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.IsDisplay = (short)request.IsDisplay;
            // JournalId is copied without a cast, so its full width reaches the wrapper.
            inItem.JournalId = request.JournalId;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.SMS = request.SMS ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
        }

        /// <summary>
        /// Three overloads share this body, one per out-item type. Overload resolution at compile
        /// time picks the right one from the type of the wrapper's out-item, and each caller uses
        /// the same PrintReceiptOutMsg reply type.
        /// </summary>
        private void FillPrintReceiptOutMsg(ref PrintReceiptOutMsg outMsg, LanneniaMega3.PrintReceiptOutItem printReceiptOutItem, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.CharactersPerLine = printReceiptOutItem.CharactersPerLine;
            outMsg.ErrorCode = printReceiptOutItem.ErrorCode;
            // Null and empty both become "", because the protobuf setter rejects null.
            outMsg.ErrorMessage = string.IsNullOrEmpty(printReceiptOutItem.ErrorMessage) ? "" : printReceiptOutItem.ErrorMessage;
            // Only the wrapper's IsOk maps to IsOk, and any other wrapper value becomes IsError.
            // The reply can therefore carry IsError together with an ErrorCode and ErrorMessage
            // that the wrapper set while still printing lines.
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                // An empty array adds nothing. A null array throws NullReferenceException on
                // Length, and the catch below logs it at debug level, leaving the reply with no
                // receipt lines.
                if (printReceiptOutItem.ReceiptLines.Length > 0)
                {
                    foreach (var item in printReceiptOutItem.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        // Text is copied without a fallback. A null Text makes the protobuf setter
                        // throw, the catch logs it, lines already added stay in the reply, and the
                        // remaining lines are skipped.
                        t.Text = item.Text;
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("printReceiptOutItem.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Overload for the guest-check receipt out-item. It maps the same fields in the same way
        /// as the receipt overload above, including the null handling of ReceiptLines and Text.
        /// </summary>
        private void FillPrintReceiptOutMsg(ref PrintReceiptOutMsg outMsg, LanneniaMega3.PrintGCReceiptOutItem printGCReceiptOutItem, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.CharactersPerLine = printGCReceiptOutItem.CharactersPerLine;
            outMsg.ErrorCode = printGCReceiptOutItem.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(printGCReceiptOutItem.ErrorMessage) ? "" : printGCReceiptOutItem.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (printGCReceiptOutItem.ReceiptLines.Length > 0)
                {
                    foreach (var item in printGCReceiptOutItem.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        t.Text = item.Text;
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("printGCReceiptOutItem.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Overload for the order receipt out-item. It maps the same fields and has the same
        /// behaviour on a null array or a null line text.
        /// </summary>
        private void FillPrintReceiptOutMsg(ref PrintReceiptOutMsg outMsg, LanneniaMega3.PrintOrderReceiptOutItem printOrderReceiptOutItem, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.CharactersPerLine = printOrderReceiptOutItem.CharactersPerLine;
            outMsg.ErrorCode = printOrderReceiptOutItem.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(printOrderReceiptOutItem.ErrorMessage) ? "" : printOrderReceiptOutItem.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (printOrderReceiptOutItem.ReceiptLines.Length > 0)
                {
                    foreach (var item in printOrderReceiptOutItem.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        t.Text = item.Text;
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("printOrderReceiptOutItem.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Same sequence as PrintReceipt, but with the guest-check in-item and out-item. The reply
        /// uses the same PrintReceiptOutMsg type, so clients read guest-check and ordinary receipts
        /// the same way.
        /// </summary>
        public override async Task<PrintReceiptOutMsg> PrintGCReceipt(PrintGCReceiptInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.PrintGCReceiptInItem printGCReceiptInItem = new LanneniaMega3.PrintGCReceiptInItem();
            LanneniaMega3.PrintGCReceiptOutItem printGCReceiptOutItem = new LanneniaMega3.PrintGCReceiptOutItem();
            PrintReceiptOutMsg printReceiptOutMsg = new PrintReceiptOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data for printing
                FillPrintGCReceiptInItem(ref printGCReceiptInItem, request);
                //start printing
                Task taskPrintGCReceipt = Task.Run(() =>
                {
                    // TenantID is passed apart from the in-item, so it does not have to be copied
                    // into the wrapper-side item.
                    returnValue = _mobileDllWrapper.PrintGCReceipt(ref printGCReceiptInItem, ref printGCReceiptOutItem, request.TenantID);
                });
                await taskPrintGCReceipt;
                //fill output message with printed data
                FillPrintReceiptOutMsg(ref printReceiptOutMsg, printGCReceiptOutItem, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                printReceiptOutMsg.Result = ReturnValue.IsError;
                printReceiptOutMsg.ErrorMessage = printReceiptOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"PrintGCReceipt() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return printReceiptOutMsg;
        }

        /// <summary>
        /// Copies the guest-check print fields. Unlike the journal receipt, there is no Email, SMS,
        /// IsDisplay or JournalId; the check is identified by GCId, which is copied without a cast.
        /// Numeric fields narrow to short unchecked, as in FillPrintReceiptInItem.
        /// </summary>
        private static void FillPrintGCReceiptInItem(ref LanneniaMega3.PrintGCReceiptInItem inItem, PrintGCReceiptInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.CharactersPerLine = (short)request.CharactersPerLine;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.GCId = request.GCId;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
        }

        /// <summary>
        /// Same sequence as PrintReceipt for an order receipt, with an extra debug line written
        /// from inside the task.
        /// </summary>
        public override async Task<PrintReceiptOutMsg> PrintOrderReceipt(PrintOrderReceiptInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.PrintOrderReceiptInItem printOrderReceiptInItem = new LanneniaMega3.PrintOrderReceiptInItem();
            LanneniaMega3.PrintOrderReceiptOutItem printOrderReceiptOutItem = new LanneniaMega3.PrintOrderReceiptOutItem();
            PrintReceiptOutMsg printReceiptOutMsg = new PrintReceiptOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data for printing
                FillPrintOrderReceiptInItem(ref printOrderReceiptInItem, request);
                //start printing
                Task taskPrintOrderReceipt = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.PrintOrderReceipt(ref printOrderReceiptInItem, ref printOrderReceiptOutItem, request.TenantID);
                    // Logged from the thread-pool thread right after the wrapper returns, before
                    // the reply is built. It records the raw wrapper return value that
                    // FillPrintReceiptOutMsg later reduces to IsOk or IsError.
                    _logger.LogDebug($"after _mobileDllWrapper.PrintOrderReceipt(...) call: returnValue={returnValue}");
                });
                await taskPrintOrderReceipt;
                //fill output message with printed data
                FillPrintReceiptOutMsg(ref printReceiptOutMsg, printOrderReceiptOutItem, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                printReceiptOutMsg.Result = ReturnValue.IsError;
                printReceiptOutMsg.ErrorMessage = printReceiptOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"PrintOrderReceipt() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return printReceiptOutMsg;
        }


        /// <summary>
        /// The request's OrderId goes into the in-item's OrderID without a cast. Email is included
        /// here but SMS is not. Other numeric fields narrow to short unchecked.
        /// </summary>
        private static void FillPrintOrderReceiptInItem(ref LanneniaMega3.PrintOrderReceiptInItem inItem, PrintOrderReceiptInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.CharactersPerLine = (short)request.CharactersPerLine;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.OrderID = request.OrderId;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
        }

        /// <summary>
        /// Sends the current basket (new order lines and existing journal lines) to the wrapper for
        /// pricing, then returns the amount due, currency and the basket as the wrapper left it.
        /// </summary>
        public override async Task<CalculatePriceOutMsg> CalculatePrice(CalculatePriceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.CalculatePriceInItem calculatePriceIn = new LanneniaMega3.CalculatePriceInItem();
            LanneniaMega3.CalculatePriceOutItem calculatePriceOut = new LanneniaMega3.CalculatePriceOutItem();
            CalculatePriceOutMsg calculatePriceOutMsg = new CalculatePriceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillCalculatePriceInItem(ref calculatePriceIn, request);
                //start
                Task taskCalculatePrice = Task.Run(() =>
                {
                    // The wrapper receives both items by ref. calculatePriceOut is read only after
                    // the await, so the journal rows in the reply are the wrapper's recalculated
                    // rows, not the ones the client sent.
                    returnValue = _mobileDllWrapper.CalculatePrice(ref calculatePriceIn, ref calculatePriceOut, request.TenantID);
                });
                await taskCalculatePrice;
                //fill output message
                FillCalculatePriceOutMsg(ref calculatePriceOutMsg, calculatePriceOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                calculatePriceOutMsg.Result = ReturnValue.IsError;
                calculatePriceOutMsg.ErrorMessage = calculatePriceOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"CalculatePrice() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return calculatePriceOutMsg;
        }

        /// <summary>
        /// Builds the two row arrays next to the scalar fields. Each list is filled in its own try,
        /// so a failure while converting order items does not stop journal items from being
        /// converted.
        /// </summary>
        private void FillCalculatePriceInItem(ref LanneniaMega3.CalculatePriceInItem inItem, CalculatePriceInMsg request)
        {
            List<LanneniaMega3.NewItems> orderItemsList = new List<LanneniaMega3.NewItems>();
            List<LanneniaMega3.SalesBasketItems> journalItemsList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.AddVAT = (short)request.AddVAT;
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.CustomerNr = request.CustomerNr ?? "";
            inItem.IsRemoveCustomerNr = (short)request.IsRemoveCustomerNr;
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.POSState = request.POSState ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
            try
            {
                // Rows converted before an exception stay in the list and are still sent. An
                // exception in the middle of the loop therefore passes a shortened basket to the
                // wrapper; the only trace is the debug log line.
                if (request.OrderItems.Count > 0)
                {
                    foreach (var item in request.OrderItems)
                    {
                        var t = NewNewItemsFromMsg(item);
                        orderItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.OrderItems -> " + e.Message);
            }
            try
            {
                if (request.JournalItems.Count > 0)
                {
                    foreach (var item in request.JournalItems)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems -> " + e.Message);
            }
            // An empty list is sent as null, not as a zero-length array. A request with no order
            // items therefore reaches the wrapper with OrderItems null.
            inItem.OrderItems = orderItemsList.Count > 0 ? orderItemsList.ToArray() : null;
            inItem.JournalItems = journalItemsList.Count > 0 ? journalItemsList.ToArray() : null;

        }

        /// <summary>
        /// Converts one protobuf order line into the wrapper-side type. Price and Qty stay as text
        /// and are not parsed here, so formatting is up to the client and the wrapper. The flag
        /// fields narrow unchecked to short.
        /// </summary>
        private static LanneniaMega3.NewItems NewNewItemsFromMsg(NewItems item)
        {

            return new LanneniaMega3.NewItems
            {
                Code = item.Code ?? "",
                Description = item.Description ?? "",
                NotPrint = (short)item.NotPrint,
                OrderItemType = (short)item.OrderItemType,
                Price = item.Price ?? "",
                PrintToKitchen = (short)item.PrintToKitchen,
                Qty = item.Qty ?? "",
                Reference = item.Reference ?? "",
                SetPrice = (short)item.SetPrice,
                Unit = item.Unit ?? ""
            };
        }

        /// <summary>
        /// Converts one protobuf basket row into the wrapper-side row. This converter is shared by
        /// every RPC that sends journal or article rows. Amounts and quantities pass through as
        /// strings. Ids such as BatchId, RowId, RowNr and ReferenceRowNr are copied without a cast,
        /// and the flag and code fields narrow unchecked to short.
        /// </summary>
        private static LanneniaMega3.SalesBasketItems NewSalesBasketItemsFromMsg(SalesBasketItems item)
        {
            return new LanneniaMega3.SalesBasketItems
            {
                AccountNumber = item.AccountNumber ?? "",
                Amt = item.Amt ?? "",
                AmtVat0 = item.AmtVat0 ?? "",
                ArticleStock = item.ArticleStock ?? "",
                BatchId = item.BatchId,
                BonusBlock = (short)item.BonusBlock,
                Campaign = item.Campaign ?? "",
                CampaignAmt = item.CampaignAmt ?? "",
                CampaignBlock = (short)item.CampaignBlock,
                CampaignQty = item.CampaignQty,
                CampaignTotal = item.CampaignTotal ?? "",
                Cashier = item.Cashier ?? "",
                Code = item.Code ?? "",
                Code2 = item.Code2 ?? "",
                CompareUnit = item.CompareUnit ?? "",
                CompareUnitQty = item.CompareUnitQty ?? "",
                Costprice = item.Costprice ?? "",
                DeliveryQty = item.DeliveryQty,
                DeliveryStatus = (short)item.DeliveryStatus,
                Description = item.Description ?? "",
                Description2 = item.Description2 ?? "",
                DiscountBlock = (short)item.DiscountBlock,
                DiscountPercent = item.DiscountPercent ?? "",
                DiscountSum = item.DiscountSum ?? "",
                DptNumber = item.DptNumber ?? "",
                ErrorCode = (short)item.ErrorCode,
                ErrorMessage = item.ErrorMessage ?? "",
                InsuranceNumber = item.InsuranceNumber ?? "",
                IsNewItems = (short)item.IsNewItems,
                MediaId = item.MediaId ?? "",
                NewPriceBlock = (short)item.NewPriceBlock,
                NoCredit = (short)item.NoCredit,
                NormalPrice = item.NormalPrice ?? "",
                NotPrint = (short)item.NotPrint,
                NumberOfPrice = (short)item.NumberOfPrice,
                OrderItemType = (short)item.OrderItemType,
                PluDiscountGrp = item.PluDiscountGrp ?? "",
                PluGrp = item.PluGrp ?? "",
                PluType = (short)item.PluType,
                PrintedToKitchen = (short)item.PrintedToKitchen,
                PrintToKitchen = (short)item.PrintToKitchen,
                ProfitCalculation = (short)item.ProfitCalculation,
                ProfitCenter = (short)item.ProfitCenter,
                ProfitPercent = item.ProfitPercent ?? "",
                ProfitSum = item.ProfitSum ?? "",
                PurchPrice = item.PurchPrice ?? "",
                Qty = item.Qty ?? "",
                ReasonCode = (short)item.ReasonCode,
                ReferenceRowNr = item.ReferenceRowNr,
                RowHeight = (short)item.RowHeight,
                RowId = item.RowId,
                RowNr = item.RowNr,
                RowTotal = item.RowTotal ?? "",
                RowTotalVAT0 = item.RowTotalVAT0 ?? "",
                SdptNumber = item.SdptNumber ?? "",
                SetPrice = (short)item.SetPrice,
                StockNr = (short)item.StockNr,
                StockUnit = item.StockUnit ?? "",
                SubType = (short)item.SubType,
                TakeAway = (short)item.TakeAway,
                Tax = (short)item.Tax,
                TicketNumber = (short)item.TicketNumber,
                Unit = item.Unit ?? "",
                UpdateStock = (short)item.UpdateStock
            };
        }

        /// <summary>
        /// Copies the pricing result. AmountDue and CurrencyName fall back to "" so that a null
        /// from the wrapper cannot reach a protobuf setter. The journal rows are converted back one
        /// by one through NewMsgFromSalesBasketItems.
        /// </summary>
        private void FillCalculatePriceOutMsg(ref CalculatePriceOutMsg outMsg, LanneniaMega3.CalculatePriceOutItem outItem, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.AmountDue = outItem.AmountDue ?? "";
            outMsg.CurrencyName = outItem.CurrencyName ?? "";
            outMsg.ErrorCode = outItem.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(outItem.ErrorMessage) ? "" : outItem.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                // If the wrapper leaves JournalItems null, Length throws, the catch logs it at
                // debug level, and the reply carries no rows but keeps the Result already set
                // above.
                if (outItem.JournalItems.Length > 0)
                {
                    foreach (var item in outItem.JournalItems)
                    {
                        var t = NewMsgFromSalesBasketItems(item);
                        outMsg.JournalItems.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("outItem.JournalItems -> " + e.Message);
            }
        }

        /// <summary>
        /// The reverse of NewSalesBasketItemsFromMsg. Every string gets a "" fallback because
        /// generated protobuf setters reject null, and short fields widen to int with no loss. A
        /// round trip keeps values in short range unchanged: a flag sent as 1 comes back as 1, but
        /// one sent as 70000 went out as 4464 and comes back as 4464.
        /// </summary>
        private static PosServiceApi.MobileDllGrpc.V1.SalesBasketItems NewMsgFromSalesBasketItems(LanneniaMega3.SalesBasketItems item)
        {
            return new PosServiceApi.MobileDllGrpc.V1.SalesBasketItems
            {
                AccountNumber = item.AccountNumber ?? "",
                Amt = item.Amt ?? "",
                AmtVat0 = item.AmtVat0 ?? "",
                ArticleStock = item.ArticleStock ?? "",
                BatchId = item.BatchId,
                BonusBlock = item.BonusBlock,
                Campaign = item.Campaign ?? "",
                CampaignAmt = item.CampaignAmt ?? "",
                CampaignBlock = item.CampaignBlock,
                CampaignQty = item.CampaignQty,
                CampaignTotal = item.CampaignTotal ?? "",
                Cashier = item.Cashier ?? "",
                Code = item.Code ?? "",
                Code2 = item.Code2 ?? "",
                CompareUnit = item.CompareUnit ?? "",
                CompareUnitQty = item.CompareUnitQty ?? "",
                Costprice = item.Costprice ?? "",
                DeliveryQty = item.DeliveryQty ?? "",
                DeliveryStatus = item.DeliveryStatus,
                Description = item.Description ?? "",
                Description2 = item.Description2 ?? "",
                DiscountBlock = item.DiscountBlock,
                DiscountPercent = item.DiscountPercent ?? "",
                DiscountSum = item.DiscountSum ?? "",
                DptNumber = item.DptNumber ?? "",
                ErrorCode = item.ErrorCode,
                ErrorMessage = item.ErrorMessage ?? "",
                InsuranceNumber = item.InsuranceNumber ?? "",
                IsNewItems = item.IsNewItems,
                MediaId = item.MediaId ?? "",
                NewPriceBlock = item.NewPriceBlock,
                NoCredit = item.NoCredit,
                NormalPrice = item.NormalPrice ?? "",
                NotPrint = item.NotPrint,
                NumberOfPrice = item.NumberOfPrice,
                OrderItemType = item.OrderItemType,
                PluDiscountGrp = item.PluDiscountGrp ?? "",
                PluGrp = item.PluGrp ?? "",
                PluType = item.PluType,
                PrintedToKitchen = item.PrintedToKitchen,
                PrintToKitchen = item.PrintToKitchen,
                ProfitCalculation = item.ProfitCalculation,
                ProfitCenter = item.ProfitCenter,
                ProfitPercent = item.ProfitPercent ?? "",
                ProfitSum = item.ProfitSum ?? "",
                PurchPrice = item.PurchPrice ?? "",
                Qty = item.Qty ?? "",
                ReasonCode = item.ReasonCode,
                ReferenceRowNr = item.ReferenceRowNr,
                RowHeight = item.RowHeight,
                RowId = item.RowId,
                RowNr = item.RowNr,
                RowTotal = item.RowTotal ?? "",
                RowTotalVAT0 = item.RowTotalVAT0 ?? "",
                SdptNumber = item.SdptNumber ?? "",
                SetPrice = item.SetPrice,
                StockNr = item.StockNr,
                StockUnit = item.StockUnit ?? "",
                SubType = item.SubType,
                TakeAway = item.TakeAway,
                Tax = item.Tax,
                TicketNumber = item.TicketNumber,
                Unit = item.Unit ?? "",
                UpdateStock = item.UpdateStock
            };
        }

        /// <summary>
        /// Sends row edits (ModifyItems) together with the current journal to the wrapper, and
        /// returns the new amount due and the updated journal.
        /// </summary>
        public override async Task<ModifyPriceQtyOutMsg> ModifyPriceQty(ModifyPriceQtyInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.ModifyPriceQtyInItem modifyPriceQtyIn = new LanneniaMega3.ModifyPriceQtyInItem();
            LanneniaMega3.ModifyPriceQtyOutItem modifyPriceQtyOut = new LanneniaMega3.ModifyPriceQtyOutItem();
            ModifyPriceQtyOutMsg modifyPriceQtyMsg = new ModifyPriceQtyOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillModifyPriceQtyInItem(ref modifyPriceQtyIn, request);
                //start
                Task taskModifyPriceQty = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.ModifyPriceQty(ref modifyPriceQtyIn, ref modifyPriceQtyOut, request.TenantID);
                });
                await taskModifyPriceQty;
                //fill output message
                FillModifyPriceQtyOutMsg(ref modifyPriceQtyMsg, modifyPriceQtyOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                modifyPriceQtyMsg.Result = ReturnValue.IsError;
                modifyPriceQtyMsg.ErrorMessage = modifyPriceQtyMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"ModifyPriceQty() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return modifyPriceQtyMsg;
        }

        /// <summary>
        /// Fills the in-item much as FillCalculatePriceInItem does, but with the modify rows in
        /// place of order items. There is no IsRemoveCustomerNr field here. Each row list has its
        /// own try, and an empty list is sent as null.
        /// </summary>
        private void FillModifyPriceQtyInItem(ref LanneniaMega3.ModifyPriceQtyInItem inItem, ModifyPriceQtyInMsg request)
        {
            List<LanneniaMega3.ModifyPriceQtyItems> modifyPriceQtyItemsList = new List<LanneniaMega3.ModifyPriceQtyItems>();
            List<LanneniaMega3.SalesBasketItems> journalItemsList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.AddVAT = (short)request.AddVAT;
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.CustomerNr = request.CustomerNr ?? "";
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.POSState = request.POSState ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.ModifyItems.Count > 0)
                {
                    foreach (var item in request.ModifyItems)
                    {
                        var t = NewModifyPriceQtyItemsFromMsg(item);
                        modifyPriceQtyItemsList.Add(t);
                        // One debug line for each row added, showing the row number and quantity
                        // text that the wrapper will see.
                        _logger.LogDebug($"after modifyPriceQtyItemsList.Add({t.RowNr},{t.Qty})");
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.ModifyItems is null -> " + e.Message);
            }
            try
            {
                if (request.JournalItems.Count > 0)
                {
                    foreach (var item in request.JournalItems)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems is null -> " + e.Message);
            }
            inItem.ModifyItems = modifyPriceQtyItemsList.Count > 0 ? modifyPriceQtyItemsList.ToArray() : null;
            inItem.JournalItems = journalItemsList.Count > 0 ? journalItemsList.ToArray() : null;
        }

        /// <summary>
        /// Converts one edit row. The IsNew… and IsDeleted flags narrow unchecked to short, and
        /// Price, Qty and Description stay as text. RowNr is copied without a cast, so it can match
        /// the row numbers of the journal rows sent in the same request.
        /// </summary>
        private static LanneniaMega3.ModifyPriceQtyItems NewModifyPriceQtyItemsFromMsg(ModifyPriceQtyItems item)
        {
            return new LanneniaMega3.ModifyPriceQtyItems
            {
                Description = item.Description ?? "",
                IsDeleted = (short)item.IsDeleted,
                IsNewDescription = (short)item.IsNewDescription,
                IsNewPrice = (short)item.IsNewPrice,
                IsNewQty = (short)item.IsNewQty,
                RowNr = item.RowNr,
                Price = item.Price ?? "",
                Qty = item.Qty ?? "",
            };
        }

        /// <summary>
        /// Same mapping as FillCalculatePriceOutMsg. A null journal array from the wrapper yields
        /// an empty JournalItems list, and Result is unaffected.
        /// </summary>
        private void FillModifyPriceQtyOutMsg(ref ModifyPriceQtyOutMsg outMsg, LanneniaMega3.ModifyPriceQtyOutItem outItem, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.AmountDue = outItem.AmountDue ?? "";
            outMsg.CurrencyName = outItem.CurrencyName ?? "";
            outMsg.ErrorCode = outItem.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(outItem.ErrorMessage) ? "" : outItem.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (outItem.JournalItems.Length > 0)
                {
                    foreach (var item in outItem.JournalItems)
                    {
                        var t = NewMsgFromSalesBasketItems(item);
                        outMsg.JournalItems.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("outItem.JournalItems is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Sends payments and journal rows to the wrapper to place the order. It then works out a
        /// transaction number by matching the payment items that had no number before the call
        /// against the in-item as the wrapper left it.
        /// </summary>
        public override async Task<PlaceOrderOutMsg> PlaceOrder(PlaceOrderInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.PlaceOrderInItem placeOrderIn = new LanneniaMega3.PlaceOrderInItem();
            LanneniaMega3.PlaceOrderOutItem placeOrderOut = new LanneniaMega3.PlaceOrderOutItem();
            PlaceOrderOutMsg placeOrderMsg = new PlaceOrderOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                var payItemsWithoutTN = FillPlaceOrderInItem(ref placeOrderIn, request);
                //start
                Task taskPlaceOrder = Task.Run(() =>
                {
                    // TipAmount is passed apart from the in-item. placeOrderIn goes by ref, so the
                    // wrapper may write into it, and its state after the call is what
                    // GetTransactionNumber reads.
                    returnValue = _mobileDllWrapper.PlaceOrder(ref placeOrderIn, ref placeOrderOut, request.TenantID, request.TipAmount);
                });
                await taskPlaceOrder;
                //fill output message 
                FillPlaceOrderOutMsg(ref placeOrderMsg, placeOrderOut, placeOrderIn, payItemsWithoutTN, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                placeOrderMsg.Result = ReturnValue.IsError;
                placeOrderMsg.ErrorMessage = placeOrderMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"PlaceOrder() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return placeOrderMsg;
        }

        /// <summary>
        /// Copies the order header fields and converts payment and journal rows, each in its own
        /// try. It returns the subset of payments whose TransactionNumber is empty, or null when
        /// that subset is empty. Example: a card payment with no number and a cash payment numbered
        /// "T1" return a one-item list holding the card payment.
        /// </summary>
        private List<LanneniaMega3.PayItems> FillPlaceOrderInItem(ref LanneniaMega3.PlaceOrderInItem inItem, PlaceOrderInMsg request)
        {
            List<LanneniaMega3.PayItems> payItemsList = new List<LanneniaMega3.PayItems>();
            List<LanneniaMega3.SalesBasketItems> journalItemsList = new List<LanneniaMega3.SalesBasketItems>();
            List<LanneniaMega3.PayItems> payItemsWithoutTN = new List<LanneniaMega3.PayItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.CustomerNr = request.CustomerNr ?? "";
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
            inItem.GCId = request.GCId;
            inItem.HoldOrderFromKDS = (short)request.HoldOrderFromKDS;
            inItem.OrderID = request.OrderID;
            inItem.VoidHeaderID = request.VoidHeaderID;
            try
            {
                if (request.PaymentItems.Count > 0)
                {
                    foreach (var item in request.PaymentItems)
                    {
                        var t = NewPayItemsFromMsg(item);
                        payItemsList.Add(t);
                        // NewPayItemsFromMsg has already turned a null number into "", so this
                        // test really only looks for empty. IsNullOrEmpty still covers both cases.
                        if (string.IsNullOrEmpty(t.TransactionNumber))
                            payItemsWithoutTN.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.PaymentItems is null -> " + e.Message);
            }
            try
            {
                if (request.JournalItems.Count > 0)
                {
                    foreach (var item in request.JournalItems)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems is null -> " + e.Message);
            }
            // As elsewhere, empty lists reach the wrapper as null.
            inItem.PaymentItems = payItemsList.Count > 0 ? payItemsList.ToArray() : null;
            inItem.JournalItems = journalItemsList.Count > 0 ? journalItemsList.ToArray() : null;
            return payItemsWithoutTN.Count > 0 ? payItemsWithoutTN : null;
        }

        /// <summary>
        /// Converts one payment row. Code narrows unchecked to short, Reference and
        /// TransactionNumber fall back to "", and Amt is copied unchanged.
        /// </summary>
        private LanneniaMega3.PayItems NewPayItemsFromMsg(PayItems item)
        {
            return new LanneniaMega3.PayItems
            {
                Amt = item.Amt,
                Code = (short)item.Code,
                Reference = item.Reference ?? "",
                TransactionNumber = item.TransactionNumber ?? "",
            };
        }

        /// <summary>
        /// Copies the wrapper's change, amount still to pay, journal id and error fields. It then
        /// fills TransactionNumber, which may stay "" when no matching payment received a number.
        /// </summary>
        private void FillPlaceOrderOutMsg(ref PlaceOrderOutMsg outMsg, LanneniaMega3.PlaceOrderOutItem placeOrderOut, LanneniaMega3.PlaceOrderInItem placeOrderIn, List<LanneniaMega3.PayItems> payItemsWithoutTN, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ChangeBack = placeOrderOut.ChangeBack;
            outMsg.CurrencyName = placeOrderOut.CurrencyName ?? "";
            outMsg.ErrorCode = placeOrderOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(placeOrderOut.ErrorMessage) ? "" : placeOrderOut.ErrorMessage;
            outMsg.JournalId = placeOrderOut.JournalId;
            outMsg.StillToPay = placeOrderOut.StillToPay;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            outMsg.TransactionNumber = GetTransactionNumber(placeOrderIn, payItemsWithoutTN, _logger);
        }

        /// <summary>
        /// Scans every payment in the in-item after the wrapper call against every payment that had
        /// no number before it. A match on Code, Amt and Reference that now carries a non-empty
        /// number sets the result, and later matches overwrite earlier ones. Example: if two
        /// matching payments end up with "T7" and then "T8", the reply gets "T8". Null or empty
        /// inputs give "", and an exception is logged at debug level and also gives "".
        /// </summary>
        private static string GetTransactionNumber(LanneniaMega3.PlaceOrderInItem placeOrderIn, List<LanneniaMega3.PayItems> payItemsWithoutTN, ILogger logger)
        {
            string result = "";
            try
            {
                if (payItemsWithoutTN == null || payItemsWithoutTN.Count == 0)
                    return result;
                if (placeOrderIn.PaymentItems == null || placeOrderIn.PaymentItems.Length == 0)
                    return result;
                foreach (var item1 in placeOrderIn.PaymentItems)
                {
                    foreach (var item2 in payItemsWithoutTN)
                    {
                        // The non-empty check keeps a matching payment that still has no number
                        // from replacing a number already found.
                        if (IsTheSamePayItem(item1, item2) && !string.IsNullOrEmpty(item1.TransactionNumber))
                            result = item1.TransactionNumber;
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogDebug("GetTransactionNumber(): " + e.Message);
            }
            return result;
        }

        /// <summary>
        /// The transaction number is left out of the comparison because the caller looks for a
        /// payment that had no number before the call and may have one after. Equality on Code, Amt
        /// and Reference alone means two payments with the same three values cannot be told apart.
        /// </summary>
        private static bool IsTheSamePayItem(LanneniaMega3.PayItems item1, LanneniaMega3.PayItems item2)
        {
            if (item1.Code == item2.Code && item1.Amt == item2.Amt && item1.Reference == item2.Reference)
                return true;
            return false;
        }

        /// <summary>
        /// Opens a guest check for a table position and returns its id, amount due, customer data
        /// and the journal rows already on the check.
        /// </summary>
        public override async Task<OpenGuestCheckOutMsg> OpenGuestCheck(OpenGuestCheckInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.OpenGuestCheckInItem openGuestCheckIn = new LanneniaMega3.OpenGuestCheckInItem();
            LanneniaMega3.OpenGuestCheckOutItem openGuestCheckOut = new LanneniaMega3.OpenGuestCheckOutItem();
            OpenGuestCheckOutMsg openGuestCheckMsg = new OpenGuestCheckOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillOpenGuestCheckInItem(ref openGuestCheckIn, request);
                //start
                Task taskOpenGuestCheck = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.OpenGuestCheck(ref openGuestCheckIn, ref openGuestCheckOut, request.TenantID);
                });
                await taskOpenGuestCheck;
                //fill output message 
                FillOpenGuestCheckOutMsg(ref openGuestCheckMsg, openGuestCheckOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                openGuestCheckMsg.Result = ReturnValue.IsError;
                openGuestCheckMsg.ErrorMessage = openGuestCheckMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"OpenGuestCheck() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return openGuestCheckMsg;
        }

        /// <summary>
        /// Table, level and chair identify the check position and narrow unchecked to short, like
        /// the other numeric fields. No row arrays are sent when opening a check.
        /// </summary>
        private void FillOpenGuestCheckInItem(ref LanneniaMega3.OpenGuestCheckInItem inItem, OpenGuestCheckInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.GCChair = (short)request.GCChair;
            inItem.GCLevel = (short)request.GCLevel;
            inItem.GCTable = (short)request.GCTable;
        }

        /// <summary>
        /// Copies the scalar fields of the opened check with "" fallbacks, then converts the
        /// journal rows back. If the wrapper returns no journal array, the reply has an empty
        /// JournalItems list and a Result already set.
        /// </summary>
        private void FillOpenGuestCheckOutMsg(ref OpenGuestCheckOutMsg outMsg, LanneniaMega3.OpenGuestCheckOutItem openGuestCheckOut, LanneniaMega3.ReturnValue returnValue)
        {

            outMsg.AmountDue = openGuestCheckOut.AmountDue ?? "";
            outMsg.CurrencyName = openGuestCheckOut.CurrencyName ?? "";
            outMsg.CustomerNr = openGuestCheckOut.CustomerNr ?? "";
            outMsg.Description = openGuestCheckOut.Description ?? "";
            outMsg.ErrorCode = openGuestCheckOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(openGuestCheckOut.ErrorMessage) ? "" : openGuestCheckOut.ErrorMessage;
            outMsg.GCId = openGuestCheckOut.GCId;
            outMsg.NumberOfCustomer = openGuestCheckOut.NumberOfCustomer;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            outMsg.TakeAway = openGuestCheckOut.TakeAway;
            outMsg.Training = openGuestCheckOut.Training;
            try
            {
                if (openGuestCheckOut.JournalItems.Length > 0)
                {
                    foreach (var item in openGuestCheckOut.JournalItems)
                    {
                        var t = NewMsgFromSalesBasketItems(item);
                        outMsg.JournalItems.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("openGuestCheckOut.JournalItems is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Sends the guest-check basket to the wrapper to close it, and returns only the check's
        /// id, its position and the error fields.
        /// </summary>
        public override async Task<CloseGuestCheckOutMsg> CloseGuestCheck(CloseGuestCheckInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.CloseGuestCheckInItem closeGuestCheckIn = new LanneniaMega3.CloseGuestCheckInItem();
            LanneniaMega3.CloseGuestCheckOutItem closeGuestCheckOut = new LanneniaMega3.CloseGuestCheckOutItem();
            CloseGuestCheckOutMsg closeGuestCheckMsg = new CloseGuestCheckOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillCloseGuestCheckInItem(ref closeGuestCheckIn, request);
                //start
                Task taskCloseGuestCheck = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.CloseGuestCheck(ref closeGuestCheckIn, ref closeGuestCheckOut, request.TenantID);
                });
                await taskCloseGuestCheck;
                //fill output message 
                FillCloseGuestCheckOutMsg(ref closeGuestCheckMsg, closeGuestCheckOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                closeGuestCheckMsg.Result = ReturnValue.IsError;
                closeGuestCheckMsg.ErrorMessage = closeGuestCheckMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"CloseGuestCheck() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return closeGuestCheckMsg;
        }

        /// <summary>
        /// Converts the journal rows in a try, so a conversion failure is logged at debug level and
        /// the rows converted so far are still sent. GCAppend and HoldOrderFromKDS narrow unchecked
        /// to short like the other flags.
        /// </summary>
        private void FillCloseGuestCheckInItem(ref LanneniaMega3.CloseGuestCheckInItem inItem, CloseGuestCheckInMsg request)
        {
            List<LanneniaMega3.SalesBasketItems> journalItemsList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.CustomerNr = request.CustomerNr ?? "";
            inItem.Description = request.Description ?? "";
            inItem.GCAppend = (short)request.GCAppend;
            inItem.GCChair = (short)request.GCChair;
            inItem.GCLevel = (short)request.GCLevel;
            inItem.GCTable = (short)request.GCTable;
            inItem.HoldOrderFromKDS = (short)request.HoldOrderFromKDS;
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.JournalItems.Count > 0)
                {
                    foreach (var item in request.JournalItems)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems is null -> " + e.Message);
            }
            inItem.JournalItems = journalItemsList.Count > 0 ? journalItemsList.ToArray() : null;
        }

        /// <summary>
        /// Close replies carry no row arrays, so nothing here can throw on a null array; only the
        /// error text gets a fallback.
        /// </summary>
        private void FillCloseGuestCheckOutMsg(ref CloseGuestCheckOutMsg outMsg, LanneniaMega3.CloseGuestCheckOutItem closeGuestCheckOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = closeGuestCheckOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(closeGuestCheckOut.ErrorMessage) ? "" : closeGuestCheckOut.ErrorMessage;
            outMsg.GCChair = closeGuestCheckOut.GCChair;
            outMsg.GCId = closeGuestCheckOut.GCId;
            outMsg.GCLevel = closeGuestCheckOut.GCLevel;
            outMsg.GCTable = closeGuestCheckOut.GCTable;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
        }

        /// <summary>
        /// Opens an existing sales order by OrderID and returns its amount due, customer data and
        /// journal rows, in the same shape as OpenGuestCheck.
        /// </summary>
        public override async Task<OpenSalesOrderOutMsg> OpenSalesOrder(OpenSalesOrderInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.OpenSalesOrderInItem openSalesOrderIn = new LanneniaMega3.OpenSalesOrderInItem();
            LanneniaMega3.OpenSalesOrderOutItem openSalesOrderOut = new LanneniaMega3.OpenSalesOrderOutItem();
            OpenSalesOrderOutMsg openSalesOrderMsg = new OpenSalesOrderOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillOpenSalesOrderInItem(ref openSalesOrderIn, request);
                //start
                Task taskOpenSalesOrder = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.OpenSalesOrder(ref openSalesOrderIn, ref openSalesOrderOut, request.TenantID);
                });
                await taskOpenSalesOrder;
                //fill output message 
                FillOpenSalesOrderOutMsg(ref openSalesOrderMsg, openSalesOrderOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                openSalesOrderMsg.Result = ReturnValue.IsError;
                openSalesOrderMsg.ErrorMessage = openSalesOrderMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"OpenSalesOrder() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return openSalesOrderMsg;
        }

        /// <summary>
        /// OrderID is copied without a cast. The other numeric fields narrow unchecked to short.
        /// </summary>
        private void FillOpenSalesOrderInItem(ref LanneniaMega3.OpenSalesOrderInItem inItem, OpenSalesOrderInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.OrderID = request.OrderID;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
        }

        /// <summary>
        /// Same structure as FillOpenGuestCheckOutMsg, with OrderID in place of GCId. A null
        /// journal array gives an empty list.
        /// </summary>
        private void FillOpenSalesOrderOutMsg(ref OpenSalesOrderOutMsg outMsg, LanneniaMega3.OpenSalesOrderOutItem openSalesOrderOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.AmountDue = openSalesOrderOut.AmountDue ?? "";
            outMsg.CurrencyName = openSalesOrderOut.CurrencyName ?? "";
            outMsg.CustomerNr = openSalesOrderOut.CustomerNr ?? "";
            outMsg.Description = openSalesOrderOut.Description ?? "";
            outMsg.ErrorCode = openSalesOrderOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(openSalesOrderOut.ErrorMessage) ? "" : openSalesOrderOut.ErrorMessage;
            outMsg.NumberOfCustomer = openSalesOrderOut.NumberOfCustomer;
            outMsg.OrderID = openSalesOrderOut.OrderID;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            outMsg.TakeAway = openSalesOrderOut.TakeAway;
            outMsg.Training = openSalesOrderOut.Training;
            try
            {
                if (openSalesOrderOut.JournalItems.Length > 0)
                {
                    foreach (var item in openSalesOrderOut.JournalItems)
                    {
                        var t = NewMsgFromSalesBasketItems(item);
                        outMsg.JournalItems.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("openSalesOrderOut.JournalItems is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Sends the sales-order basket to the wrapper to close it, and returns the order id and
        /// the error fields.
        /// </summary>
        public override async Task<CloseSalesOrderOutMsg> CloseSalesOrder(CloseSalesOrderInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.CloseSalesOrderInItem closeSalesOrderIn = new LanneniaMega3.CloseSalesOrderInItem();
            LanneniaMega3.CloseSalesOrderOutItem closeSalesOrderOut = new LanneniaMega3.CloseSalesOrderOutItem();
            CloseSalesOrderOutMsg closeSalesOrderMsg = new CloseSalesOrderOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillCloseSalesOrderInItem(ref closeSalesOrderIn, request);
                //start
                Task taskCloseSalesOrder = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.CloseSalesOrder(ref closeSalesOrderIn, ref closeSalesOrderOut, request.TenantID);
                });
                await taskCloseSalesOrder;
                //fill output message 
                FillCloseSalesOrderOutMsg(ref closeSalesOrderMsg, closeSalesOrderOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                closeSalesOrderMsg.Result = ReturnValue.IsError;
                closeSalesOrderMsg.ErrorMessage = closeSalesOrderMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"CloseSalesOrder() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return closeSalesOrderMsg;
        }

        /// <summary>
        /// Like FillCloseGuestCheckInItem, but the order is identified by OrderID and OrderAppend
        /// replaces the guest-check position and append flag.
        /// </summary>
        private void FillCloseSalesOrderInItem(ref LanneniaMega3.CloseSalesOrderInItem inItem, CloseSalesOrderInMsg request)
        {
            List<LanneniaMega3.SalesBasketItems> journalItemsList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.CustomerNr = request.CustomerNr ?? "";
            inItem.Description = request.Description ?? "";
            inItem.HoldOrderFromKDS = (short)request.HoldOrderFromKDS;
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.OrderID = request.OrderID;
            inItem.OrderAppend = (short)request.OrderAppend;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.JournalItems.Count > 0)
                {
                    foreach (var item in request.JournalItems)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems is null -> " + e.Message);
            }
            inItem.JournalItems = journalItemsList.Count > 0 ? journalItemsList.ToArray() : null;
        }

        /// <summary>
        /// Static because it needs no logger; nothing here can throw on a null array.
        /// </summary>
        private static void FillCloseSalesOrderOutMsg(ref CloseSalesOrderOutMsg outMsg, LanneniaMega3.CloseSalesOrderOutItem closeSalesOrderOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.OrderID = closeSalesOrderOut.OrderID;
            outMsg.ErrorCode = closeSalesOrderOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(closeSalesOrderOut.ErrorMessage) ? "" : closeSalesOrderOut.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
        }

        /// <summary>
        /// Records received goods from an article list, returns the new GoodsReceivedId and any
        /// receipt lines, and logs the raw wrapper return value from inside the task.
        /// </summary>
        public override async Task<GoodsReceivedOutMsg> GoodsReceived(GoodsReceivedInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.GoodsReceivedInItem goodsReceivedIn = new LanneniaMega3.GoodsReceivedInItem();
            LanneniaMega3.GoodsReceivedOutItem goodsReceivedOut = new LanneniaMega3.GoodsReceivedOutItem();
            GoodsReceivedOutMsg goodsReceivedMsg = new GoodsReceivedOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillGoodsReceivedInItem(ref goodsReceivedIn, request);
                //start
                Task taskGoodsReceived = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.GoodsReceived(ref goodsReceivedIn, ref goodsReceivedOut, request.TenantID);
                    _logger.LogDebug($"after _mobileDllWrapper.GoodsReceived(...) call: returnValue={returnValue}");
                });
                await taskGoodsReceived;
                //fill output message 
                FillGoodsReceivedOutMsg(ref goodsReceivedMsg, goodsReceivedOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                goodsReceivedMsg.Result = ReturnValue.IsError;
                goodsReceivedMsg.ErrorMessage = goodsReceivedMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"GoodsReceived() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return goodsReceivedMsg;
        }


        /// <summary>
        /// Articles use the same basket-row converter as journals. Confirmed, IsOrder,
        /// ToReceiptPrinter and Training narrow unchecked to short.
        /// </summary>
        private void FillGoodsReceivedInItem(ref LanneniaMega3.GoodsReceivedInItem inItem, GoodsReceivedInMsg request)
        {
            List<LanneniaMega3.SalesBasketItems> articlesList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Confirmed = (short)request.Confirmed;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Description = request.Description ?? "";
            inItem.Email = request.Email ?? "";
            inItem.IsOrder = (short)request.IsOrder;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.SupplierNr = request.SupplierNr ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.Articles.Count > 0)
                {
                    foreach (var item in request.Articles)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        articlesList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.Articles is null -> " + e.Message);
            }
            inItem.Articles = articlesList.Count > 0 ? articlesList.ToArray() : null;
        }

        /// <summary>
        /// ReceiptLines text is copied without a fallback, so a null line text ends the copy at
        /// that line; lines added before it stay in the reply.
        /// </summary>
        private void FillGoodsReceivedOutMsg(ref GoodsReceivedOutMsg outMsg, LanneniaMega3.GoodsReceivedOutItem goodsReceivedOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = goodsReceivedOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(goodsReceivedOut.ErrorMessage) ? "" : goodsReceivedOut.ErrorMessage;
            outMsg.GoodsReceivedId = goodsReceivedOut.GoodsReceivedId;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (goodsReceivedOut.ReceiptLines.Length > 0)
                {
                    foreach (var item in goodsReceivedOut.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        t.Text = item.Text;
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("goodsReceivedOut.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Records an inventory count from an article list and returns InventoryId plus any receipt
        /// lines. It uses the same flow as GoodsReceived, but without the debug line inside the
        /// task.
        /// </summary>
        public override async Task<InventoryOutMsg> Inventory(InventoryInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.InventoryInItem inventoryIn = new LanneniaMega3.InventoryInItem();
            LanneniaMega3.InventoryOutItem inventoryOut = new LanneniaMega3.InventoryOutItem();
            InventoryOutMsg inventoryMsg = new InventoryOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillInventoryInItem(ref inventoryIn, request);
                //start
                Task taskInventory = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.Inventory(ref inventoryIn, ref inventoryOut, request.TenantID);
                });
                await taskInventory;
                //fill output message 
                FillInventoryOutMsg(ref inventoryMsg, inventoryOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                inventoryMsg.Result = ReturnValue.IsError;
                inventoryMsg.ErrorMessage = inventoryMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"Inventory() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return inventoryMsg;
        }

        /// <summary>
        /// OnGoingInventory narrows unchecked to short. The rest of the filling, including the null
        /// for an empty article list, matches FillGoodsReceivedInItem.
        /// </summary>
        private void FillInventoryInItem(ref LanneniaMega3.InventoryInItem inItem, InventoryInMsg request)
        {
            List<LanneniaMega3.SalesBasketItems> articlesList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Confirmed = (short)request.Confirmed;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Description = request.Description ?? "";
            inItem.Email = request.Email ?? "";
            inItem.OnGoingInventory = (short)request.OnGoingInventory;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.Articles.Count > 0)
                {
                    foreach (var item in request.Articles)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        articlesList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.Articles is null -> " + e.Message);
            }
            inItem.Articles = articlesList.Count > 0 ? articlesList.ToArray() : null;
        }

        /// <summary>
        /// Unlike the receipt overloads, line text here falls back to "", so a null text becomes an
        /// empty line and copying goes on.
        /// </summary>
        private void FillInventoryOutMsg(ref InventoryOutMsg outMsg, LanneniaMega3.InventoryOutItem inventoryOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = inventoryOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(inventoryOut.ErrorMessage) ? "" : inventoryOut.ErrorMessage;
            outMsg.InventoryId = inventoryOut.InventoryId;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (inventoryOut.ReceiptLines.Length > 0)
                {
                    foreach (var item in inventoryOut.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        // The fallback stops the protobuf setter from throwing on a null text.
                        t.Text = item.Text ?? "";
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("inventoryOut.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Records waste for an article list under a reason number, and returns WasteId plus any
        /// receipt lines.
        /// </summary>
        public override async Task<WasteOutMsg> Waste(WasteInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.WasteInItem wasteIn = new LanneniaMega3.WasteInItem();
            LanneniaMega3.WasteOutItem wasteOut = new LanneniaMega3.WasteOutItem();
            WasteOutMsg wasteMsg = new WasteOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillWasteInItem(ref wasteIn, request);
                //start
                Task taskWaste = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.Waste(ref wasteIn, ref wasteOut, request.TenantID);
                });
                await taskWaste;
                //fill output message 
                FillWasteOutMsg(ref wasteMsg, wasteOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                wasteMsg.Result = ReturnValue.IsError;
                wasteMsg.ErrorMessage = wasteMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"Waste() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return wasteMsg;
        }

        /// <summary>
        /// ReasonNr narrows unchecked to short. Articles are converted in a try, and an empty list
        /// is sent as null.
        /// </summary>
        private void FillWasteInItem(ref LanneniaMega3.WasteInItem inItem, WasteInMsg request)
        {
            List<LanneniaMega3.SalesBasketItems> articlesList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Confirmed = (short)request.Confirmed;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Description = request.Description ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ReasonNr = (short)request.ReasonNr;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.Articles.Count > 0)
                {
                    foreach (var item in request.Articles)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        articlesList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.Articles is null -> " + e.Message);
            }
            inItem.Articles = articlesList.Count > 0 ? articlesList.ToArray() : null;
        }

        /// <summary>
        /// Same mapping as FillInventoryOutMsg, with WasteId; null line texts become "".
        /// </summary>
        private void FillWasteOutMsg(ref WasteOutMsg outMsg, LanneniaMega3.WasteOutItem wasteOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = wasteOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(wasteOut.ErrorMessage) ? "" : wasteOut.ErrorMessage;
            outMsg.WasteId = wasteOut.WasteId;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (wasteOut.ReceiptLines.Length > 0)
                {
                    foreach (var item in wasteOut.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        t.Text = item.Text ?? "";
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("wasteOut.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Moves stock between profit and stock centers for an article list, and returns
        /// StockMoveId plus any receipt lines.
        /// </summary>
        public override async Task<StockMovementOutMsg> StockMovement(StockMovementInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.StockMovementInItem stockMovementIn = new LanneniaMega3.StockMovementInItem();
            LanneniaMega3.StockMovementOutItem stockMovementOut = new LanneniaMega3.StockMovementOutItem();
            StockMovementOutMsg stockMovementMsg = new StockMovementOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillStockMovementInItem(ref stockMovementIn, request);
                //start
                Task taskStockMovement = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.StockMovement(ref stockMovementIn, ref stockMovementOut, request.TenantID);
                });
                await taskStockMovement;
                //fill output message 
                FillStockMovementOutMsg(ref stockMovementMsg, stockMovementOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                stockMovementMsg.Result = ReturnValue.IsError;
                stockMovementMsg.ErrorMessage = stockMovementMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"StockMovement() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return stockMovementMsg;
        }

        /// <summary>
        /// Source and target profit and stock centers are separate fields, each narrowed unchecked
        /// to short. This in-item has no single ProfitCenterNr or StockCenterNr.
        /// </summary>
        private void FillStockMovementInItem(ref LanneniaMega3.StockMovementInItem inItem, StockMovementInMsg request)
        {
            List<LanneniaMega3.SalesBasketItems> articlesList = new List<LanneniaMega3.SalesBasketItems>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Confirmed = (short)request.Confirmed;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Description = request.Description ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ProfitCenterFromNr = (short)request.ProfitCenterFromNr;
            inItem.ProfitCenterToNr = (short)request.ProfitCenterToNr;
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.StockCenterFromNr = (short)request.StockCenterFromNr;
            inItem.StockCenterToNr = (short)request.StockCenterToNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.Articles.Count > 0)
                {
                    foreach (var item in request.Articles)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        articlesList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.Articles is null -> " + e.Message);
            }
            inItem.Articles = articlesList.Count > 0 ? articlesList.ToArray() : null;
        }

        /// <summary>
        /// Same mapping as FillWasteOutMsg, with StockMoveId; null line texts become "".
        /// </summary>
        private void FillStockMovementOutMsg(ref StockMovementOutMsg outMsg, LanneniaMega3.StockMovementOutItem stockMovementOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = stockMovementOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(stockMovementOut.ErrorMessage) ? "" : stockMovementOut.ErrorMessage;
            outMsg.StockMoveId = stockMovementOut.StockMoveId;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (stockMovementOut.ReceiptLines.Length > 0)
                {
                    foreach (var item in stockMovementOut.ReceiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText();
                        t.Bold = item.Bold;
                        t.Text = item.Text ?? "";
                        t.UnderLine = item.UnderLine;
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("stockMovementOut.ReceiptLines is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Sends row edits and two journals to the wrapper and returns the two resulting journals
        /// with an amount due for each. The reply fields are numbered 1 and 2 to match the request.
        /// </summary>
        public override async Task<SplitBasketOutMsg> SplitBasket(SplitBasketInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.SplitBasketInItem splitBasketIn = new LanneniaMega3.SplitBasketInItem();
            LanneniaMega3.SplitBasketOutItem splitBasketOut = new LanneniaMega3.SplitBasketOutItem();
            SplitBasketOutMsg splitBasketMsg = new SplitBasketOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillSplitBasketInItem(ref splitBasketIn, request);
                //start
                Task taskSplitBasket = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.SplitBasket(ref splitBasketIn, ref splitBasketOut, request.TenantID);
                });
                await taskSplitBasket;
                //fill output message 
                FillSplitBasketOutMsg(ref splitBasketMsg, splitBasketOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                splitBasketMsg.Result = ReturnValue.IsError;
                splitBasketMsg.ErrorMessage = splitBasketMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"SplitBasket() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return splitBasketMsg;
        }

        /// <summary>
        /// Fills three row arrays, each in its own try, so a failure in one list does not stop the
        /// others. Each empty list is sent as null on its own, so the wrapper can get ModifyItems
        /// set and JournalItems2 null in the same call.
        /// </summary>
        private void FillSplitBasketInItem(ref LanneniaMega3.SplitBasketInItem inItem, SplitBasketInMsg request)
        {
            List<LanneniaMega3.ModifyPriceQtyItems> modifyPriceQtyItemsList = new List<LanneniaMega3.ModifyPriceQtyItems>();
            List<LanneniaMega3.SalesBasketItems> journalItems1List = new List<LanneniaMega3.SalesBasketItems>();
            List<LanneniaMega3.SalesBasketItems> journalItems2List = new List<LanneniaMega3.SalesBasketItems>();
            inItem.AddVAT = (short)request.AddVAT;
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.CustomerNr = request.CustomerNr ?? "";
            inItem.NumberOfCustomer = (short)request.NumberOfCustomer;
            inItem.POSState = request.POSState ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
            try
            {
                if (request.ModifyItems.Count > 0)
                {
                    foreach (var item in request.ModifyItems)
                    {
                        var t = NewModifyPriceQtyItemsFromMsg(item);
                        modifyPriceQtyItemsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.ModifyItems is null -> " + e.Message);
            }
            try
            {
                if (request.JournalItems1.Count > 0)
                {
                    foreach (var item in request.JournalItems1)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItems1List.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems1 is null -> " + e.Message);
            }
            try
            {
                if (request.JournalItems2.Count > 0)
                {
                    foreach (var item in request.JournalItems2)
                    {
                        var t = NewSalesBasketItemsFromMsg(item);
                        journalItems2List.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("request.JournalItems2 is null -> " + e.Message);
            }
            inItem.ModifyItems = modifyPriceQtyItemsList.Count > 0 ? modifyPriceQtyItemsList.ToArray() : null;
            inItem.JournalItems1 = journalItems1List.Count > 0 ? journalItems1List.ToArray() : null;
            inItem.JournalItems2 = journalItems2List.Count > 0 ? journalItems2List.ToArray() : null;
        }

        /// <summary>
        /// The two journal arrays are converted in separate try blocks. A null JournalItems1 from
        /// the wrapper leaves that list empty and still lets JournalItems2 be copied.
        /// </summary>
        private void FillSplitBasketOutMsg(ref SplitBasketOutMsg outMsg, LanneniaMega3.SplitBasketOutItem splitBasketOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.AmountDue1 = splitBasketOut.AmountDue1 ?? "";
            outMsg.AmountDue2 = splitBasketOut.AmountDue2 ?? "";
            outMsg.CurrencyName = splitBasketOut.CurrencyName ?? "";
            outMsg.ErrorCode = splitBasketOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(splitBasketOut.ErrorMessage) ? "" : splitBasketOut.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (splitBasketOut.JournalItems1.Length > 0)
                {
                    foreach (var item in splitBasketOut.JournalItems1)
                    {
                        var t = NewMsgFromSalesBasketItems(item);
                        outMsg.JournalItems1.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("splitBasketOut.JournalItems1 is null -> " + e.Message);
            }
            try
            {
                if (splitBasketOut.JournalItems2.Length > 0)
                {
                    foreach (var item in splitBasketOut.JournalItems2)
                    {
                        var t = NewMsgFromSalesBasketItems(item);
                        outMsg.JournalItems2.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("splitBasketOut.JournalItems2 is null -> " + e.Message);
            }
        }

        /// <summary>
        /// Writes a log entry through the wrapper from the request's description, price and
        /// quantity, and returns only error fields and the result.
        /// </summary>
        public override async Task<LoggingOutMsg> Logging(LoggingInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.LoggingInItem loggingIn = new LanneniaMega3.LoggingInItem();
            LanneniaMega3.LoggingOutItem loggingOut = new LanneniaMega3.LoggingOutItem();
            LoggingOutMsg loggingMsg = new LoggingOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillLoggingInItem(ref loggingIn, request);
                //start
                Task taskLogging = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.Logging(ref loggingIn, ref loggingOut, request.TenantID);
                });
                await taskLogging;
                //fill output message 
                FillLoggingOutMsg(ref loggingMsg, loggingOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                loggingMsg.Result = ReturnValue.IsError;
                loggingMsg.ErrorMessage = loggingMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"Logging() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return loggingMsg;
        }

        /// <summary>
        /// LoggingType is copied without a cast. Price and Qty stay as text with "" fallbacks.
        /// </summary>
        private static void FillLoggingInItem(ref LanneniaMega3.LoggingInItem inItem, LoggingInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Description = request.Description ?? "";
            inItem.LoggingType = request.LoggingType;
            inItem.Price = request.Price ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.Qty = request.Qty ?? "";
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
        }

        /// <summary>
        /// Overload for cancel-receipt requests, picked by the request type. It sets no
        /// LoggingType, so the in-item keeps whatever its constructor gave it. GCId and OrderID go
        /// to the wrapper as separate arguments, not through the in-item.
        /// </summary>
        private static void FillLoggingInItem(ref LanneniaMega3.LoggingInItem inItem, LoggingCancelReceiptInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Description = request.Description ?? "";
            inItem.Price = request.Price ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.Qty = request.Qty ?? "";
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
        }

        /// <summary>
        /// Shared by Logging and LoggingCancelReceipt, which both reply with LoggingOutMsg.
        /// </summary>
        private static void FillLoggingOutMsg(ref LoggingOutMsg outMsg, LanneniaMega3.LoggingOutItem loggingOut, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = loggingOut.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(loggingOut.ErrorMessage) ? "" : loggingOut.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
        }

        /// <summary>
        /// Passes a hold flag and context fields to the wrapper, and returns only error fields and
        /// the result.
        /// </summary>
        public override async Task<HoldOrderFromKDSOutMsg> HoldOrderFromKDS(HoldOrderFromKDSInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.HoldOrderFromKDSInItem holdOrderFromKDSIn = new LanneniaMega3.HoldOrderFromKDSInItem();
            LanneniaMega3.HoldOrderFromKDSOutItem holdOrderFromKDSOut = new LanneniaMega3.HoldOrderFromKDSOutItem();
            HoldOrderFromKDSOutMsg holdOrderFromKDSMsg = new HoldOrderFromKDSOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillHoldOrderFromKDSInItem(ref holdOrderFromKDSIn, request);
                //start
                Task taskHoldOrderFromKDS = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.HoldOrderFromKDS(ref holdOrderFromKDSIn, ref holdOrderFromKDSOut, request.TenantID);
                });
                await taskHoldOrderFromKDS;
                //fill output message 
                FillHoldOrderFromKDSOutMsg(ref holdOrderFromKDSMsg, holdOrderFromKDSOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                holdOrderFromKDSMsg.Result = ReturnValue.IsError;
                holdOrderFromKDSMsg.ErrorMessage = holdOrderFromKDSMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"HoldOrderFromKDS() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return holdOrderFromKDSMsg;
        }

        /// <summary>
        /// IsHold narrows unchecked to short. The in-item carries no order or check id; any such
        /// link is left to the wrapper.
        /// </summary>
        private static void FillHoldOrderFromKDSInItem(ref LanneniaMega3.HoldOrderFromKDSInItem inItem, HoldOrderFromKDSInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.IsHold = (short)request.IsHold;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
            inItem.TakeAway = (short)request.TakeAway;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Training = (short)request.Training;
        }

        private void FillHoldOrderFromKDSOutMsg(ref HoldOrderFromKDSOutMsg outMsg, LanneniaMega3.HoldOrderFromKDSOutItem outItem, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = outItem.ErrorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(outItem.ErrorMessage) ? "" : outItem.ErrorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
        }

        /// <summary>
        /// Reuses the logging in-item, out-item and reply types. Which FillLoggingInItem overload
        /// runs depends on the request type, and the cancel-specific ids go to the wrapper as extra
        /// arguments.
        /// </summary>
        public override async Task<LoggingOutMsg> LoggingCancelReceipt(LoggingCancelReceiptInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.LoggingInItem loggingIn = new LanneniaMega3.LoggingInItem();
            LanneniaMega3.LoggingOutItem loggingOut = new LanneniaMega3.LoggingOutItem();
            LoggingOutMsg loggingMsg = new LoggingOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillLoggingInItem(ref loggingIn, request);
                //start
                Task taskLogging = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.LoggingCancelReceipt(ref loggingIn, ref loggingOut, request.TenantID, request.GCId, request.OrderID);
                });
                await taskLogging;
                //fill output message 
                FillLoggingOutMsg(ref loggingMsg, loggingOut, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                loggingMsg.Result = ReturnValue.IsError;
                loggingMsg.ErrorMessage = loggingMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"LoggingCancelReceipt() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return loggingMsg;
        }

        /// <summary>
        /// Runs a maintenance command on gift header data. Like every maintenance RPC, the reply
        /// carries only the error code, error text and result, so the out-item's ErrorCode and
        /// ErrorMessage are passed on alone.
        /// </summary>
        public override async Task<MaintenanceOutMsg> GiftHeaderMaintenance(MaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.GiftHeaderMaintenanceInItem giftHeaderMaintenanceIn = new LanneniaMega3.GiftHeaderMaintenanceInItem();
            LanneniaMega3.GiftHeaderMaintenanceOutItem giftHeaderMaintenanceOut = new LanneniaMega3.GiftHeaderMaintenanceOutItem();
            MaintenanceOutMsg giftHeaderMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillGiftHeaderMaintenanceInItem(ref giftHeaderMaintenanceIn, request);
                //start
                Task taskGiftHeaderMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.GiftHeaderMaintenance(ref giftHeaderMaintenanceIn, ref giftHeaderMaintenanceOut, request.TenantID);
                });
                await taskGiftHeaderMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref giftHeaderMaintenanceMsg, giftHeaderMaintenanceOut.ErrorCode, giftHeaderMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                giftHeaderMaintenanceMsg.Result = ReturnValue.IsError;
                giftHeaderMaintenanceMsg.ErrorMessage = giftHeaderMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"GiftHeaderMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return giftHeaderMaintenanceMsg;
        }

        /// <summary>
        /// Converts Fields in a loop inside a try, so a conversion failure is logged at debug level
        /// and the fields converted so far are still sent. The fillers that use
        /// NewTableFieldsArrayFromMsg have no such catch, so there a failure reaches the RPC's
        /// catch instead.
        /// </summary>
        private void FillGiftHeaderMaintenanceInItem(ref LanneniaMega3.GiftHeaderMaintenanceInItem inItem, MaintenanceInMsg request)
        {
            List<LanneniaMega3.TableFields> fieldsList = new List<LanneniaMega3.TableFields>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Code = request.Code ?? "";
            // CommandType is copied without a cast; how it is read is up to the wrapper.
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            try
            {
                if (request.Fields.Count > 0)
                {
                    foreach (var item in request.Fields)
                    {
                        var t = NewTableFieldsFromMsg(item);
                        fieldsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("FillGiftHeaderMaintenanceInItem: request.Fields -> " + e.Message);
            }
            inItem.Fields = fieldsList.Count > 0 ? fieldsList.ToArray() : null;
        }

        /// <summary>
        /// One table, field and value triple. Each part falls back to "" and nothing is validated
        /// here.
        /// </summary>
        private LanneniaMega3.TableFields NewTableFieldsFromMsg(TableFields item)
        {
            return new LanneniaMega3.TableFields
            {
                FieldName = item.FieldName ?? "",
                FieldValue = item.FieldValue ?? "",
                TableName = item.TableName ?? ""
            };
        }

        /// <summary>
        /// Takes only the error code and text, so one helper serves maintenance out-items of
        /// different types.
        /// </summary>
        private static void FillMaintenanceOutMsg(ref MaintenanceOutMsg outMsg, short errorCode, string errorMessage, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = errorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(errorMessage) ? "" : errorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
        }

        /// <summary>
        /// Produces a cashier report. IsDisplay and CharactersPerLine go to the wrapper as separate
        /// arguments and are not in the in-item. FillReportOutMsg then copies the error fields and
        /// the report lines into the ReportOutMsg shared by all four report RPCs.
        /// </summary>
        public override async Task<ReportOutMsg> CashierReport(ReportInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.CashierReportInItem cashierReportInItem = new LanneniaMega3.CashierReportInItem();
            LanneniaMega3.CashierReportOutItem cashierReportOutItem = new LanneniaMega3.CashierReportOutItem();
            ReportOutMsg reportOutMsg = new ReportOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillCashierReportInItem(ref cashierReportInItem, request);
                //start
                Task taskCashierReport = Task.Run(() =>
                {
                    // The report parameters are passed with no cast, while the in-item's numeric
                    // fields were narrowed to short in the fill step.
                    returnValue = _mobileDllWrapper.CashierReport(ref cashierReportInItem, ref cashierReportOutItem, request.IsDisplay, request.CharactersPerLine, request.TenantID);
                });
                await taskCashierReport;
                //fill output message 
                FillReportOutMsg(ref reportOutMsg, cashierReportOutItem.ErrorCode, cashierReportOutItem.ErrorMessage, cashierReportOutItem.ReceiptLines, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                reportOutMsg.Result = ReturnValue.IsError;
                reportOutMsg.ErrorMessage = reportOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"CashierReport() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return reportOutMsg;
        }

        /// <summary>
        /// Same flow as CashierReport, using the X report in-item and out-item.
        /// </summary>
        public override async Task<ReportOutMsg> XReport(ReportInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.XReportInItem xReportInItem = new LanneniaMega3.XReportInItem();
            LanneniaMega3.XReportOutItem xReportOutItem = new LanneniaMega3.XReportOutItem();
            ReportOutMsg reportOutMsg = new ReportOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillXReportInItem(ref xReportInItem, request);
                //start
                Task taskXReport = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.XReport(ref xReportInItem, ref xReportOutItem, request.IsDisplay, request.CharactersPerLine, request.TenantID);
                });
                await taskXReport;
                //fill output message 
                FillReportOutMsg(ref reportOutMsg, xReportOutItem.ErrorCode, xReportOutItem.ErrorMessage, xReportOutItem.ReceiptLines, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                reportOutMsg.Result = ReturnValue.IsError;
                reportOutMsg.ErrorMessage = reportOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"XReport() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return reportOutMsg;
        }

        /// <summary>
        /// Same field set as FillCashierReportInItem, including the StartDate and EndDate range,
        /// copied without conversion.
        /// </summary>
        private static void FillXReportInItem(ref LanneniaMega3.XReportInItem inItem, ReportInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.SMS = request.SMS ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StartDate = request.StartDate;
            inItem.EndDate = request.EndDate;
        }

        /// <summary>
        /// Same flow as CashierReport for the article sales report.
        /// </summary>
        public override async Task<ReportOutMsg> ArticleSaleReport(ReportInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.ArticleSaleReportInItem articleSaleReportInItem = new LanneniaMega3.ArticleSaleReportInItem();
            LanneniaMega3.ArticleSaleReportOutItem articleSaleReportOutItem = new LanneniaMega3.ArticleSaleReportOutItem();
            ReportOutMsg reportOutMsg = new ReportOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillArticleSaleReportInItem(ref articleSaleReportInItem, request);
                //start
                Task taskArticleSaleReport = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.ArticleSaleReport(ref articleSaleReportInItem, ref articleSaleReportOutItem, request.IsDisplay, request.CharactersPerLine, request.TenantID);
                });
                await taskArticleSaleReport;
                //fill output message 
                FillReportOutMsg(ref reportOutMsg, articleSaleReportOutItem.ErrorCode, articleSaleReportOutItem.ErrorMessage, articleSaleReportOutItem.ReceiptLines, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                reportOutMsg.Result = ReturnValue.IsError;
                reportOutMsg.ErrorMessage = reportOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"ArticleSaleReport() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return reportOutMsg;
        }

        /// <summary>
        /// Same flow as CashierReport for the article stock report. Its in-item takes a stock
        /// center instead of a date range.
        /// </summary>
        public override async Task<ReportOutMsg> ArticleStockReport(ReportInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.ArticleStockReportInItem articleStockReportInItem = new LanneniaMega3.ArticleStockReportInItem();
            LanneniaMega3.ArticleStockReportOutItem articleStockReportOutItem = new LanneniaMega3.ArticleStockReportOutItem();
            ReportOutMsg reportOutMsg = new ReportOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillArticleStockReportInItem(ref articleStockReportInItem, request);
                //start
                Task taskArticleStockReport = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.ArticleStockReport(ref articleStockReportInItem, ref articleStockReportOutItem, request.IsDisplay, request.CharactersPerLine, request.TenantID);
                });
                await taskArticleStockReport;
                //fill output message 
                FillReportOutMsg(ref reportOutMsg, articleStockReportOutItem.ErrorCode, articleStockReportOutItem.ErrorMessage, articleStockReportOutItem.ReceiptLines, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                reportOutMsg.Result = ReturnValue.IsError;
                reportOutMsg.ErrorMessage = reportOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"ArticleStockReport() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return reportOutMsg;
        }

        /// <summary>
        /// Same flow as CashierReport for the account report.
        /// </summary>
        public override async Task<ReportOutMsg> AccountReport(ReportInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.AccountReportInItem accountReportInItem = new LanneniaMega3.AccountReportInItem();
            LanneniaMega3.AccountReportOutItem accountReportOutItem = new LanneniaMega3.AccountReportOutItem();
            ReportOutMsg reportOutMsg = new ReportOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillAccountReportInItem(ref accountReportInItem, request);
                //start
                Task taskAccountReport = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.AccountReport(ref accountReportInItem, ref accountReportOutItem, request.IsDisplay, request.CharactersPerLine, request.TenantID);
                });
                await taskAccountReport;
                //fill output message 
                FillReportOutMsg(ref reportOutMsg, accountReportOutItem.ErrorCode, accountReportOutItem.ErrorMessage, accountReportOutItem.ReceiptLines, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                reportOutMsg.Result = ReturnValue.IsError;
                reportOutMsg.ErrorMessage = reportOutMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"AccountReport() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return reportOutMsg;
        }

        /// <summary>
        /// Copies the shared ReportInMsg fields. Numeric fields narrow unchecked to short, and the
        /// dates are passed through unchanged.
        /// </summary>
        private static void FillCashierReportInItem(ref LanneniaMega3.CashierReportInItem inItem, ReportInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.SMS = request.SMS ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StartDate = request.StartDate;
            inItem.EndDate = request.EndDate;
        }

        private static void FillArticleSaleReportInItem(ref LanneniaMega3.ArticleSaleReportInItem inItem, ReportInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.SMS = request.SMS ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StartDate = request.StartDate;
            inItem.EndDate = request.EndDate;
        }

        /// <summary>
        /// The only report filler that sets StockCenterNr and leaves out StartDate and EndDate, so
        /// any dates in the request are ignored for this report.
        /// </summary>
        private static void FillArticleStockReportInItem(ref LanneniaMega3.ArticleStockReportInItem inItem, ReportInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.SMS = request.SMS ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StockCenterNr = (short)request.StockCenterNr;
        }

        private static void FillAccountReportInItem(ref LanneniaMega3.AccountReportInItem inItem, ReportInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.Email = request.Email ?? "";
            inItem.ReceiptPrinterName = request.ReceiptPrinterName ?? "";
            inItem.SMS = request.SMS ?? "";
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.ToReceiptPrinter = (short)request.ToReceiptPrinter;
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.StartDate = request.StartDate;
            inItem.EndDate = request.EndDate;
        }

        /// <summary>
        /// Unlike the receipt helpers, this checks for null before reading Length, so a missing
        /// array is skipped without an exception. Text has no fallback, so a null line text still
        /// throws into the catch, and lines copied before it stay in the reply.
        /// </summary>
        private void FillReportOutMsg(ref ReportOutMsg outMsg, short errorCode, string errorMessage, LanneniaMega3.ReceiptText[] receiptLines, LanneniaMega3.ReturnValue returnValue)
        {
            outMsg.ErrorCode = errorCode;
            outMsg.ErrorMessage = string.IsNullOrEmpty(errorMessage) ? "" : errorMessage;
            outMsg.Result = returnValue == LanneniaMega3.ReturnValue.IsOk ? ReturnValue.IsOk : ReturnValue.IsError;
            try
            {
                if (receiptLines != null && receiptLines.Length > 0)
                {
                    foreach (var item in receiptLines)
                    {
                        var t = new PosServiceApi.MobileDllGrpc.V1.ReceiptText
                        {
                            Bold = item.Bold,
                            Text = item.Text,
                            UnderLine = item.UnderLine
                        };
                        outMsg.ReceiptLines.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("FillReportOutMsg: receiptLines -> " + e.Message);
            }
        }

        /// <summary>
        /// Runs a maintenance command on department data, in the same shape as
        /// GiftHeaderMaintenance.
        /// </summary>
        public override async Task<MaintenanceOutMsg> DepartmentMaintenance(MaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.DepartmentMaintenanceInItem departmentMaintenanceIn = new LanneniaMega3.DepartmentMaintenanceInItem();
            LanneniaMega3.DepartmentMaintenanceOutItem departmentMaintenanceOut = new LanneniaMega3.DepartmentMaintenanceOutItem();
            MaintenanceOutMsg departmentMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillDepartmentMaintenanceInItem(ref departmentMaintenanceIn, request);
                //start
                Task taskDepartmentMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.DepartmentMaintenance(ref departmentMaintenanceIn, ref departmentMaintenanceOut, request.TenantID);
                });
                await taskDepartmentMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref departmentMaintenanceMsg, departmentMaintenanceOut.ErrorCode, departmentMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                departmentMaintenanceMsg.Result = ReturnValue.IsError;
                departmentMaintenanceMsg.ErrorMessage = departmentMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"DepartmentMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return departmentMaintenanceMsg;
        }

        /// <summary>
        /// Uses the loop-and-catch way of converting Fields, so a failure is logged at debug level
        /// and the partial list is still sent.
        /// </summary>
        private void FillDepartmentMaintenanceInItem(ref LanneniaMega3.DepartmentMaintenanceInItem inItem, MaintenanceInMsg request)
        {
            List<LanneniaMega3.TableFields> fieldsList = new List<LanneniaMega3.TableFields>();
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Code = request.Code ?? "";
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            try
            {
                if (request.Fields.Count > 0)
                {
                    foreach (var item in request.Fields)
                    {
                        var t = NewTableFieldsFromMsg(item);
                        fieldsList.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogDebug("FillDepartmentMaintenanceInItem: request.Fields -> " + e.Message);
            }
            inItem.Fields = fieldsList.Count > 0 ? fieldsList.ToArray() : null;
        }

        /// <summary>
        /// Runs a maintenance command on subdepartment data, in the same shape as
        /// DepartmentMaintenance.
        /// </summary>
        public override async Task<MaintenanceOutMsg> SubdepartmentMaintenance(MaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.SubdepartmentMaintenanceInItem subdepartmentMaintenanceIn = new LanneniaMega3.SubdepartmentMaintenanceInItem();
            LanneniaMega3.SubdepartmentMaintenanceOutItem subdepartmentMaintenanceOut = new LanneniaMega3.SubdepartmentMaintenanceOutItem();
            MaintenanceOutMsg subdepartmentMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillSubdepartmentMaintenanceInItem(ref subdepartmentMaintenanceIn, request);
                //start
                Task taskSubdepartmentMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.SubdepartmentMaintenance(ref subdepartmentMaintenanceIn, ref subdepartmentMaintenanceOut, request.TenantID);
                });
                await taskSubdepartmentMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref subdepartmentMaintenanceMsg, subdepartmentMaintenanceOut.ErrorCode, subdepartmentMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                subdepartmentMaintenanceMsg.Result = ReturnValue.IsError;
                subdepartmentMaintenanceMsg.ErrorMessage = subdepartmentMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"SubdepartmentMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return subdepartmentMaintenanceMsg;
        }

        private void FillSubdepartmentMaintenanceInItem(ref LanneniaMega3.SubdepartmentMaintenanceInItem inItem, MaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Code = request.Code ?? "";
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            // NewTableFieldsArrayFromMsg has no catch, so a conversion failure reaches the RPC's
            // catch and the reply is IsError, instead of being logged and skipped.
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Runs a maintenance command on article data, in the same shape as the other maintenance
        /// RPCs.
        /// </summary>
        public override async Task<MaintenanceOutMsg> ArticleMaintenance(MaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.ArticleMaintenanceInItem articleMaintenanceIn = new LanneniaMega3.ArticleMaintenanceInItem();
            LanneniaMega3.ArticleMaintenanceOutItem articleMaintenanceOut = new LanneniaMega3.ArticleMaintenanceOutItem();
            MaintenanceOutMsg articleMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillArticleMaintenanceInItem(ref articleMaintenanceIn, request);
                //start
                Task taskArticleMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.ArticleMaintenance(ref articleMaintenanceIn, ref articleMaintenanceOut, request.TenantID);
                });
                await taskArticleMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref articleMaintenanceMsg, articleMaintenanceOut.ErrorCode, articleMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                articleMaintenanceMsg.Result = ReturnValue.IsError;
                articleMaintenanceMsg.ErrorMessage = articleMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"ArticleMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return articleMaintenanceMsg;
        }

        private void FillArticleMaintenanceInItem(ref LanneniaMega3.ArticleMaintenanceInItem inItem, MaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Code = request.Code ?? "";
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Runs a maintenance command on one-shot button data, identified by Number, Level and
        /// Terminal. The in-item and out-item type names use the singular Button.
        /// </summary>
        public override async Task<MaintenanceOutMsg> OneShotButtonsMaintenance(OneShotButtonsMaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.OneShotButtonMaintenanceInItem oneShotButtonsMaintenanceIn = new LanneniaMega3.OneShotButtonMaintenanceInItem();
            LanneniaMega3.OneShotButtonMaintenanceOutItem oneShotButtonsMaintenanceOut = new LanneniaMega3.OneShotButtonMaintenanceOutItem();
            MaintenanceOutMsg oneShotButtonsMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillOneShotButtonsMaintenanceInItem(ref oneShotButtonsMaintenanceIn, request);
                //start
                Task taskOneShotButtonsMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.OneShotButtonsMaintenance(ref oneShotButtonsMaintenanceIn, ref oneShotButtonsMaintenanceOut, request.TenantID);
                });
                await taskOneShotButtonsMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref oneShotButtonsMaintenanceMsg, oneShotButtonsMaintenanceOut.ErrorCode, oneShotButtonsMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                oneShotButtonsMaintenanceMsg.Result = ReturnValue.IsError;
                oneShotButtonsMaintenanceMsg.ErrorMessage = oneShotButtonsMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"OneShotButtonsMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return oneShotButtonsMaintenanceMsg;
        }

        private void FillOneShotButtonsMaintenanceInItem(ref LanneniaMega3.OneShotButtonMaintenanceInItem inItem, OneShotButtonsMaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            // Number is copied without a cast, while Level and Terminal narrow unchecked to short.
            // Terminal and TerminalNr are filled from separate request fields.
            inItem.Number = request.Number;
            inItem.Level = (short)request.Level;
            inItem.Terminal = (short)request.Terminal;
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Runs a maintenance command on cashier data, in the same shape as ArticleMaintenance.
        /// </summary>
        public override async Task<MaintenanceOutMsg> CashierMaintenance(MaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.CashierMaintenanceInItem cashierMaintenanceIn = new LanneniaMega3.CashierMaintenanceInItem();
            LanneniaMega3.CashierMaintenanceOutItem cashierMaintenanceOut = new LanneniaMega3.CashierMaintenanceOutItem();
            MaintenanceOutMsg cashierMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillCashierMaintenanceInItem(ref cashierMaintenanceIn, request);
                //start
                Task taskCashierMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.CashierMaintenance(ref cashierMaintenanceIn, ref cashierMaintenanceOut, request.TenantID);
                });
                await taskCashierMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref cashierMaintenanceMsg, cashierMaintenanceOut.ErrorCode, cashierMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                cashierMaintenanceMsg.Result = ReturnValue.IsError;
                cashierMaintenanceMsg.ErrorMessage = cashierMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"CashierMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return cashierMaintenanceMsg;
        }

        private void FillCashierMaintenanceInItem(ref LanneniaMega3.CashierMaintenanceInItem inItem, MaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Code = request.Code ?? "";
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Runs a maintenance command on financial data, with a request type that carries Number
        /// and Terminal instead of Code.
        /// </summary>
        public override async Task<MaintenanceOutMsg> FinancialMaintenance(FinancialMaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.FinancialMaintenanceInItem financialMaintenanceIn = new LanneniaMega3.FinancialMaintenanceInItem();
            LanneniaMega3.FinancialMaintenanceOutItem financialMaintenanceOut = new LanneniaMega3.FinancialMaintenanceOutItem();
            MaintenanceOutMsg financialMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillFinancialMaintenanceInItem(ref financialMaintenanceIn, request);
                //start
                Task taskFinancialMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.FinancialMaintenance(ref financialMaintenanceIn, ref financialMaintenanceOut, request.TenantID);
                });
                await taskFinancialMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref financialMaintenanceMsg, financialMaintenanceOut.ErrorCode, financialMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                financialMaintenanceMsg.Result = ReturnValue.IsError;
                financialMaintenanceMsg.ErrorMessage = financialMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"FinancialMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return financialMaintenanceMsg;
        }

        private void FillFinancialMaintenanceInItem(ref LanneniaMega3.FinancialMaintenanceInItem inItem, FinancialMaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            // Unlike the one-shot button filler, Number narrows unchecked to short here, so 70000
            // arrives as 4464.
            inItem.Number = (short)request.Number;
            inItem.Terminal = (short)request.Terminal;
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Takes the same FinancialMaintenanceInMsg request type as FinancialMaintenance but fills
        /// the discount in-item and calls the discount method.
        /// </summary>
        public override async Task<MaintenanceOutMsg> DiscountMaintenance(FinancialMaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.DiscountMaintenanceInItem discountMaintenanceIn = new LanneniaMega3.DiscountMaintenanceInItem();
            LanneniaMega3.DiscountMaintenanceOutItem discountMaintenanceOut = new LanneniaMega3.DiscountMaintenanceOutItem();
            MaintenanceOutMsg discountMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillDiscountMaintenanceInItem(ref discountMaintenanceIn, request);
                //start
                Task taskDiscountMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.DiscountMaintenance(ref discountMaintenanceIn, ref discountMaintenanceOut, request.TenantID);
                });
                await taskDiscountMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref discountMaintenanceMsg, discountMaintenanceOut.ErrorCode, discountMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                discountMaintenanceMsg.Result = ReturnValue.IsError;
                discountMaintenanceMsg.ErrorMessage = discountMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"DiscountMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return discountMaintenanceMsg;
        }

        private void FillDiscountMaintenanceInItem(ref LanneniaMega3.DiscountMaintenanceInItem inItem, FinancialMaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Number = (short)request.Number;
            inItem.Terminal = (short)request.Terminal;
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Also takes FinancialMaintenanceInMsg, and fills the payment maintenance in-item with the
        /// same field mapping.
        /// </summary>
        public override async Task<MaintenanceOutMsg> PaymentMaintenance(FinancialMaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.PaymentMaintenanceInItem paymentMaintenanceIn = new LanneniaMega3.PaymentMaintenanceInItem();
            LanneniaMega3.PaymentMaintenanceOutItem paymentMaintenanceOut = new LanneniaMega3.PaymentMaintenanceOutItem();
            MaintenanceOutMsg paymentMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillPaymentMaintenanceInItem(ref paymentMaintenanceIn, request);
                //start
                Task taskPaymentMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.PaymentMaintenance(ref paymentMaintenanceIn, ref paymentMaintenanceOut, request.TenantID);
                });
                await taskPaymentMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref paymentMaintenanceMsg, paymentMaintenanceOut.ErrorCode, paymentMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                paymentMaintenanceMsg.Result = ReturnValue.IsError;
                paymentMaintenanceMsg.ErrorMessage = paymentMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"PaymentMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return paymentMaintenanceMsg;
        }

        private void FillPaymentMaintenanceInItem(ref LanneniaMega3.PaymentMaintenanceInItem inItem, FinancialMaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Number = (short)request.Number;
            inItem.Terminal = (short)request.Terminal;
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Runs a maintenance command on profit center data. Its request type is MaintenanceInMsg,
        /// keyed by Code.
        /// </summary>
        public override async Task<MaintenanceOutMsg> ProfitCenterMaintenance(MaintenanceInMsg request, ServerCallContext context)
        {
            var Start = Watch.Elapsed;
            LanneniaMega3.ProfitCenterMaintenanceInItem profitCenterMaintenanceIn = new LanneniaMega3.ProfitCenterMaintenanceInItem();
            LanneniaMega3.ProfitCenterMaintenanceOutItem profitCenterMaintenanceOut = new LanneniaMega3.ProfitCenterMaintenanceOutItem();
            MaintenanceOutMsg profitCenterMaintenanceMsg = new MaintenanceOutMsg();
            try
            {
                var returnValue = LanneniaMega3.ReturnValue.IsError;
                //prepare input data
                FillProfitCenterMaintenanceInItem(ref profitCenterMaintenanceIn, request);
                //start
                Task taskProfitCenterMaintenance = Task.Run(() =>
                {
                    returnValue = _mobileDllWrapper.ProfitCenterMaintenance(ref profitCenterMaintenanceIn, ref profitCenterMaintenanceOut, request.TenantID);
                });
                await taskProfitCenterMaintenance;
                //fill output message 
                FillMaintenanceOutMsg(ref profitCenterMaintenanceMsg, profitCenterMaintenanceOut.ErrorCode, profitCenterMaintenanceOut.ErrorMessage, returnValue);
            }
            catch (Exception e)
            {
                _logger.LogError(e.Message);
                if (e.InnerException != null)
                    _logger.LogError("innerException: " + e.InnerException.Message);
                profitCenterMaintenanceMsg.Result = ReturnValue.IsError;
                profitCenterMaintenanceMsg.ErrorMessage = profitCenterMaintenanceMsg.ErrorMessage + " -> Error: " + e.Message;
            }
            _logger.LogDebug($"ProfitCenterMaintenance() Time elapsed: {(Watch.Elapsed - Start).TotalMilliseconds} ms");
            return profitCenterMaintenanceMsg;
        }

        private void FillProfitCenterMaintenanceInItem(ref LanneniaMega3.ProfitCenterMaintenanceInItem inItem, MaintenanceInMsg request)
        {
            inItem.CashierNr = request.CashierNr ?? "";
            inItem.Code = request.Code ?? "";
            inItem.CommandType = request.CommandType;
            inItem.ConnectionString = request.ConnectionString ?? "";
            inItem.ProfitCenterNr = (short)request.ProfitCenterNr;
            inItem.TerminalNr = (short)request.TerminalNr;
            inItem.Fields = NewTableFieldsArrayFromMsg(request.Fields);
        }

        /// <summary>
        /// Converts a field sequence with LINQ and returns null for an empty result, matching how
        /// the loop-based fillers treat empty lists.
        /// </summary>
        private LanneniaMega3.TableFields[] NewTableFieldsArrayFromMsg(IEnumerable<TableFields> fields)
        {
            // Select on a null sequence throws ArgumentNullException, which would reach the
            // calling RPC's catch. Protobuf repeated fields read from a request are not null, so
            // an empty request list yields null here.
            var fieldsList = fields.Select(NewTableFieldsFromMsg).ToList();
            return fieldsList.Count > 0 ? fieldsList.ToArray() : null;
        }
    }
}

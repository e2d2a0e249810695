/*
 * Serializes every call into one LanneniaMega3.MobileDll instance behind a single lock, so calls
 * made through one wrapper never overlap. Operations take typed in/out items by reference and also
 * named values set on the instance before the call. Each operation wrapper therefore sets
 * TenantID, plus any extra named values, and then calls the component, all inside one lock, so
 * another thread cannot overwrite those values in between. The returned status is logged at debug
 * level after the lock is released. Run also swaps a successful run_report command for the
 * produced file name, and the report wrappers log every returned receipt line.
 */
using System;
using System.Linq;
using Grpc.Core;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

namespace PosServiceApi.Services
{
    /// <summary>
    /// Each wrapper owns its own component instance and its own lock, so serialization is per
    /// wrapper; only callers that share one wrapper are ordered against each other.
    /// </summary>
    public class MobileDllWrapper
    {

        /// <summary>
        /// The single component instance every method calls; every access to it below happens
        /// inside lock (syncLock).
        /// </summary>
        private readonly LanneniaMega3.MobileDll mobileDll;
        /// <summary>
        /// Receives the debug entries written after each operation and the errors caught while
        /// listing report lines.
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// The lock belongs to this instance, so it only orders calls made through this wrapper;
        /// each operation holds it for the whole set-values-then-call sequence.
        /// </summary>
        private object syncLock = new object();

        /// <summary>
        /// The component is created right away, so any exception thrown while creating it comes out
        /// of this constructor rather than out of the first call.
        /// </summary>
        public MobileDllWrapper(ILogger logger)
        {
            // The instance is created through the class type and kept through the
            // LanneniaMega3.MobileDll type, which every later call uses.
            mobileDll = new LanneniaMega3.MobileDllClass();
            this.logger = logger;
        }

        /// <summary>
        /// Sets one named string value on the component under the lock, which covers only this
        /// single call. The arguments are value parameters, so if the component reassigns them
        /// through ref, only these locals change and the caller's variables do not.
        /// </summary>
        internal void SetString(string parameterName, string parameterValue)
        {
            lock (syncLock)
            {
                mobileDll.SetString(ref parameterName, ref parameterValue);
            }
        }

        /// <summary>
        /// A "Long" here is a 32-bit int passed straight through; for example SetLong("Tip", 150)
        /// sends 150 as a 32-bit value.
        /// </summary>
        internal void SetLong(string parameterName, int parameterValue)
        {
            lock (syncLock)
            {
                mobileDll.SetLong(ref parameterName, ref parameterValue);
            }
        }

        /// <summary>
        /// An "Integer" value is a 16-bit Int16, so callers must fit it into -32768 to 32767 before
        /// calling.
        /// </summary>
        internal void SetInteger(string parameterName, Int16 parameterValue)
        {
            lock (syncLock)
            {
                mobileDll.SetInteger(ref parameterName, ref parameterValue);
            }
        }

        /// <summary>
        /// Reads a named string value under the lock. The name is taken by ref and handed on by
        /// ref, so any change the component makes to it reaches the caller's variable.
        /// </summary>
        internal string GetString(ref string parameterName)
        {
            string returnValue;
            // The result is copied to a local inside the lock so the return happens after the lock
            // is released.
            lock (syncLock)
            {
                returnValue = mobileDll.GetString(ref parameterName);
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as GetString, returning the 32-bit value the component gives for that name;
        /// it pairs with SetLong.
        /// </summary>
        internal int GetLong(ref string parameterName)
        {
            int returnValue;
            lock (syncLock)
            {
                returnValue = mobileDll.GetLong(ref parameterName);
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern for the 16-bit Integer kind; it pairs with SetInteger the way GetLong pairs
        /// with SetLong.
        /// </summary>
        internal Int16 GetInteger(ref string parameterName)
        {
            Int16 returnValue;
            lock (syncLock)
            {
                returnValue = mobileDll.GetInteger(ref parameterName);
            }
            return returnValue;
        }

        /// <summary>
        /// Runs a named command for one tenant and returns the component's success flag. methodName
        /// is both input and output: after a successful run_report call it holds the report file
        /// name instead of the command. Example: "run_report\tdaily" with Run returning true comes
        /// back as the ReportFile value; with Run returning false it keeps whatever the call left
        /// in it.
        /// </summary>
        internal bool Run(ref string methodName, string tenantID)
        {
            bool returnValue;
            lock (syncLock)
            {
                // TenantID is set inside the same lock as Run, so no other request can change it
                // between setting and running.
                var parameterName = "TenantID"; var parameterValue = tenantID; mobileDll.SetString(ref parameterName, ref parameterValue);
                // Run takes methodName by ref, so the tab check below works on the name as it
                // stands after the call.
                returnValue = mobileDll.Run(ref methodName);
                // Post-processing happens only on success; a false result leaves the name as the
                // component call left it.
                if (returnValue)
                {
                    // strip off everything from the tab character on, if there is one
                    // IndexOf returns -1 when there is no tab, and then the whole name is kept.
                    // For example, "run_report\tdaily" gives "run_report", while "run_report"
                    // stays "run_report".
                    var indexOfTabCharacter = methodName.IndexOf('\t');
                    // Substring(0, index) keeps only the characters before the tab; a tab at
                    // position 0 gives an empty name, which matches no case.
                    string methodWithoutArguments = indexOfTabCharacter > -1 ? methodName.Substring(0, indexOfTabCharacter) : methodName;
                    // Only run_report has post-processing; any other command name falls through
                    // and methodName stays as Run left it.
                    switch (methodWithoutArguments)
                    {
                        // The match is exact and case-sensitive, so "Run_Report" would not take
                        // this branch.
                        case "run_report":
                            // ReportFile is read while the lock is still held, so it belongs to
                            // this Run call and not to one made by another request.
                            var parameterName1 = "ReportFile"; var pdfFileName = mobileDll.GetString(ref parameterName1);
                            // The file name is logged before it replaces methodName, so the log
                            // shows exactly what the caller will receive.
                            logger.LogDebug($"RunReportPdf: PDFFileName={pdfFileName}");
                            // Because methodName is a ref parameter, the caller gets the file name
                            // back in the variable it passed in.
                            methodName = pdfFileName;//replace the runreport with the generated pdf file name
                            break;
                    }

                }
            }
            // The flag is returned after the lock is released; unlike the typed operations, no
            // status log is written here.
            return returnValue;
        }

        /// <summary>
        /// Asks the component whether it supports a command name, under the lock. The name is
        /// passed by ref and comes back as the component leaves it. No TenantID is set before this
        /// call.
        /// </summary>
        internal bool Supports(ref string methodName)
        {
            bool returnValue;
            lock (syncLock)
            {
                returnValue = mobileDll.Supports(ref methodName);
            }
            return returnValue;
        }

        /// <summary>
        /// Prints a receipt for one tenant. Like every typed operation below, it sets TenantID and
        /// calls the component inside one lock, then logs the status outside it. inItem and outItem
        /// are ref, so what the component writes to them reaches the caller.
        /// </summary>
        internal LanneniaMega3.ReturnValue PrintReceipt(ref LanneniaMega3.PrintReceiptInItem inItem, ref LanneniaMega3.PrintReceiptOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                // The name goes into a local because the component's SetString takes it by ref,
                // and a string literal cannot be passed by ref.
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                // The status is captured here so the lock can be released before logging.
                returnValue = mobileDll.PrintReceipt(ref inItem, ref outItem);
            }
            // Logging after the lock means a slow log sink does not hold up other requests waiting
            // on syncLock.
            logger.LogDebug($"after mobileDll.PrintReceipt(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Same set-tenant-then-call sequence as PrintReceipt, using the GC receipt item types.
        /// </summary>
        internal LanneniaMega3.ReturnValue PrintGCReceipt(ref LanneniaMega3.PrintGCReceiptInItem inItem, ref LanneniaMega3.PrintGCReceiptOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.PrintGCReceipt(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.PrintGCReceipt(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Order receipt version of the same sequence; only the in/out item types and the component
        /// method differ.
        /// </summary>
        internal LanneniaMega3.ReturnValue PrintOrderReceipt(ref LanneniaMega3.PrintOrderReceiptInItem inItem, ref LanneniaMega3.PrintOrderReceiptOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.PrintOrderReceipt(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.PrintOrderReceipt(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Price calculation through the same sequence; the component's results come back through
        /// outItem and the status through the return value.
        /// </summary>
        internal LanneniaMega3.ReturnValue CalculatePrice(ref LanneniaMega3.CalculatePriceInItem inItem, ref LanneniaMega3.CalculatePriceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.CalculatePrice(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.CalculatePrice(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Changes price and quantity with the same TenantID-then-call sequence under the lock.
        /// </summary>
        internal LanneniaMega3.ReturnValue ModifyPriceQty(ref LanneniaMega3.ModifyPriceQtyInItem inItem, ref LanneniaMega3.ModifyPriceQtyOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.ModifyPriceQty(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.ModifyPriceQty(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Releases nothing: mobileDll stays referenced, and the class does not declare
        /// IDisposable, so this runs only when called directly.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Places an order for one tenant, optionally with a tip sent as the 32-bit Tip value
        /// before the order call.
        /// </summary>
        internal LanneniaMega3.ReturnValue PlaceOrder(ref LanneniaMega3.PlaceOrderInItem inItem, ref LanneniaMega3.PlaceOrderOutItem outItem, string tenantID, int tipAmount)
        {
            LanneniaMega3.ReturnValue returnValue;

            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                // Tip is set only for a positive amount: tipAmount 150 sets Tip to 150, while 0 or
                // -5 sets nothing in this call.
                if (tipAmount > 0)
                {
                    // parameterName is reused for the second name; SetString has already returned,
                    // so the earlier name is no longer needed.
                    parameterName = "Tip";
                    // tipAmount is a value parameter, so passing it by ref to the component cannot
                    // change the caller's variable.
                    mobileDll.SetLong(ref parameterName, ref tipAmount);
                }
                // TenantID, Tip and this call all share one lock, so no other request can slip its
                // own values in between.
                returnValue = mobileDll.PlaceOrder(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.PlaceOrder(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Opens a guest check with the shared sequence: TenantID, then the component call, both
        /// under the lock.
        /// </summary>
        internal LanneniaMega3.ReturnValue OpenGuestCheck(ref LanneniaMega3.OpenGuestCheckInItem inItem, ref LanneniaMega3.OpenGuestCheckOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.OpenGuestCheck(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.OpenGuestCheck(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Closes a guest check the same way; no named value other than TenantID is set.
        /// </summary>
        internal LanneniaMega3.ReturnValue CloseGuestCheck(ref LanneniaMega3.CloseGuestCheckInItem inItem, ref LanneniaMega3.CloseGuestCheckOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.CloseGuestCheck(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.CloseGuestCheck(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Opening a sales order follows the shared sequence unchanged, and its status is logged
        /// after the lock is released.
        /// </summary>
        internal LanneniaMega3.ReturnValue OpenSalesOrder(ref LanneniaMega3.OpenSalesOrderInItem inItem, ref LanneniaMega3.OpenSalesOrderOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.OpenSalesOrder(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.OpenSalesOrder(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Closing a sales order mirrors OpenSalesOrder, with the close item types.
        /// </summary>
        internal LanneniaMega3.ReturnValue CloseSalesOrder(ref LanneniaMega3.CloseSalesOrderInItem inItem, ref LanneniaMega3.CloseSalesOrderOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.CloseSalesOrder(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.CloseSalesOrder(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Goods received uses the same sequence; the caller sees the component's output through
        /// the ref outItem.
        /// </summary>
        internal LanneniaMega3.ReturnValue GoodsReceived(ref LanneniaMega3.GoodsReceivedInItem inItem, ref LanneniaMega3.GoodsReceivedOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.GoodsReceived(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.GoodsReceived(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Inventory call under the lock after TenantID is set; nothing else is prepared
        /// beforehand.
        /// </summary>
        internal LanneniaMega3.ReturnValue Inventory(ref LanneniaMega3.InventoryInItem inItem, ref LanneniaMega3.InventoryOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.Inventory(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.Inventory(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Waste call, same TenantID-then-call sequence.
        /// </summary>
        internal LanneniaMega3.ReturnValue Waste(ref LanneniaMega3.WasteInItem inItem, ref LanneniaMega3.WasteOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.Waste(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.Waste(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Stock movement call, same sequence; the status is logged only after the lock is
        /// released.
        /// </summary>
        internal LanneniaMega3.ReturnValue StockMovement(ref LanneniaMega3.StockMovementInItem inItem, ref LanneniaMega3.StockMovementOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.StockMovement(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.StockMovement(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Splits a basket; the component's result for the split reaches the caller through the ref
        /// outItem.
        /// </summary>
        internal LanneniaMega3.ReturnValue SplitBasket(ref LanneniaMega3.SplitBasketInItem inItem, ref LanneniaMega3.SplitBasketOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.SplitBasket(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.SplitBasket(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Plain logging call. LoggingCancelReceipt calls the same component method after setting
        /// three more named values.
        /// </summary>
        internal LanneniaMega3.ReturnValue Logging(ref LanneniaMega3.LoggingInItem inItem, ref LanneniaMega3.LoggingOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.Logging(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.Logging(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Hold-order call, made after TenantID is set under the same lock.
        /// </summary>
        internal LanneniaMega3.ReturnValue HoldOrderFromKDS(ref LanneniaMega3.HoldOrderFromKDSInItem inItem, ref LanneniaMega3.HoldOrderFromKDSOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                returnValue = mobileDll.HoldOrderFromKDS(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.HoldOrderFromKDS(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Calls the same component Logging method as Logging, but first sets TransactionType, GCId
        /// and OrderID. gCId and orderID are value parameters, so passing them by ref cannot alter
        /// the caller's variables.
        /// </summary>
        internal LanneniaMega3.ReturnValue LoggingCancelReceipt(ref LanneniaMega3.LoggingInItem inItem, ref LanneniaMega3.LoggingOutItem outItem, string tenantID, int gCId, int orderID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                var parameterName2 = "TransactionType";
                // TransactionType is a 16-bit Integer value, so it goes through SetInteger; the
                // value is fixed here and not taken from the caller.
                Int16 parameterValue2 = 2;
                mobileDll.SetInteger(ref parameterName2, ref parameterValue2);
                // GCId and OrderID are 32-bit Long values, so they go through SetLong.
                var parameterName3 = "GCId";
                mobileDll.SetLong(ref parameterName3, ref gCId);
                var parameterName4 = "OrderID";
                mobileDll.SetLong(ref parameterName4, ref orderID);
                // All four named values and this call share one lock, so they stay tied to this
                // call.
                returnValue = mobileDll.Logging(ref inItem, ref outItem);
            }
            // The log text names both the component method and this wrapper, which tells these
            // entries apart from plain Logging ones.
            logger.LogDebug($"after mobileDll.Logging/CancelReceipt(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Gift header maintenance; only TenantID is set before the call.
        /// </summary>
        internal LanneniaMega3.ReturnValue GiftHeaderMaintenance(ref LanneniaMega3.GiftHeaderMaintenanceInItem inItem, ref LanneniaMega3.GiftHeaderMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.GiftHeaderMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.GiftHeaderMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Builds a cashier report for one tenant. Besides TenantID it sets IsDisplay and
        /// CharactersPerLine as 16-bit values, then calls the component under the lock, and
        /// afterwards logs the status and each returned receipt line. XReport, ArticleSaleReport,
        /// ArticleStockReport and AccountReport share this shape.
        /// </summary>
        internal LanneniaMega3.ReturnValue CashierReport(ref LanneniaMega3.CashierReportInItem inItem, ref LanneniaMega3.CashierReportOutItem outItem, int isDisplay, int charactersPerLine, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                var parameterName2 = "IsDisplay";
                // The int is narrowed to Int16; unless the build enables overflow checking,
                // out-of-range values wrap, so 1 stays 1 and 40000 becomes 40000 - 65536 = -25536.
                var parameterValue2 = (Int16)isDisplay;
                mobileDll.SetInteger(ref parameterName2, ref parameterValue2);
                var parameterName3 = "CharactersPerLine";
                // The line width is narrowed the same way: 42 passes unchanged, while 70000
                // becomes 4464.
                var parameterValue3 = (Int16)charactersPerLine;
                mobileDll.SetInteger(ref parameterName3, ref parameterValue3);

                returnValue = mobileDll.CashierReport(ref inItem, ref outItem);
            }
            // Logging starts after the lock is released and reads outItem, the caller's ref
            // variable, once the component call has finished with it.
            logger.LogDebug($"after mobileDll.CashierReport(...) call: returnValue={returnValue}");
            logger.LogDebug($"MobileDllWrapper: CashierReport - outItem.ReceiptLines:");
            // Enumeration is wrapped so that a failure, such as ReceiptLines being null, only
            // produces an error log and the status is still returned.
            try
            {
                // Each line's Text gets its own debug entry; an empty ReceiptLines logs nothing
                // after the header entry.
                foreach (var receiptText in outItem.ReceiptLines) logger.LogDebug($"Text={receiptText.Text}");
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace, and the exception is not
                // rethrown.
                logger.LogError($"MobileDllWrapper: CashierReport - outItem.ReceiptLines: Exception={ex.Message}");
            }
            // The status reflects the component call alone; a logging failure above never changes
            // it.
            return returnValue;
        }

        /// <summary>
        /// X report with the same steps as CashierReport: TenantID, IsDisplay and CharactersPerLine
        /// under the lock, then status and line logging outside it.
        /// </summary>
        internal LanneniaMega3.ReturnValue XReport(ref LanneniaMega3.XReportInItem inItem, ref LanneniaMega3.XReportOutItem outItem, int isDisplay, int charactersPerLine, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                var parameterName2 = "IsDisplay";
                var parameterValue2 = (Int16)isDisplay;
                mobileDll.SetInteger(ref parameterName2, ref parameterValue2);
                var parameterName3 = "CharactersPerLine";
                var parameterValue3 = (Int16)charactersPerLine;
                mobileDll.SetInteger(ref parameterName3, ref parameterValue3);

                returnValue = mobileDll.XReport(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.XReport(...) call: returnValue={returnValue}");
            logger.LogDebug($"MobileDllWrapper: XReport - outItem.ReceiptLines:");
            try
            {
                foreach (var receiptText in outItem.ReceiptLines) logger.LogDebug($"Text={receiptText.Text}");
            }
            catch (Exception ex)
            {
                logger.LogError($"MobileDllWrapper: XReport - outItem.ReceiptLines: Exception={ex.Message}");
            }
            return returnValue;
        }

        /// <summary>
        /// Article sale report; same steps and Int16 narrowing as CashierReport, with each returned
        /// line logged at debug level.
        /// </summary>
        internal LanneniaMega3.ReturnValue ArticleSaleReport(ref LanneniaMega3.ArticleSaleReportInItem inItem, ref LanneniaMega3.ArticleSaleReportOutItem outItem, int isDisplay, int charactersPerLine, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                var parameterName2 = "IsDisplay";
                var parameterValue2 = (Int16)isDisplay;
                mobileDll.SetInteger(ref parameterName2, ref parameterValue2);
                var parameterName3 = "CharactersPerLine";
                var parameterValue3 = (Int16)charactersPerLine;
                mobileDll.SetInteger(ref parameterName3, ref parameterValue3);

                returnValue = mobileDll.ArticleSaleReport(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.ArticleSaleReport(...) call: returnValue={returnValue}");
            logger.LogDebug($"MobileDllWrapper: ArticleSaleReport - outItem.ReceiptLines:");
            try
            {
                foreach (var receiptText in outItem.ReceiptLines) logger.LogDebug($"Text={receiptText.Text}");
            }
            catch (Exception ex)
            {
                logger.LogError($"MobileDllWrapper: ArticleSaleReport - outItem.ReceiptLines: Exception={ex.Message}");
            }
            return returnValue;
        }

        /// <summary>
        /// Article stock report; same shape. If ReceiptLines cannot be enumerated, the error is
        /// logged and the status is still returned.
        /// </summary>
        internal LanneniaMega3.ReturnValue ArticleStockReport(ref LanneniaMega3.ArticleStockReportInItem inItem, ref LanneniaMega3.ArticleStockReportOutItem outItem, int isDisplay, int charactersPerLine, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                var parameterName2 = "IsDisplay";
                var parameterValue2 = (Int16)isDisplay;
                mobileDll.SetInteger(ref parameterName2, ref parameterValue2);
                var parameterName3 = "CharactersPerLine";
                var parameterValue3 = (Int16)charactersPerLine;
                mobileDll.SetInteger(ref parameterName3, ref parameterValue3);

                returnValue = mobileDll.ArticleStockReport(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.ArticleStockReport(...) call: returnValue={returnValue}");
            logger.LogDebug($"MobileDllWrapper: ArticleStockReport - outItem.ReceiptLines:");
            try
            {
                foreach (var receiptText in outItem.ReceiptLines) logger.LogDebug($"Text={receiptText.Text}");
            }
            catch (Exception ex)
            {
                logger.LogError($"MobileDllWrapper: ArticleStockReport - outItem.ReceiptLines: Exception={ex.Message}");
            }
            return returnValue;
        }

        /// <summary>
        /// Account report; same shape as the other four report wrappers, including the narrowing of
        /// IsDisplay and CharactersPerLine.
        /// </summary>
        internal LanneniaMega3.ReturnValue AccountReport(ref LanneniaMega3.AccountReportInItem inItem, ref LanneniaMega3.AccountReportOutItem outItem, int isDisplay, int charactersPerLine, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);
                var parameterName2 = "IsDisplay";
                var parameterValue2 = (Int16)isDisplay;
                mobileDll.SetInteger(ref parameterName2, ref parameterValue2);
                var parameterName3 = "CharactersPerLine";
                var parameterValue3 = (Int16)charactersPerLine;
                mobileDll.SetInteger(ref parameterName3, ref parameterValue3);

                returnValue = mobileDll.AccountReport(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.AccountReport(...) call: returnValue={returnValue}");
            logger.LogDebug($"MobileDllWrapper: AccountReport - outItem.ReceiptLines:");
            try
            {
                foreach (var receiptText in outItem.ReceiptLines) logger.LogDebug($"Text={receiptText.Text}");
            }
            catch (Exception ex)
            {
                logger.LogError($"MobileDllWrapper: AccountReport - outItem.ReceiptLines: Exception={ex.Message}");
            }
            return returnValue;
        }

        /// <summary>
        /// Department maintenance: TenantID, then the call, both under the lock. Unlike the report
        /// wrappers, no display or width values are set.
        /// </summary>
        internal LanneniaMega3.ReturnValue DepartmentMaintenance(ref LanneniaMega3.DepartmentMaintenanceInItem inItem, ref LanneniaMega3.DepartmentMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.DepartmentMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.DepartmentMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Subdepartment maintenance, same sequence as DepartmentMaintenance.
        /// </summary>
        internal LanneniaMega3.ReturnValue SubdepartmentMaintenance(ref LanneniaMega3.SubdepartmentMaintenanceInItem inItem, ref LanneniaMega3.SubdepartmentMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.SubdepartmentMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.SubdepartmentMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Article maintenance: only TenantID is set before the call, and whatever the component
        /// writes to outItem reaches the caller.
        /// </summary>
        internal LanneniaMega3.ReturnValue ArticleMaintenance(ref LanneniaMega3.ArticleMaintenanceInItem inItem, ref LanneniaMega3.ArticleMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.ArticleMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.ArticleMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// One-shot button maintenance; the wrapper and component method names are plural while the
        /// item types are singular, and all are used as they stand.
        /// </summary>
        internal LanneniaMega3.ReturnValue OneShotButtonsMaintenance(ref LanneniaMega3.OneShotButtonMaintenanceInItem inItem, ref LanneniaMega3.OneShotButtonMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.OneShotButtonsMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.OneShotButtonsMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Cashier maintenance, same sequence; its status is logged after the lock is released.
        /// </summary>
        internal LanneniaMega3.ReturnValue CashierMaintenance(ref LanneniaMega3.CashierMaintenanceInItem inItem, ref LanneniaMega3.CashierMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.CashierMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.CashierMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Financial maintenance, made after TenantID is set under the same lock.
        /// </summary>
        internal LanneniaMega3.ReturnValue FinancialMaintenance(ref LanneniaMega3.FinancialMaintenanceInItem inItem, ref LanneniaMega3.FinancialMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.FinancialMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.FinancialMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Discount maintenance, same TenantID-then-call sequence.
        /// </summary>
        internal LanneniaMega3.ReturnValue DiscountMaintenance(ref LanneniaMega3.DiscountMaintenanceInItem inItem, ref LanneniaMega3.DiscountMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.DiscountMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.DiscountMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Payment maintenance, same sequence; outItem comes back by ref.
        /// </summary>
        internal LanneniaMega3.ReturnValue PaymentMaintenance(ref LanneniaMega3.PaymentMaintenanceInItem inItem, ref LanneniaMega3.PaymentMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.PaymentMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.PaymentMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

        /// <summary>
        /// Profit center maintenance, the last maintenance wrapper, with the same
        /// TenantID-then-call sequence.
        /// </summary>
        internal LanneniaMega3.ReturnValue ProfitCenterMaintenance(ref LanneniaMega3.ProfitCenterMaintenanceInItem inItem, ref LanneniaMega3.ProfitCenterMaintenanceOutItem outItem, string tenantID)
        {
            LanneniaMega3.ReturnValue returnValue;
            lock (syncLock)
            {
                var parameterName = "TenantID";
                var parameterValue = tenantID;
                mobileDll.SetString(ref parameterName, ref parameterValue);

                returnValue = mobileDll.ProfitCenterMaintenance(ref inItem, ref outItem);
            }
            logger.LogDebug($"after mobileDll.ProfitCenterMaintenance(...) call: returnValue={returnValue}");
            return returnValue;
        }

    }
}

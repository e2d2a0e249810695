// Stand-in for the POS engine's COM type library (LanneniaMega3): the interface of the engine object
// and its result values. The real engine is a Windows COM program that can't be had here.
namespace LanneniaMega3
{
    public enum ReturnValue
    {
        IsOk = 0,
        IsError = 1,
    }

    public interface MobileDll
    {
        void SetString(ref string parameterName, ref string parameterValue);
        void SetLong(ref string parameterName, ref int parameterValue);
        void SetInteger(ref string parameterName, ref short parameterValue);
        string GetString(ref string parameterName);
        int GetLong(ref string parameterName);
        short GetInteger(ref string parameterName);
        bool Run(ref string methodName);
        bool Supports(ref string methodName);
        ReturnValue PrintReceipt(ref PrintReceiptInItem inItem, ref PrintReceiptOutItem outItem);
        ReturnValue PrintGCReceipt(ref PrintGCReceiptInItem inItem, ref PrintGCReceiptOutItem outItem);
        ReturnValue PrintOrderReceipt(ref PrintOrderReceiptInItem inItem, ref PrintOrderReceiptOutItem outItem);
        ReturnValue CalculatePrice(ref CalculatePriceInItem inItem, ref CalculatePriceOutItem outItem);
        ReturnValue ModifyPriceQty(ref ModifyPriceQtyInItem inItem, ref ModifyPriceQtyOutItem outItem);
        ReturnValue PlaceOrder(ref PlaceOrderInItem inItem, ref PlaceOrderOutItem outItem);
        ReturnValue OpenGuestCheck(ref OpenGuestCheckInItem inItem, ref OpenGuestCheckOutItem outItem);
        ReturnValue CloseGuestCheck(ref CloseGuestCheckInItem inItem, ref CloseGuestCheckOutItem outItem);
        ReturnValue OpenSalesOrder(ref OpenSalesOrderInItem inItem, ref OpenSalesOrderOutItem outItem);
        ReturnValue CloseSalesOrder(ref CloseSalesOrderInItem inItem, ref CloseSalesOrderOutItem outItem);
        ReturnValue GoodsReceived(ref GoodsReceivedInItem inItem, ref GoodsReceivedOutItem outItem);
        ReturnValue Inventory(ref InventoryInItem inItem, ref InventoryOutItem outItem);
        ReturnValue Waste(ref WasteInItem inItem, ref WasteOutItem outItem);
        ReturnValue StockMovement(ref StockMovementInItem inItem, ref StockMovementOutItem outItem);
        ReturnValue SplitBasket(ref SplitBasketInItem inItem, ref SplitBasketOutItem outItem);
        ReturnValue Logging(ref LoggingInItem inItem, ref LoggingOutItem outItem);
        ReturnValue HoldOrderFromKDS(ref HoldOrderFromKDSInItem inItem, ref HoldOrderFromKDSOutItem outItem);
        ReturnValue GiftHeaderMaintenance(ref GiftHeaderMaintenanceInItem inItem, ref GiftHeaderMaintenanceOutItem outItem);
        ReturnValue CashierReport(ref CashierReportInItem inItem, ref CashierReportOutItem outItem);
        ReturnValue XReport(ref XReportInItem inItem, ref XReportOutItem outItem);
        ReturnValue ArticleSaleReport(ref ArticleSaleReportInItem inItem, ref ArticleSaleReportOutItem outItem);
        ReturnValue ArticleStockReport(ref ArticleStockReportInItem inItem, ref ArticleStockReportOutItem outItem);
        ReturnValue AccountReport(ref AccountReportInItem inItem, ref AccountReportOutItem outItem);
        ReturnValue DepartmentMaintenance(ref DepartmentMaintenanceInItem inItem, ref DepartmentMaintenanceOutItem outItem);
        ReturnValue SubdepartmentMaintenance(ref SubdepartmentMaintenanceInItem inItem, ref SubdepartmentMaintenanceOutItem outItem);
        ReturnValue ArticleMaintenance(ref ArticleMaintenanceInItem inItem, ref ArticleMaintenanceOutItem outItem);
        ReturnValue OneShotButtonsMaintenance(ref OneShotButtonMaintenanceInItem inItem, ref OneShotButtonMaintenanceOutItem outItem);
        ReturnValue CashierMaintenance(ref CashierMaintenanceInItem inItem, ref CashierMaintenanceOutItem outItem);
        ReturnValue FinancialMaintenance(ref FinancialMaintenanceInItem inItem, ref FinancialMaintenanceOutItem outItem);
        ReturnValue DiscountMaintenance(ref DiscountMaintenanceInItem inItem, ref DiscountMaintenanceOutItem outItem);
        ReturnValue PaymentMaintenance(ref PaymentMaintenanceInItem inItem, ref PaymentMaintenanceOutItem outItem);
        ReturnValue ProfitCenterMaintenance(ref ProfitCenterMaintenanceInItem inItem, ref ProfitCenterMaintenanceOutItem outItem);
    }
}

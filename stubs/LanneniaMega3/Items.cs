// Stand-in for the POS engine's COM type library (LanneniaMega3): the user types that the engine takes
// by ref, with the members that the service and its wrapper use. The real engine can't be had here.
using LoggingValue = PosServiceApi.MobileDllGrpc.V1.LoggingValue;
using MaintenanceCommandValue = PosServiceApi.MobileDllGrpc.V1.MaintenanceCommandValue;

namespace LanneniaMega3
{
    public struct ReceiptText
    {
        public string Text;
        public short Bold;
        public short UnderLine;
    }

    public struct NewItems
    {
        public short OrderItemType;
        public string Code, Description, Qty, Unit, Price, Reference;
        public short SetPrice, PrintToKitchen, NotPrint;
    }

    public struct SalesBasketItems
    {
        public int RowNr, CampaignQty, RowId, BatchId, ReferenceRowNr;
        public short OrderItemType, SubType, ProfitCenter, StockNr, Tax, NumberOfPrice, TakeAway, PrintToKitchen, PrintedToKitchen,
            UpdateStock, NotPrint, TicketNumber, DeliveryStatus, DiscountBlock, ReasonCode, CampaignBlock, NewPriceBlock, BonusBlock,
            PluType, NoCredit, ProfitCalculation, RowHeight, SetPrice, IsNewItems, ErrorCode;
        public string Code, Description, Description2, Amt, AmtVat0, Qty, Unit, NormalPrice, PurchPrice, Costprice, ArticleStock,
            Campaign, Code2, DeliveryQty, InsuranceNumber, DptNumber, SdptNumber, AccountNumber, DiscountSum, DiscountPercent,
            RowTotal, RowTotalVAT0, ProfitSum, ProfitPercent, StockUnit, CompareUnitQty, CompareUnit, PluGrp, PluDiscountGrp,
            Cashier, MediaId, CampaignTotal, CampaignAmt, ErrorMessage;
    }

    public struct ModifyPriceQtyItems
    {
        public int RowNr;
        public short IsDeleted, IsNewPrice, IsNewQty, IsNewDescription;
        public string Price, Qty, Description;
    }

    public struct PayItems
    {
        public short Code;
        public int Amt;
        public string Reference, TransactionNumber;
    }

    public struct TableFields
    {
        public string TableName, FieldName, FieldValue;
    }

    public struct PrintReceiptInItem
    {
        public string ConnectionString, CashierNr, SMS, Email, ReceiptPrinterName;
        public short TerminalNr, ToReceiptPrinter, CharactersPerLine, IsDisplay;
        public int JournalId;
    }

    public struct PrintGCReceiptInItem
    {
        public string ConnectionString, CashierNr, ReceiptPrinterName;
        public short TerminalNr, ToReceiptPrinter, CharactersPerLine;
        public int GCId;
    }

    public struct PrintOrderReceiptInItem
    {
        public string ConnectionString, CashierNr, ReceiptPrinterName, Email;
        public short TerminalNr, ToReceiptPrinter, CharactersPerLine;
        public int OrderID;
    }

    public struct PrintReceiptOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode, CharactersPerLine;
        public string ErrorMessage;
    }

    public struct PrintGCReceiptOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode, CharactersPerLine;
        public string ErrorMessage;
    }

    public struct PrintOrderReceiptOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode, CharactersPerLine;
        public string ErrorMessage;
    }

    public struct CalculatePriceInItem
    {
        public NewItems[] OrderItems;
        public SalesBasketItems[] JournalItems;
        public string ConnectionString, CashierNr, CustomerNr, POSState;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, IsRemoveCustomerNr, Training, TakeAway, NumberOfCustomer, AddVAT;
    }

    public struct CalculatePriceOutItem
    {
        public SalesBasketItems[] JournalItems;
        public string AmountDue, CurrencyName, ErrorMessage;
        public short ErrorCode;
    }

    public struct ModifyPriceQtyInItem
    {
        public SalesBasketItems[] JournalItems;
        public ModifyPriceQtyItems[] ModifyItems;
        public string ConnectionString, CashierNr, CustomerNr, POSState;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, Training, TakeAway, NumberOfCustomer, AddVAT;
    }

    public struct ModifyPriceQtyOutItem
    {
        public SalesBasketItems[] JournalItems;
        public string AmountDue, CurrencyName, ErrorMessage;
        public short ErrorCode;
    }

    public struct SplitBasketInItem
    {
        public SalesBasketItems[] JournalItems1, JournalItems2;
        public ModifyPriceQtyItems[] ModifyItems;
        public string ConnectionString, CashierNr, CustomerNr, POSState;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, Training, TakeAway, NumberOfCustomer, AddVAT;
    }

    public struct SplitBasketOutItem
    {
        public SalesBasketItems[] JournalItems1, JournalItems2;
        public string AmountDue1, AmountDue2, CurrencyName, ErrorMessage;
        public short ErrorCode;
    }

    public struct PlaceOrderInItem
    {
        public SalesBasketItems[] JournalItems;
        public PayItems[] PaymentItems;
        public string ConnectionString, CashierNr, CustomerNr;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, Training, TakeAway, NumberOfCustomer, HoldOrderFromKDS;
        public int VoidHeaderID, GCId, OrderID;
    }

    public struct PlaceOrderOutItem
    {
        public int StillToPay, ChangeBack, JournalId;
        public string CurrencyName, ErrorMessage;
        public short ErrorCode;
    }

    public struct OpenGuestCheckInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, GCTable, GCChair, GCLevel, NumberOfCustomer;
    }

    public struct OpenGuestCheckOutItem
    {
        public SalesBasketItems[] JournalItems;
        public int GCId;
        public string AmountDue, CustomerNr, CurrencyName, Description, ErrorMessage;
        public short Training, TakeAway, NumberOfCustomer, ErrorCode;
    }

    public struct CloseGuestCheckInItem
    {
        public SalesBasketItems[] JournalItems;
        public string ConnectionString, CashierNr, CustomerNr, Description;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, GCTable, GCChair, GCLevel, GCAppend, Training, TakeAway,
            NumberOfCustomer, HoldOrderFromKDS;
    }

    public struct CloseGuestCheckOutItem
    {
        public int GCId;
        public short GCTable, GCChair, GCLevel, ErrorCode;
        public string ErrorMessage;
    }

    public struct OpenSalesOrderInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, NumberOfCustomer;
        public int OrderID;
    }

    public struct OpenSalesOrderOutItem
    {
        public SalesBasketItems[] JournalItems;
        public int OrderID;
        public string AmountDue, CustomerNr, CurrencyName, Description, ErrorMessage;
        public short Training, TakeAway, NumberOfCustomer, ErrorCode;
    }

    public struct CloseSalesOrderInItem
    {
        public SalesBasketItems[] JournalItems;
        public string ConnectionString, CashierNr, CustomerNr, Description;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, OrderAppend, Training, TakeAway, NumberOfCustomer, HoldOrderFromKDS;
        public int OrderID;
    }

    public struct CloseSalesOrderOutItem
    {
        public int OrderID;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct GoodsReceivedInItem
    {
        public SalesBasketItems[] Articles;
        public string ConnectionString, CashierNr, SupplierNr, Description, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, Confirmed, IsOrder, Training, ToReceiptPrinter;
    }

    public struct GoodsReceivedOutItem
    {
        public ReceiptText[] ReceiptLines;
        public int GoodsReceivedId;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct InventoryInItem
    {
        public SalesBasketItems[] Articles;
        public string ConnectionString, CashierNr, Description, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, Confirmed, Training, OnGoingInventory, ToReceiptPrinter;
    }

    public struct InventoryOutItem
    {
        public ReceiptText[] ReceiptLines;
        public int InventoryId;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct WasteInItem
    {
        public SalesBasketItems[] Articles;
        public string ConnectionString, CashierNr, Description, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, ReasonNr, Confirmed, Training, ToReceiptPrinter;
    }

    public struct WasteOutItem
    {
        public ReceiptText[] ReceiptLines;
        public int WasteId;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct StockMovementInItem
    {
        public SalesBasketItems[] Articles;
        public string ConnectionString, CashierNr, Description, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterFromNr, ProfitCenterToNr, StockCenterFromNr, StockCenterToNr, Confirmed, Training,
            ToReceiptPrinter;
    }

    public struct StockMovementOutItem
    {
        public ReceiptText[] ReceiptLines;
        public int StockMoveId;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct LoggingInItem
    {
        public string ConnectionString, CashierNr, Description, Qty, Price;
        public short TerminalNr, ProfitCenterNr, StockCenterNr;
        public LoggingValue LoggingType;
    }

    public struct LoggingOutItem
    {
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct HoldOrderFromKDSInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, Training, TakeAway, IsHold;
    }

    public struct HoldOrderFromKDSOutItem
    {
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct CashierReportInItem
    {
        public string ConnectionString, CashierNr, SMS, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, ToReceiptPrinter;
        public int StartDate, EndDate;
    }

    public struct XReportInItem
    {
        public string ConnectionString, CashierNr, SMS, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, ToReceiptPrinter;
        public int StartDate, EndDate;
    }

    public struct ArticleSaleReportInItem
    {
        public string ConnectionString, CashierNr, SMS, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, ToReceiptPrinter;
        public int StartDate, EndDate;
    }

    public struct AccountReportInItem
    {
        public string ConnectionString, CashierNr, SMS, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, ToReceiptPrinter;
        public int StartDate, EndDate;
    }

    public struct ArticleStockReportInItem
    {
        public string ConnectionString, CashierNr, SMS, Email, ReceiptPrinterName;
        public short TerminalNr, ProfitCenterNr, StockCenterNr, ToReceiptPrinter;
    }

    public struct CashierReportOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct XReportOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct ArticleSaleReportOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct ArticleStockReportOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct AccountReportOutItem
    {
        public ReceiptText[] ReceiptLines;
        public short ErrorCode;
        public string ErrorMessage;
    }

    public struct GiftHeaderMaintenanceInItem
    {
        public string ConnectionString, CashierNr, Code;
        public short TerminalNr, ProfitCenterNr;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct DepartmentMaintenanceInItem
    {
        public string ConnectionString, CashierNr, Code;
        public short TerminalNr, ProfitCenterNr;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct SubdepartmentMaintenanceInItem
    {
        public string ConnectionString, CashierNr, Code;
        public short TerminalNr, ProfitCenterNr;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct ArticleMaintenanceInItem
    {
        public string ConnectionString, CashierNr, Code;
        public short TerminalNr, ProfitCenterNr;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct CashierMaintenanceInItem
    {
        public string ConnectionString, CashierNr, Code;
        public short TerminalNr, ProfitCenterNr;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct ProfitCenterMaintenanceInItem
    {
        public string ConnectionString, CashierNr, Code;
        public short TerminalNr, ProfitCenterNr;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct OneShotButtonMaintenanceInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, Level, Terminal;
        public int Number;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct FinancialMaintenanceInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, Number, Terminal;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct DiscountMaintenanceInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, Number, Terminal;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct PaymentMaintenanceInItem
    {
        public string ConnectionString, CashierNr;
        public short TerminalNr, ProfitCenterNr, Number, Terminal;
        public TableFields[] Fields;
        public MaintenanceCommandValue CommandType;
    }

    public struct GiftHeaderMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct DepartmentMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct SubdepartmentMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct ArticleMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct OneShotButtonMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct CashierMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct FinancialMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct DiscountMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct PaymentMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
    public struct ProfitCenterMaintenanceOutItem { public short ErrorCode; public string ErrorMessage; }
}

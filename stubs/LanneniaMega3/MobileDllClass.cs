// Stand-in for the POS engine's COM class (LanneniaMega3.MobileDllClass), a Windows COM program that
// can't be had here. It does plain work in memory: named parameters, baskets, placed journals, guest
// checks, sales orders, stock, a log and master data, its records kept apart per TenantID (the named
// parameter that the service's wrapper sets before every call). Basket amounts are decimal strings
// written with a point; payments, tips, still to pay and change are whole cents.
using System.Globalization;
using MaintenanceCommandValue = PosServiceApi.MobileDllGrpc.V1.MaintenanceCommandValue;

namespace LanneniaMega3
{
    public class MobileDllClass : MobileDll
    {
        private const string Currency = "EUR";
        private const int DefaultCharactersPerLine = 40;

        private readonly Dictionary<string, string> strings = new();
        private readonly Dictionary<string, int> longs = new();
        private readonly Dictionary<string, short> integers = new();
        private readonly Dictionary<string, Tenant> tenants = new();

        private class Tenant
        {
            public int LastId;
            public readonly Dictionary<int, Journal> Journals = new();
            public readonly Dictionary<int, GuestCheck> GuestChecks = new();
            public readonly Dictionary<int, List<SalesBasketItems>> SalesOrders = new();
            public readonly Dictionary<(short Center, string Code), decimal> Stock = new();
            public readonly Dictionary<string, string> ArticleNames = new();
            public readonly List<LoggingInItem> Log = new();
            public readonly Dictionary<short, short> Holds = new();
            public readonly Dictionary<string, List<TableFields>> MasterData = new();
        }

        private class Journal
        {
            public int Id, Date, Due, Tip, Change;
            public string Cashier;
            public List<SalesBasketItems> Rows;
            public PayItems[] Payments;
        }

        private class GuestCheck
        {
            public short Table, Chair, Level;
            public List<SalesBasketItems> Rows = new();
        }

        private Tenant Current
        {
            get
            {
                var tenantID = strings.GetValueOrDefault("TenantID", "");
                if (!tenants.TryGetValue(tenantID, out var tenant))
                    tenants[tenantID] = tenant = new Tenant();
                return tenant;
            }
        }

        public void SetString(ref string parameterName, ref string parameterValue) => strings[parameterName] = parameterValue;
        public void SetLong(ref string parameterName, ref int parameterValue) => longs[parameterName] = parameterValue;
        public void SetInteger(ref string parameterName, ref short parameterValue) => integers[parameterName] = parameterValue;
        public string GetString(ref string parameterName) => strings.GetValueOrDefault(parameterName, "");
        public int GetLong(ref string parameterName) => longs.GetValueOrDefault(parameterName);
        public short GetInteger(ref string parameterName) => integers.GetValueOrDefault(parameterName);

        /// <summary>Reads a named parameter that only the next call may use, and clears it.</summary>
        private int TakeLong(string parameterName) => longs.Remove(parameterName, out var value) ? value : 0;
        private short TakeInteger(string parameterName) => integers.Remove(parameterName, out var value) ? value : (short)0;

        public bool Supports(ref string methodName) => methodName.Split('\t')[0] == "run_report";

        /// <summary>"run_report\t&lt;report&gt;" writes a report file and sets ReportFile to its path.</summary>
        public bool Run(ref string methodName)
        {
            var parts = methodName.Split('\t', 2);
            if (parts[0] != "run_report")
                return false;
            var reportFile = Path.Combine(Path.GetTempPath(), $"report-{Guid.NewGuid():N}.txt");
            File.WriteAllText(reportFile, $"{(parts.Length > 1 ? parts[1] : "")}\nTenant: {strings.GetValueOrDefault("TenantID", "")}\nPrinted: {DateTime.Now:yyyy-MM-dd HH:mm}\n");
            strings["ReportFile"] = reportFile;
            return true;
        }

        public ReturnValue CalculatePrice(ref CalculatePriceInItem inItem, ref CalculatePriceOutItem outItem)
        {
            var rows = (inItem.JournalItems ?? []).ToList();
            foreach (var item in inItem.OrderItems ?? [])
            {
                if (!TryAmount(item.Qty, out var qty))
                    return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Qty '{item.Qty}' of {item.Code} is not a number");
                if (!TryAmount(item.Price, out var price))
                    return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Price '{item.Price}' of {item.Code} is not a number");
                rows.Add(new SalesBasketItems
                {
                    RowNr = NextRowNr(rows), OrderItemType = item.OrderItemType, Code = item.Code, Description = item.Description,
                    Qty = item.Qty, Unit = item.Unit, Amt = item.Price, RowTotal = Format(qty * price)
                });
            }
            outItem.JournalItems = rows.ToArray();
            outItem.AmountDue = Format(Total(rows));
            outItem.CurrencyName = Currency;
            return ReturnValue.IsOk;
        }

        public ReturnValue ModifyPriceQty(ref ModifyPriceQtyInItem inItem, ref ModifyPriceQtyOutItem outItem)
        {
            var rows = (inItem.JournalItems ?? []).ToList();
            foreach (var modify in inItem.ModifyItems ?? [])
            {
                var index = rows.FindIndex(row => row.RowNr == modify.RowNr);
                if (index < 0)
                    return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Row {modify.RowNr} is not in the journal");
                if (modify.IsDeleted != 0)
                {
                    rows.RemoveAt(index);
                    continue;
                }
                var row = rows[index];
                if (modify.IsNewPrice != 0) row.Amt = modify.Price;
                if (modify.IsNewQty != 0) row.Qty = modify.Qty;
                if (modify.IsNewDescription != 0) row.Description = modify.Description;
                if (!TryAmount(row.Qty, out var qty) || !TryAmount(row.Amt, out var price))
                    return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Qty '{row.Qty}' or price '{row.Amt}' of row {row.RowNr} is not a number");
                row.RowTotal = Format(qty * price);
                rows[index] = row;
            }
            outItem.JournalItems = rows.ToArray();
            outItem.AmountDue = Format(Total(rows));
            outItem.CurrencyName = Currency;
            return ReturnValue.IsOk;
        }

        public ReturnValue SplitBasket(ref SplitBasketInItem inItem, ref SplitBasketOutItem outItem)
        {
            var rows1 = (inItem.JournalItems1 ?? []).ToList();
            var rows2 = (inItem.JournalItems2 ?? []).ToList();
            foreach (var modify in inItem.ModifyItems ?? [])
            {
                var index = rows1.FindIndex(row => row.RowNr == modify.RowNr);
                if (index < 0)
                    return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Row {modify.RowNr} is not in the first basket");
                var moved = rows1[index];
                if (!TryAmount(moved.Qty, out var qty) || !TryAmount(moved.Amt, out var price) || !TryAmount(modify.IsNewQty != 0 ? modify.Qty : moved.Qty, out var movedQty))
                    return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"A quantity or price of row {modify.RowNr} is not a number");
                if (movedQty < qty)
                {
                    var rest = moved;
                    rest.Qty = (qty - movedQty).ToString(CultureInfo.InvariantCulture);
                    rest.RowTotal = Format((qty - movedQty) * price);
                    rows1[index] = rest;
                    moved.Qty = modify.Qty;
                    moved.RowTotal = Format(movedQty * price);
                }
                else
                    rows1.RemoveAt(index);
                moved.RowNr = NextRowNr(rows2);
                rows2.Add(moved);
            }
            outItem.JournalItems1 = rows1.ToArray();
            outItem.JournalItems2 = rows2.ToArray();
            outItem.AmountDue1 = Format(Total(rows1));
            outItem.AmountDue2 = Format(Total(rows2));
            outItem.CurrencyName = Currency;
            return ReturnValue.IsOk;
        }

        public ReturnValue PlaceOrder(ref PlaceOrderInItem inItem, ref PlaceOrderOutItem outItem)
        {
            var tenant = Current;
            var tip = TakeLong("Tip");
            if (inItem.JournalItems == null || inItem.JournalItems.Length == 0)
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, "The order has no journal rows");
            var payments = inItem.PaymentItems ?? [];
            var journal = new Journal
            {
                Id = ++tenant.LastId, Date = Today(), Tip = tip, Cashier = inItem.CashierNr ?? "", Rows = inItem.JournalItems.ToList()
            };
            journal.Due = Cents(Total(journal.Rows)) + tip;
            for (var i = 0; i < payments.Length; i++)
                if (string.IsNullOrEmpty(payments[i].TransactionNumber))
                    payments[i].TransactionNumber = $"{journal.Id}-{i + 1}";
            journal.Payments = payments.ToArray();
            var paid = payments.Sum(payment => payment.Amt);
            journal.Change = Math.Max(paid - journal.Due, 0);
            tenant.Journals[journal.Id] = journal;
            outItem.JournalId = journal.Id;
            outItem.StillToPay = Math.Max(journal.Due - paid, 0);
            outItem.ChangeBack = journal.Change;
            outItem.CurrencyName = Currency;
            return ReturnValue.IsOk;
        }

        public ReturnValue PrintReceipt(ref PrintReceiptInItem inItem, ref PrintReceiptOutItem outItem)
        {
            if (!Current.Journals.TryGetValue(inItem.JournalId, out var journal))
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Journal {inItem.JournalId} does not exist");
            var width = Width(inItem.CharactersPerLine);
            var lines = RowLines(width, $"Receipt {journal.Id}", journal.Rows);
            if (journal.Tip > 0)
                lines.Add(Line(width, "Tip", FormatCents(journal.Tip)));
            lines.Add(Line(width, "Total", FormatCents(journal.Due), 1));
            foreach (var payment in journal.Payments)
                lines.Add(Line(width, $"Payment {payment.Code} {payment.TransactionNumber}", FormatCents(payment.Amt)));
            lines.Add(Line(width, "Change", FormatCents(journal.Change)));
            outItem.ReceiptLines = lines.ToArray();
            outItem.CharactersPerLine = (short)width;
            return ReturnValue.IsOk;
        }

        public ReturnValue OpenGuestCheck(ref OpenGuestCheckInItem inItem, ref OpenGuestCheckOutItem outItem)
        {
            var (gcId, check) = GuestCheckAt(Current, inItem.GCTable, inItem.GCChair, inItem.GCLevel);
            var rows = check.Rows;
            outItem.GCId = gcId;
            outItem.JournalItems = rows.ToArray();
            outItem.AmountDue = Format(Total(rows));
            outItem.CurrencyName = Currency;
            return ReturnValue.IsOk;
        }

        public ReturnValue CloseGuestCheck(ref CloseGuestCheckInItem inItem, ref CloseGuestCheckOutItem outItem)
        {
            var (gcId, check) = GuestCheckAt(Current, inItem.GCTable, inItem.GCChair, inItem.GCLevel);
            if (inItem.GCAppend != 1)
                check.Rows.Clear();
            check.Rows.AddRange(inItem.JournalItems ?? []);
            outItem.GCId = gcId;
            outItem.GCTable = check.Table;
            outItem.GCChair = check.Chair;
            outItem.GCLevel = check.Level;
            return ReturnValue.IsOk;
        }

        /// <summary>The check at that table, chair and level with its GCId; a new empty check where there is none.</summary>
        private static (int GCId, GuestCheck Check) GuestCheckAt(Tenant tenant, short table, short chair, short level)
        {
            foreach (var (gcId, check) in tenant.GuestChecks)
                if (check.Table == table && check.Chair == chair && check.Level == level)
                    return (gcId, check);
            var newCheck = tenant.GuestChecks[++tenant.LastId] = new GuestCheck { Table = table, Chair = chair, Level = level };
            return (tenant.LastId, newCheck);
        }

        public ReturnValue OpenSalesOrder(ref OpenSalesOrderInItem inItem, ref OpenSalesOrderOutItem outItem)
        {
            if (!Current.SalesOrders.TryGetValue(inItem.OrderID, out var rows))
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Sales order {inItem.OrderID} does not exist");
            outItem.OrderID = inItem.OrderID;
            outItem.JournalItems = rows.ToArray();
            outItem.AmountDue = Format(Total(rows));
            outItem.CurrencyName = Currency;
            return ReturnValue.IsOk;
        }

        public ReturnValue CloseSalesOrder(ref CloseSalesOrderInItem inItem, ref CloseSalesOrderOutItem outItem)
        {
            var tenant = Current;
            var orderID = inItem.OrderID != 0 ? inItem.OrderID : ++tenant.LastId;
            if (inItem.OrderAppend != 1 || !tenant.SalesOrders.ContainsKey(orderID))
                tenant.SalesOrders[orderID] = new List<SalesBasketItems>();
            tenant.SalesOrders[orderID].AddRange(inItem.JournalItems ?? []);
            outItem.OrderID = orderID;
            return ReturnValue.IsOk;
        }

        public ReturnValue PrintGCReceipt(ref PrintGCReceiptInItem inItem, ref PrintGCReceiptOutItem outItem)
        {
            if (!Current.GuestChecks.TryGetValue(inItem.GCId, out var check))
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Guest check {inItem.GCId} does not exist");
            var width = Width(inItem.CharactersPerLine);
            var lines = RowLines(width, $"Guest check {inItem.GCId}", check.Rows);
            lines.Add(Line(width, "Total", Format(Total(check.Rows)), 1));
            outItem.ReceiptLines = lines.ToArray();
            outItem.CharactersPerLine = (short)width;
            return ReturnValue.IsOk;
        }

        public ReturnValue PrintOrderReceipt(ref PrintOrderReceiptInItem inItem, ref PrintOrderReceiptOutItem outItem)
        {
            if (!Current.SalesOrders.TryGetValue(inItem.OrderID, out var rows))
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Sales order {inItem.OrderID} does not exist");
            var width = Width(inItem.CharactersPerLine);
            var lines = RowLines(width, $"Sales order {inItem.OrderID}", rows);
            lines.Add(Line(width, "Total", Format(Total(rows)), 1));
            outItem.ReceiptLines = lines.ToArray();
            outItem.CharactersPerLine = (short)width;
            return ReturnValue.IsOk;
        }

        public ReturnValue HoldOrderFromKDS(ref HoldOrderFromKDSInItem inItem, ref HoldOrderFromKDSOutItem outItem)
        {
            Current.Holds[inItem.TerminalNr] = inItem.IsHold;
            return ReturnValue.IsOk;
        }

        /// <summary>Keeps the entry; TransactionType 2 marks a cancelled receipt of the GCId or OrderID set with it.</summary>
        public ReturnValue Logging(ref LoggingInItem inItem, ref LoggingOutItem outItem)
        {
            var tenant = Current;
            tenant.Log.Add(inItem);
            if (TakeInteger("TransactionType") != 2)
                return ReturnValue.IsOk;
            var gcId = TakeLong("GCId");
            var orderID = TakeLong("OrderID");
            if (gcId != 0 && !tenant.GuestChecks.ContainsKey(gcId))
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Guest check {gcId} does not exist");
            if (orderID != 0 && !tenant.SalesOrders.ContainsKey(orderID))
                return Fail(ref outItem.ErrorCode, ref outItem.ErrorMessage, $"Sales order {orderID} does not exist");
            return ReturnValue.IsOk;
        }

        public ReturnValue GoodsReceived(ref GoodsReceivedInItem inItem, ref GoodsReceivedOutItem outItem)
        {
            var center = inItem.StockCenterNr;
            return Book("Goods received", inItem.Articles, ref outItem.GoodsReceivedId, ref outItem.ReceiptLines, ref outItem.ErrorCode, ref outItem.ErrorMessage,
                (stock, code, qty) => stock[(center, code)] = stock.GetValueOrDefault((center, code)) + qty);
        }

        public ReturnValue Waste(ref WasteInItem inItem, ref WasteOutItem outItem)
        {
            var center = inItem.StockCenterNr;
            return Book("Waste", inItem.Articles, ref outItem.WasteId, ref outItem.ReceiptLines, ref outItem.ErrorCode, ref outItem.ErrorMessage,
                (stock, code, qty) => stock[(center, code)] = stock.GetValueOrDefault((center, code)) - qty);
        }

        public ReturnValue Inventory(ref InventoryInItem inItem, ref InventoryOutItem outItem)
        {
            var center = inItem.StockCenterNr;
            return Book("Inventory", inItem.Articles, ref outItem.InventoryId, ref outItem.ReceiptLines, ref outItem.ErrorCode, ref outItem.ErrorMessage,
                (stock, code, qty) => stock[(center, code)] = qty);
        }

        public ReturnValue StockMovement(ref StockMovementInItem inItem, ref StockMovementOutItem outItem)
        {
            var from = inItem.StockCenterFromNr;
            var to = inItem.StockCenterToNr;
            return Book("Stock movement", inItem.Articles, ref outItem.StockMoveId, ref outItem.ReceiptLines, ref outItem.ErrorCode, ref outItem.ErrorMessage,
                (stock, code, qty) =>
                {
                    stock[(from, code)] = stock.GetValueOrDefault((from, code)) - qty;
                    stock[(to, code)] = stock.GetValueOrDefault((to, code)) + qty;
                });
        }

        /// <summary>Books each article's Qty with <paramref name="book"/>, under a new id, and lists the articles.</summary>
        private ReturnValue Book(string title, SalesBasketItems[] articles, ref int id, ref ReceiptText[] receiptLines, ref short errorCode, ref string errorMessage,
            Action<Dictionary<(short, string), decimal>, string, decimal> book)
        {
            if (articles == null || articles.Length == 0)
                return Fail(ref errorCode, ref errorMessage, "No articles were sent");
            var quantities = new decimal[articles.Length];
            for (var i = 0; i < articles.Length; i++)
                if (!TryAmount(articles[i].Qty, out quantities[i]))
                    return Fail(ref errorCode, ref errorMessage, $"Qty '{articles[i].Qty}' of {articles[i].Code} is not a number");
            var tenant = Current;
            id = ++tenant.LastId;
            var lines = new List<ReceiptText> { Line(DefaultCharactersPerLine, $"{title} {id}") };
            for (var i = 0; i < articles.Length; i++)
            {
                var code = articles[i].Code ?? "";
                if (!string.IsNullOrEmpty(articles[i].Description))
                    tenant.ArticleNames[code] = articles[i].Description;
                book(tenant.Stock, code, quantities[i]);
                lines.Add(Line(DefaultCharactersPerLine, $"{code} {articles[i].Description}", articles[i].Qty));
            }
            receiptLines = lines.ToArray();
            return ReturnValue.IsOk;
        }

        public ReturnValue CashierReport(ref CashierReportInItem inItem, ref CashierReportOutItem outItem)
        {
            outItem.ReceiptLines = ReportLines("Cashier report", JournalsPlaced(inItem.StartDate, inItem.EndDate)
                .GroupBy(journal => journal.Cashier).OrderBy(cashier => cashier.Key)
                .Select(cashier => ($"Cashier {cashier.Key}: {cashier.Count()}", FormatCents(cashier.Sum(journal => journal.Due)))));
            return ReturnValue.IsOk;
        }

        public ReturnValue XReport(ref XReportInItem inItem, ref XReportOutItem outItem)
        {
            outItem.ReceiptLines = ReportLines("X report", JournalsPlaced(inItem.StartDate, inItem.EndDate)
                .SelectMany(journal => journal.Payments).GroupBy(payment => payment.Code).OrderBy(code => code.Key)
                .Select(code => ($"Payment {code.Key}", FormatCents(code.Sum(payment => payment.Amt)))));
            return ReturnValue.IsOk;
        }

        public ReturnValue ArticleSaleReport(ref ArticleSaleReportInItem inItem, ref ArticleSaleReportOutItem outItem)
        {
            outItem.ReceiptLines = ReportLines("Article sale report", JournalsPlaced(inItem.StartDate, inItem.EndDate)
                .SelectMany(journal => journal.Rows).GroupBy(row => row.Code ?? "").OrderBy(article => article.Key)
                .Select(article => ($"{article.Key} {article.Sum(row => Amount(row.Qty)).ToString(CultureInfo.InvariantCulture)}", Format(Total(article)))));
            return ReturnValue.IsOk;
        }

        public ReturnValue AccountReport(ref AccountReportInItem inItem, ref AccountReportOutItem outItem)
        {
            outItem.ReceiptLines = ReportLines("Account report", JournalsPlaced(inItem.StartDate, inItem.EndDate)
                .SelectMany(journal => journal.Rows).GroupBy(row => row.AccountNumber ?? "").OrderBy(account => account.Key)
                .Select(account => ($"Account {account.Key}", Format(Total(account)))));
            return ReturnValue.IsOk;
        }

        public ReturnValue ArticleStockReport(ref ArticleStockReportInItem inItem, ref ArticleStockReportOutItem outItem)
        {
            var tenant = Current;
            var center = inItem.StockCenterNr;
            outItem.ReceiptLines = ReportLines($"Article stock report {center}", tenant.Stock
                .Where(stock => stock.Key.Center == center).OrderBy(stock => stock.Key.Code)
                .Select(stock => ($"{stock.Key.Code} {tenant.ArticleNames.GetValueOrDefault(stock.Key.Code, "")}", stock.Value.ToString(CultureInfo.InvariantCulture))));
            return ReturnValue.IsOk;
        }

        /// <summary>A report's title, then one line for each of its rows, fitted to the CharactersPerLine set before the call.</summary>
        private ReceiptText[] ReportLines(string title, IEnumerable<(string Text, string Amount)> rows)
        {
            var width = Width(integers.GetValueOrDefault("CharactersPerLine"));
            return rows.Select(row => Line(width, row.Text, row.Amount)).Prepend(Line(width, title, "", 1)).ToArray();
        }

        /// <summary>The journals placed from startDate to endDate (yyyymmdd; 0 leaves that end open).</summary>
        private IEnumerable<Journal> JournalsPlaced(int startDate, int endDate) =>
            Current.Journals.Values.Where(journal => journal.Date >= startDate && (endDate == 0 || journal.Date <= endDate));

        public ReturnValue GiftHeaderMaintenance(ref GiftHeaderMaintenanceInItem inItem, ref GiftHeaderMaintenanceOutItem outItem) =>
            Maintain("GiftHeader", inItem.Code, inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue DepartmentMaintenance(ref DepartmentMaintenanceInItem inItem, ref DepartmentMaintenanceOutItem outItem) =>
            Maintain("Department", inItem.Code, inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue SubdepartmentMaintenance(ref SubdepartmentMaintenanceInItem inItem, ref SubdepartmentMaintenanceOutItem outItem) =>
            Maintain("Subdepartment", inItem.Code, inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue ArticleMaintenance(ref ArticleMaintenanceInItem inItem, ref ArticleMaintenanceOutItem outItem) =>
            Maintain("Article", inItem.Code, inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue CashierMaintenance(ref CashierMaintenanceInItem inItem, ref CashierMaintenanceOutItem outItem) =>
            Maintain("Cashier", inItem.Code, inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue ProfitCenterMaintenance(ref ProfitCenterMaintenanceInItem inItem, ref ProfitCenterMaintenanceOutItem outItem) =>
            Maintain("ProfitCenter", inItem.Code, inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue OneShotButtonsMaintenance(ref OneShotButtonMaintenanceInItem inItem, ref OneShotButtonMaintenanceOutItem outItem) =>
            Maintain("OneShotButton", $"{inItem.Number}/{inItem.Level}/{inItem.Terminal}", inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue FinancialMaintenance(ref FinancialMaintenanceInItem inItem, ref FinancialMaintenanceOutItem outItem) =>
            Maintain("Financial", $"{inItem.Number}/{inItem.Terminal}", inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue DiscountMaintenance(ref DiscountMaintenanceInItem inItem, ref DiscountMaintenanceOutItem outItem) =>
            Maintain("Discount", $"{inItem.Number}/{inItem.Terminal}", inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        public ReturnValue PaymentMaintenance(ref PaymentMaintenanceInItem inItem, ref PaymentMaintenanceOutItem outItem) =>
            Maintain("Payment", $"{inItem.Number}/{inItem.Terminal}", inItem.CommandType, inItem.Fields, ref outItem.ErrorCode, ref outItem.ErrorMessage);

        /// <summary>Inserts, edits or deletes the record of that kind and key, which holds its fields.</summary>
        private ReturnValue Maintain(string kind, string key, MaintenanceCommandValue command, TableFields[] fields, ref short errorCode, ref string errorMessage)
        {
            var records = Current.MasterData;
            var id = $"{kind}\t{key}";
            var exists = records.TryGetValue(id, out var record);
            if (command == MaintenanceCommandValue.IsInsert ? exists : !exists)
                return Fail(ref errorCode, ref errorMessage, exists ? $"{kind} {key} exists already" : $"{kind} {key} does not exist");
            switch (command)
            {
                case MaintenanceCommandValue.IsInsert:
                    records[id] = (fields ?? []).ToList();
                    break;
                case MaintenanceCommandValue.IsEdit:
                    foreach (var field in fields ?? [])
                    {
                        record.RemoveAll(kept => kept.TableName == field.TableName && kept.FieldName == field.FieldName);
                        record.Add(field);
                    }
                    break;
                case MaintenanceCommandValue.IsDelete:
                    records.Remove(id);
                    break;
                default:
                    return Fail(ref errorCode, ref errorMessage, $"Unknown command {command}");
            }
            return ReturnValue.IsOk;
        }

        private static ReturnValue Fail(ref short errorCode, ref string errorMessage, string message)
        {
            errorCode = 1;
            errorMessage = message;
            return ReturnValue.IsError;
        }

        private static bool TryAmount(string text, out decimal amount) =>
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount);

        private static decimal Amount(string text) => TryAmount(text, out var amount) ? amount : 0;
        private static decimal Total(IEnumerable<SalesBasketItems> rows) => rows.Sum(row => Amount(row.RowTotal));
        private static string Format(decimal amount) => amount.ToString("0.00", CultureInfo.InvariantCulture);
        private static int Cents(decimal amount) => (int)Math.Round(amount * 100);
        private static string FormatCents(int cents) => Format(cents / 100m);
        private static int NextRowNr(List<SalesBasketItems> rows) => rows.Count == 0 ? 1 : rows.Max(row => row.RowNr) + 1;
        private static int Today() => int.Parse(DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
        private static int Width(int charactersPerLine) => charactersPerLine > 0 ? charactersPerLine : DefaultCharactersPerLine;

        private static List<ReceiptText> RowLines(int width, string title, IEnumerable<SalesBasketItems> rows)
        {
            var lines = new List<ReceiptText> { Line(width, title) };
            lines.AddRange(rows.Select(row => Line(width, $"{row.Qty} {row.Description}", row.RowTotal ?? "")));
            return lines;
        }

        /// <summary>One receipt line of exactly width characters: text on the left, amount on the right.</summary>
        private static ReceiptText Line(int width, string text, string amount = "", short bold = 0)
        {
            var room = Math.Max(width - amount.Length, 0);
            var line = (text.Length > room ? text[..room] : text.PadRight(room)) + amount;
            return new ReceiptText { Text = line.Length > width ? line[..width] : line, Bold = bold };
        }
    }
}

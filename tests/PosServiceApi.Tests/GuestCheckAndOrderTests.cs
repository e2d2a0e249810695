/*
 * Checks that guest checks and sales orders keep their rows between a close and a later open, and
 * that receipt, kitchen hold and logging calls answer as expected. A guest check is found again by
 * table, chair and level, and a sales order by the OrderID the service hands back when it is
 * closed with OrderID 0. Rows are built by hand with quantity 1 instead of being priced first. The
 * append flag decides whether a close adds to the kept rows or replaces them.
 */
using PosServiceApi.MobileDllGrpc.V1;

namespace PosServiceApi.Tests;

[Collection("service")]
public class GuestCheckAndOrderTests(ServiceFixture service)
{
    private const string Tenant = "checks";
    private readonly MobileDllService.MobileDllServiceClient client = service.Client;

    /// <summary>
    /// Quantity is always 1, so Amt and RowTotal carry the same string and a receipt line starts
    /// with "1 " followed by the code.
    /// </summary>
    private static SalesBasketItems Row(int rowNr, string code, string rowTotal) =>
        new() { RowNr = rowNr, Code = code, Description = code, Qty = "1", Amt = rowTotal, RowTotal = rowTotal };

    /// <summary>
    /// Chair 1 and level 2 are fixed, so the table number alone tells checks apart, and each test
    /// uses its own table so their rows do not mix. GCAppend 1 adds the rows to what the check
    /// holds; 0 replaces them.
    /// </summary>
    private async Task<CloseGuestCheckOutMsg> CloseCheckAsync(int table, int append, params SalesBasketItems[] rows)
    {
        var request = new CloseGuestCheckInMsg { TenantID = Tenant, GCTable = table, GCChair = 1, GCLevel = 2, GCAppend = append };
        request.JournalItems.Add(rows);
        return await client.CloseGuestCheckAsync(request);
    }

    /// <summary>
    /// OrderID 0 asks for a new order whose id comes back in the reply; with a known id,
    /// OrderAppend 1 adds rows and 0 replaces them.
    /// </summary>
    private async Task<CloseSalesOrderOutMsg> CloseOrderAsync(int orderID, int append, params SalesBasketItems[] rows)
    {
        var request = new CloseSalesOrderInMsg { TenantID = Tenant, OrderID = orderID, OrderAppend = append };
        request.JournalItems.Add(rows);
        return await client.CloseSalesOrderAsync(request);
    }

    [Fact]
    public async Task AGuestCheckClosedAtATableOpensAgainWithItsRows()
    {
        var closed = await CloseCheckAsync(4, 0, Row(1, "SOUP", "6.50"), Row(2, "BREAD", "2.00"));
        // Reopening the same table, chair and level returns the same check id and its rows in
        // closing order, with 6.50 + 2.00 = 8.50 due.
        var opened = await client.OpenGuestCheckAsync(new OpenGuestCheckInMsg { TenantID = Tenant, GCTable = 4, GCChair = 1, GCLevel = 2 });

        Assert.Equal(ReturnValue.IsOk, closed.Result);
        Assert.Equal((4, 1, 2), (closed.GCTable, closed.GCChair, closed.GCLevel));
        Assert.Equal(closed.GCId, opened.GCId);
        Assert.Equal(new[] { "SOUP", "BREAD" }, opened.JournalItems.Select(row => row.Code));
        Assert.Equal("8.50", opened.AmountDue);

        // Opening a table where nothing was closed, with chair and level left at 0, is not an
        // error: it yields a different check id with no rows. Opening an unknown sales order, by
        // contrast, fails further down.
        var empty = await client.OpenGuestCheckAsync(new OpenGuestCheckInMsg { TenantID = Tenant, GCTable = 5 });
        Assert.NotEqual(closed.GCId, empty.GCId);
        Assert.Empty(empty.JournalItems);
    }

    [Fact]
    public async Task ASalesOrderClosedOpensAgainWithItsRows()
    {
        var closed = await CloseOrderAsync(0, 0, Row(1, "PIZZA", "11.00"), Row(2, "COLA", "3.00"));
        // The order is reopened by the id the close returned, with 11.00 + 3.00 = 14.00 due.
        var opened = await client.OpenSalesOrderAsync(new OpenSalesOrderInMsg { TenantID = Tenant, OrderID = closed.OrderID });

        Assert.Equal(ReturnValue.IsOk, closed.Result);
        Assert.NotEqual(0, closed.OrderID);
        Assert.Equal(ReturnValue.IsOk, opened.Result);
        Assert.Equal(new[] { "PIZZA", "COLA" }, opened.JournalItems.Select(row => row.Code));
        Assert.Equal("14.00", opened.AmountDue);
    }

    [Fact]
    public async Task AppendAddsRowsWhereOtherwiseTheyAreReplaced()
    {
        await CloseCheckAsync(6, 0, Row(1, "SOUP", "6.50"));
        // Append 1 keeps SOUP and adds TEA; the next close with append 0 leaves only WATER.
        await CloseCheckAsync(6, 1, Row(2, "TEA", "2.00"));
        var appended = await client.OpenGuestCheckAsync(new OpenGuestCheckInMsg { TenantID = Tenant, GCTable = 6, GCChair = 1, GCLevel = 2 });
        await CloseCheckAsync(6, 0, Row(1, "WATER", "1.00"));
        var replaced = await client.OpenGuestCheckAsync(new OpenGuestCheckInMsg { TenantID = Tenant, GCTable = 6, GCChair = 1, GCLevel = 2 });

        Assert.Equal(new[] { "SOUP", "TEA" }, appended.JournalItems.Select(row => row.Code));
        Assert.Equal(new[] { "WATER" }, replaced.JournalItems.Select(row => row.Code));

        var order = await CloseOrderAsync(0, 0, Row(1, "PIZZA", "11.00"));
        // Orders behave the same way: PIZZA 11.00 plus appended COLA 3.00 gives 14.00, and a later
        // append-0 close leaves only SALAD.
        await CloseOrderAsync(order.OrderID, 1, Row(2, "COLA", "3.00"));
        var orderAppended = await client.OpenSalesOrderAsync(new OpenSalesOrderInMsg { TenantID = Tenant, OrderID = order.OrderID });
        await CloseOrderAsync(order.OrderID, 0, Row(1, "SALAD", "7.00"));
        var orderReplaced = await client.OpenSalesOrderAsync(new OpenSalesOrderInMsg { TenantID = Tenant, OrderID = order.OrderID });

        Assert.Equal("14.00", orderAppended.AmountDue);
        Assert.Equal(new[] { "SALAD" }, orderReplaced.JournalItems.Select(row => row.Code));
    }

    [Fact]
    public async Task ReceiptsOfACheckAndAnOrderShowTheKeptRows()
    {
        var check = await CloseCheckAsync(7, 0, Row(1, "SOUP", "6.50"));
        var order = await CloseOrderAsync(0, 0, Row(1, "PIZZA", "11.00"));

        // Both receipts are looked up by the GCId and OrderID the closes returned, and both are
        // padded to 30 characters per line.
        var checkReceipt = await client.PrintGCReceiptAsync(new PrintGCReceiptInMsg { TenantID = Tenant, GCId = check.GCId, CharactersPerLine = 30 });
        var orderReceipt = await client.PrintOrderReceiptAsync(new PrintOrderReceiptInMsg { TenantID = Tenant, OrderId = order.OrderID, CharactersPerLine = 30 });

        Assert.Contains(checkReceipt.ReceiptLines, line => line.Text.StartsWith("1 SOUP") && line.Text.EndsWith("6.50"));
        Assert.Contains(orderReceipt.ReceiptLines, line => line.Bold == 1 && line.Text.StartsWith("Total") && line.Text.EndsWith("11.00"));
        Assert.All(checkReceipt.ReceiptLines.Concat(orderReceipt.ReceiptLines), line => Assert.Equal(30, line.Text.Length));
    }

    [Fact]
    public async Task TheKitchenHoldLoggingAndACancelledReceiptReachTheEngine()
    {
        // These calls are checked only for an IsOk result, not for any later effect.
        var hold = await client.HoldOrderFromKDSAsync(new HoldOrderFromKDSInMsg { TenantID = Tenant, TerminalNr = 1, IsHold = 1 });
        var logged = await client.LoggingAsync(new LoggingInMsg { TenantID = Tenant, LoggingType = LoggingValue.PriceChange, Description = "price", Qty = "1", Price = "2.00" });
        var check = await CloseCheckAsync(8, 0, Row(1, "SOUP", "6.50"));
        var cancelled = await client.LoggingCancelReceiptAsync(new LoggingCancelReceiptInMsg { TenantID = Tenant, GCId = check.GCId, Description = "cancel" });

        Assert.Equal(ReturnValue.IsOk, hold.Result);
        Assert.Equal(ReturnValue.IsOk, logged.Result);
        Assert.Equal(ReturnValue.IsOk, cancelled.Result);
    }

    [Fact]
    public async Task ChecksAndOrdersThatDoNotExistAnswerWithAnErrorResult()
    {
        // 987654 is expected to match no order or check. LoggingCancelReceipt is tried once by
        // GCId and once by OrderID, and each of the five lookups must fail.
        var openOrder = await client.OpenSalesOrderAsync(new OpenSalesOrderInMsg { TenantID = Tenant, OrderID = 987654 });
        var checkReceipt = await client.PrintGCReceiptAsync(new PrintGCReceiptInMsg { TenantID = Tenant, GCId = 987654 });
        var orderReceipt = await client.PrintOrderReceiptAsync(new PrintOrderReceiptInMsg { TenantID = Tenant, OrderId = 987654 });
        var cancelCheck = await client.LoggingCancelReceiptAsync(new LoggingCancelReceiptInMsg { TenantID = Tenant, GCId = 987654 });
        var cancelOrder = await client.LoggingCancelReceiptAsync(new LoggingCancelReceiptInMsg { TenantID = Tenant, OrderID = 987654 });

        Assert.All(new[] { openOrder.Result, checkReceipt.Result, orderReceipt.Result, cancelCheck.Result, cancelOrder.Result },
            result => Assert.Equal(ReturnValue.IsError, result));
        Assert.NotEmpty(openOrder.ErrorMessage);
    }
}

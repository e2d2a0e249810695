/*
 * Books stock and places orders through the shared client, then reads them back with report calls
 * and compares the text of the receipt lines. Each test uses its own tenant id, so rows written by
 * other tests on the one shared service do not show in its reports. The expected strings pin the
 * exact column padding for the requested line width.
 */
using PosServiceApi.MobileDllGrpc.V1;

namespace PosServiceApi.Tests;

[Collection("service")]
public class StockAndReportTests(ServiceFixture service)
{
    private readonly MobileDllService.MobileDllServiceClient client = service.Client;

    /// <summary>
    /// The description is the lowercased code, which is why the stock lines read "APPLE apple".
    /// </summary>
    private static SalesBasketItems Article(string code, string qty) => new() { Code = code, Description = code.ToLowerInvariant(), Qty = qty };

    private static SalesBasketItems Sold(string code, string qty, string rowTotal, string account) =>
        new() { Code = code, Description = code, Qty = qty, RowTotal = rowTotal, AccountNumber = account };

    /// <summary>
    /// Sends an order with one journal row and one payment, and fails the test at once unless the
    /// result is IsOk.
    /// </summary>
    private async Task PlaceAsync(string tenant, string cashier, SalesBasketItems row, PayItems payment)
    {
        var request = new PlaceOrderInMsg { TenantID = tenant, CashierNr = cashier };
        request.JournalItems.Add(row);
        request.PaymentItems.Add(payment);
        Assert.Equal(ReturnValue.IsOk, (await client.PlaceOrderAsync(request)).Result);
    }

    /// <summary>
    /// Skips the first receipt line, so the assertions compare only the lines after it.
    /// </summary>
    private static IEnumerable<string> Texts(ReportOutMsg report) => report.ReceiptLines.Skip(1).Select(line => line.Text);

    [Fact]
    public async Task StockBookingsShowInTheArticleStockReport()
    {
        const string tenant = "stock";
        var received = new GoodsReceivedInMsg { TenantID = tenant, StockCenterNr = 1 };
        received.Articles.Add(Article("APPLE", "10"));
        var wasted = new WasteInMsg { TenantID = tenant, StockCenterNr = 1 };
        wasted.Articles.Add(Article("APPLE", "2"));
        var counted = new InventoryInMsg { TenantID = tenant, StockCenterNr = 1 };
        counted.Articles.Add(Article("PEAR", "5"));
        var moved = new StockMovementInMsg { TenantID = tenant, StockCenterFromNr = 1, StockCenterToNr = 2 };
        moved.Articles.Add(Article("APPLE", "3"));

        var goodsReceived = await client.GoodsReceivedAsync(received);
        Assert.Equal(ReturnValue.IsOk, (await client.WasteAsync(wasted)).Result);
        Assert.Equal(ReturnValue.IsOk, (await client.InventoryAsync(counted)).Result);
        Assert.Equal(ReturnValue.IsOk, (await client.StockMovementAsync(moved)).Result);
        // With CharactersPerLine 24, every expected line below is padded to 24 characters, with
        // the quantity at the right edge.
        var center1 = await client.ArticleStockReportAsync(new ReportInMsg { TenantID = tenant, StockCenterNr = 1, CharactersPerLine = 24 });
        var center2 = await client.ArticleStockReportAsync(new ReportInMsg { TenantID = tenant, StockCenterNr = 2, CharactersPerLine = 24 });

        Assert.NotEqual(0, goodsReceived.GoodsReceivedId);
        Assert.Contains(goodsReceived.ReceiptLines, line => line.Text.StartsWith("APPLE apple") && line.Text.EndsWith("10"));
        // Center 1 holds APPLE 10 received − 2 wasted − 3 moved out = 5, and PEAR holds the 5
        // counted. Center 2 holds only the 3 APPLE moved into it.
        Assert.Equal(new[] { "APPLE apple            5", "PEAR pear              5" }, Texts(center1));
        Assert.Equal(new[] { "APPLE apple            3" }, Texts(center2));
    }

    [Fact]
    public async Task SalesReportsTotalThePlacedOrders()
    {
        const string tenant = "reports";
        await PlaceAsync(tenant, "anna", Sold("COFFEE", "2", "5.00", "3000"), new PayItems { Code = 1, Amt = 500 });
        await PlaceAsync(tenant, "ben", Sold("CAKE", "1", "4.00", "3010"), new PayItems { Code = 2, Amt = 400 });
        var request = new ReportInMsg { TenantID = tenant, CharactersPerLine = 20 };

        // Width 20. The payment Amt of 500 prints as 5.00, matching the row total "5.00". The
        // article report is expected to list CAKE before COFFEE, although COFFEE was placed first.
        Assert.Equal(new[] { "Cashier anna: 1 5.00", "Cashier ben: 1  4.00" }, Texts(await client.CashierReportAsync(request)));
        Assert.Equal(new[] { "Payment 1       5.00", "Payment 2       4.00" }, Texts(await client.XReportAsync(request)));
        Assert.Equal(new[] { "CAKE 1          4.00", "COFFEE 2        5.00" }, Texts(await client.ArticleSaleReportAsync(request)));
        Assert.Equal(new[] { "Account 3000    5.00", "Account 3010    4.00" }, Texts(await client.AccountReportAsync(request)));
    }

    [Fact]
    public async Task TheDateRangeLeavesOutJournalsPlacedOutsideIt()
    {
        const string tenant = "dates";
        await PlaceAsync(tenant, "anna", Sold("COFFEE", "2", "5.00", "3000"), new PayItems { Code = 1, Amt = 500 });
        // Today's date as an eight-digit yyyyMMdd number, the form that StartDate and EndDate
        // take.
        var today = int.Parse(DateTime.Today.ToString("yyyyMMdd"));

        // The order placed just above falls outside this January 2000 range, so the report has no
        // rows after the first line.
        var past = await client.CashierReportAsync(new ReportInMsg { TenantID = tenant, StartDate = 20000101, EndDate = 20000131 });
        var now = await client.CashierReportAsync(new ReportInMsg { TenantID = tenant, StartDate = today, EndDate = today });

        Assert.Empty(Texts(past));
        Assert.Single(Texts(now));
    }

    [Fact]
    public async Task ABookingWithNoArticlesAnswersWithAnErrorResult()
    {
        // No articles are added, so the booking is expected to answer with IsError and a nonzero
        // ErrorCode.
        var booked = await client.GoodsReceivedAsync(new GoodsReceivedInMsg { TenantID = "stock-empty", StockCenterNr = 1 });

        Assert.Equal(ReturnValue.IsError, booked.Result);
        Assert.NotEqual(0, booked.ErrorCode);
    }
}

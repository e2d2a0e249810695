/*
 * Exercises the basket calls of the gRPC service: pricing items, changing, deleting or splitting
 * priced rows, placing an order against payments and printing its receipt. Each scenario first
 * prices rows through CalculatePrice and passes the returned journal rows on, so later calls work
 * on rows the service itself numbered and totalled. Prices and row totals travel as two-decimal
 * strings, while payments, tips, change and still-to-pay are integers in hundredths.
 */
using PosServiceApi.MobileDllGrpc.V1;

namespace PosServiceApi.Tests;

/// <summary>
/// xUnit does not run test classes of the same collection in parallel with one another; the
/// ServiceFixture arrives through the primary constructor and supplies the client.
/// </summary>
[Collection("service")]
public class BasketTests(ServiceFixture service)
{
    private const string Tenant = "basket";
    private readonly MobileDllService.MobileDllServiceClient client = service.Client;

    /// <summary>
    /// Sends all given rows in one CalculatePrice request and returns the reply as it comes, error
    /// replies included, so callers check Result themselves.
    /// </summary>
    private async Task<CalculatePriceOutMsg> PriceAsync(params NewItems[] items)
    {
        var request = new CalculatePriceInMsg { TenantID = Tenant };
        request.OrderItems.Add(items);
        return await client.CalculatePriceAsync(request);
    }

    private static NewItems Item(string code, string qty, string price) => new() { Code = code, Description = code, Qty = qty, Price = price };

    /// <summary>
    /// Every call prices a fresh basket of two COFFEE at 2.50, so 5.00 (500 in hundredths) is due
    /// before the tip, and then places it with the given tip and payments.
    /// </summary>
    private async Task<PlaceOrderOutMsg> PlaceAsync(int tipAmount, params PayItems[] payments)
    {
        var request = new PlaceOrderInMsg { TenantID = Tenant, CashierNr = "anna", TipAmount = tipAmount };
        request.JournalItems.Add((await PriceAsync(Item("COFFEE", "2", "2.50"))).JournalItems);
        request.PaymentItems.Add(payments);
        return await client.PlaceOrderAsync(request);
    }

    [Fact]
    public async Task CalculatePriceWorksOutEachRowAndTheAmountDue()
    {
        var priced = await PriceAsync(Item("COFFEE", "2", "2.50"), Item("CAKE", "1", "4.00"));

        Assert.Equal(ReturnValue.IsOk, priced.Result);
        Assert.Equal(new[] { 1, 2 }, priced.JournalItems.Select(row => row.RowNr));
        Assert.Equal(new[] { "5.00", "4.00" }, priced.JournalItems.Select(row => row.RowTotal));
        Assert.Equal("9.00", priced.AmountDue);
        Assert.NotEmpty(priced.CurrencyName);
    }

    [Fact]
    public async Task ModifyPriceQtyChangesOneRowAndDeletesAnother()
    {
        var priced = await PriceAsync(Item("COFFEE", "2", "2.50"), Item("CAKE", "1", "4.00"));
        var request = new ModifyPriceQtyInMsg { TenantID = Tenant };
        request.JournalItems.Add(priced.JournalItems);
        // IsNewQty and IsNewPrice set to 1 make the service take the new Qty and Price, so row 1
        // becomes 3 × 3.00 = 9.00; row 2 is deleted, which leaves one row and 9.00 due.
        request.ModifyItems.Add(new ModifyPriceQtyItems { RowNr = 1, IsNewQty = 3, Qty = "3", IsNewPrice = 1, Price = "3.00" });
        request.ModifyItems.Add(new ModifyPriceQtyItems { RowNr = 2, IsDeleted = 1 });

        var modified = await client.ModifyPriceQtyAsync(request);

        Assert.Equal(ReturnValue.IsOk, modified.Result);
        var row = Assert.Single(modified.JournalItems);
        Assert.Equal("9.00", row.RowTotal);
        Assert.Equal("9.00", modified.AmountDue);
    }

    [Fact]
    public async Task SplitBasketMovesTheQuantityAskedForAndLeavesTheRest()
    {
        var priced = await PriceAsync(Item("COFFEE", "3", "2.00"), Item("CAKE", "1", "4.00"));
        var request = new SplitBasketInMsg { TenantID = Tenant };
        request.JournalItems1.Add(priced.JournalItems);
        // A row with a new quantity moves only that many units, and a row listed without one moves
        // whole: one COFFEE (2.00) and the CAKE (4.00) go to the second basket for 6.00, while two
        // COFFEE (4.00) stay in the first.
        request.ModifyItems.Add(new ModifyPriceQtyItems { RowNr = 1, IsNewQty = 1, Qty = "1" });
        request.ModifyItems.Add(new ModifyPriceQtyItems { RowNr = 2 });

        var split = await client.SplitBasketAsync(request);

        Assert.Equal(ReturnValue.IsOk, split.Result);
        Assert.Equal("4.00", split.AmountDue1);
        Assert.Equal("6.00", split.AmountDue2);
        Assert.Equal(new[] { "COFFEE", "CAKE" }, split.JournalItems2.Select(row => row.Code));
    }

    [Fact]
    public async Task PlaceOrderGivesChangeForAnOverpaymentAndNumbersThePayment()
    {
        // 500 is due, so paying 2000 clears it and returns 1500 as change.
        var placed = await PlaceAsync(0, new PayItems { Code = 1, Amt = 2000 });

        Assert.Equal(ReturnValue.IsOk, placed.Result);
        Assert.True(placed.JournalId > 0);
        Assert.Equal(0, placed.StillToPay);
        Assert.Equal(1500, placed.ChangeBack);
        Assert.NotEmpty(placed.TransactionNumber);
    }

    [Fact]
    public async Task ATipRaisesWhatIsDueForThatOrderOnly()
    {
        // The tip lifts the first order's due from 500 to 650, so paying 500 leaves 150; the next
        // order has no tip and owes nothing after 500, so the tip does not carry over.
        var tipped = await PlaceAsync(150, new PayItems { Code = 1, Amt = 500 });
        var next = await PlaceAsync(0, new PayItems { Code = 1, Amt = 500 });

        Assert.Equal(150, tipped.StillToPay);
        Assert.Equal(0, next.StillToPay);
    }

    [Fact]
    public async Task PrintReceiptListsTheRowsTotalAndPaymentsOfThePlacedJournal()
    {
        var placed = await PlaceAsync(0, new PayItems { Code = 1, Amt = 2000 });

        var receipt = await client.PrintReceiptAsync(new PrintReceiptInMsg { TenantID = Tenant, JournalId = placed.JournalId, CharactersPerLine = 32 });

        Assert.Equal(ReturnValue.IsOk, receipt.Result);
        Assert.Equal(32, receipt.CharactersPerLine);
        // Every line comes back padded to exactly the requested width, so the checks below can
        // test both the start and the end of a line.
        Assert.All(receipt.ReceiptLines, line => Assert.Equal(32, line.Text.Length));
        Assert.Contains(receipt.ReceiptLines, line => line.Text.StartsWith("2 COFFEE") && line.Text.EndsWith("5.00"));
        Assert.Contains(receipt.ReceiptLines, line => line.Bold == 1 && line.Text.StartsWith("Total") && line.Text.EndsWith("5.00"));
        Assert.Contains(receipt.ReceiptLines, line => line.Text.StartsWith("Change") && line.Text.EndsWith("15.00"));
    }

    [Fact]
    public async Task MistakesAnswerWithAnErrorResult()
    {
        // A non-numeric quantity fails with a nonzero code and a message that names the bad value.
        var notANumber = await PriceAsync(Item("COFFEE", "two", "2.50"));
        Assert.Equal(ReturnValue.IsError, notANumber.Result);
        Assert.NotEqual(0, notANumber.ErrorCode);
        Assert.Contains("two", notANumber.ErrorMessage);

        var modify = new ModifyPriceQtyInMsg { TenantID = Tenant };
        modify.JournalItems.Add((await PriceAsync(Item("COFFEE", "1", "2.50"))).JournalItems);
        modify.ModifyItems.Add(new ModifyPriceQtyItems { RowNr = 9, IsDeleted = 1 });
        Assert.Equal(ReturnValue.IsError, (await client.ModifyPriceQtyAsync(modify)).Result);

        var noRows = await client.PlaceOrderAsync(new PlaceOrderInMsg { TenantID = Tenant });
        Assert.Equal(ReturnValue.IsError, noRows.Result);

        var unknownJournal = await client.PrintReceiptAsync(new PrintReceiptInMsg { TenantID = Tenant, JournalId = 999999 });
        Assert.Equal(ReturnValue.IsError, unknownJournal.Result);
    }
}

/*
 * Drives the maintenance calls, which insert, edit or delete master records, and checks their
 * results. Record builds the common request with a code, a command and one Dpt.Name field. Insert
 * maps each name from Rpcs to its own call with fixed keys, so the theory runs one insert-twice
 * check per RPC, and a repeated insert under the same key must fail.
 */
using Grpc.Core;
using PosServiceApi.MobileDllGrpc.V1;

namespace PosServiceApi.Tests;

[Collection("service")]
public class MaintenanceTests(ServiceFixture service)
{
    private const string Tenant = "maintenance";
    private readonly MobileDllService.MobileDllServiceClient client = service.Client;

    /// <summary>
    /// Every record-style request names the Dpt table and its Name field, whichever RPC it is sent
    /// to; value defaults to empty, as deletes need none.
    /// </summary>
    private static MaintenanceInMsg Record(string code, MaintenanceCommandValue command, string value = "") =>
        new() { TenantID = Tenant, Code = code, CommandType = command, Fields = { new TableFields { TableName = "Dpt", FieldName = "Name", FieldValue = value } } };

    /// <summary>
    /// These names are fed one at a time to EachMaintenanceRpcReachesTheEngine; a name with no
    /// branch in Insert falls through to ProfitCenterMaintenance.
    /// </summary>
    public static TheoryData<string> Rpcs() => new()
    {
        "GiftHeaderMaintenance", "DepartmentMaintenance", "SubdepartmentMaintenance", "ArticleMaintenance", "OneShotButtonsMaintenance",
        "CashierMaintenance", "FinancialMaintenance", "DiscountMaintenance", "PaymentMaintenance", "ProfitCenterMaintenance",
    };

    /// <summary>
    /// Financial, Discount and Payment take a FinancialMaintenanceInMsg keyed by Number 11 and
    /// Terminal 2, and OneShotButtons takes its own message; the rest send Record with code R11 as
    /// an insert. The call is returned without awaiting, as AsyncUnaryCall can be awaited by the
    /// caller.
    /// </summary>
    private AsyncUnaryCall<MaintenanceOutMsg> Insert(string rpc) => rpc switch
    {
        "OneShotButtonsMaintenance" => client.OneShotButtonsMaintenanceAsync(new OneShotButtonsMaintenanceInMsg { TenantID = Tenant, Number = 11, Level = 1, Terminal = 2 }),
        "FinancialMaintenance" => client.FinancialMaintenanceAsync(new FinancialMaintenanceInMsg { TenantID = Tenant, Number = 11, Terminal = 2 }),
        "DiscountMaintenance" => client.DiscountMaintenanceAsync(new FinancialMaintenanceInMsg { TenantID = Tenant, Number = 11, Terminal = 2 }),
        "PaymentMaintenance" => client.PaymentMaintenanceAsync(new FinancialMaintenanceInMsg { TenantID = Tenant, Number = 11, Terminal = 2 }),
        "GiftHeaderMaintenance" => client.GiftHeaderMaintenanceAsync(Record("R11", MaintenanceCommandValue.IsInsert)),
        "DepartmentMaintenance" => client.DepartmentMaintenanceAsync(Record("R11", MaintenanceCommandValue.IsInsert)),
        "SubdepartmentMaintenance" => client.SubdepartmentMaintenanceAsync(Record("R11", MaintenanceCommandValue.IsInsert)),
        "ArticleMaintenance" => client.ArticleMaintenanceAsync(Record("R11", MaintenanceCommandValue.IsInsert)),
        "CashierMaintenance" => client.CashierMaintenanceAsync(Record("R11", MaintenanceCommandValue.IsInsert)),
        _ => client.ProfitCenterMaintenanceAsync(Record("R11", MaintenanceCommandValue.IsInsert)),
    };

    [Fact]
    public async Task ARecordIsInsertedEditedAndDeleted()
    {
        Assert.Equal(ReturnValue.IsOk, (await client.DepartmentMaintenanceAsync(Record("D1", MaintenanceCommandValue.IsInsert, "Food"))).Result);
        Assert.Equal(ReturnValue.IsOk, (await client.DepartmentMaintenanceAsync(Record("D1", MaintenanceCommandValue.IsEdit, "Drinks"))).Result);
        Assert.Equal(ReturnValue.IsOk, (await client.DepartmentMaintenanceAsync(Record("D1", MaintenanceCommandValue.IsDelete))).Result);
        // Inserting D1 again succeeds only because the delete above removed it.
        Assert.Equal(ReturnValue.IsOk, (await client.DepartmentMaintenanceAsync(Record("D1", MaintenanceCommandValue.IsInsert, "Food"))).Result);
    }

    [Theory]
    [MemberData(nameof(Rpcs))]
    public async Task EachMaintenanceRpcReachesTheEngine(string rpc)
    {
        Assert.Equal(ReturnValue.IsOk, (await Insert(rpc)).Result);

        // The same key is inserted a second time and must be refused with a message.
        var again = await Insert(rpc);

        Assert.Equal(ReturnValue.IsError, again.Result);
        Assert.NotEmpty(again.ErrorMessage);
    }

    [Fact]
    public async Task EditingOrDeletingARecordNeverInsertedAnswersAnError()
    {
        // NONE is expected never to have been inserted, so neither the edit nor the delete finds
        // it.
        Assert.Equal(ReturnValue.IsError, (await client.ArticleMaintenanceAsync(Record("NONE", MaintenanceCommandValue.IsEdit, "x"))).Result);
        Assert.Equal(ReturnValue.IsError, (await client.ArticleMaintenanceAsync(Record("NONE", MaintenanceCommandValue.IsDelete))).Result);
    }
}

/*
 * Checks, through the shared in-memory service client, that named string, long and integer
 * parameters read back the value last set, and that a string name never set reads back empty. It
 * also checks that setting an integer of 70000 is answered with an error and leaves the name at 0,
 * and how Supports and Run answer for a known report method and an unknown one. Each getter
 * follows its setter's await, because the reads depend on the earlier writes.
 */
using PosServiceApi.MobileDllGrpc.V1;

namespace PosServiceApi.Tests;

[Collection("service")]
public class NamedParameterTests(ServiceFixture service)
{
    private readonly MobileDllService.MobileDllServiceClient client = service.Client;

    [Fact]
    public async Task EachKindOfParameterIsGivenBackAfterItIsSet()
    {
        await client.SetStringAsync(new SetStringInMsg { ParameterName = "ShopName", ParameterValue = "Corner" });
        await client.SetLongAsync(new SetLongInMsg { ParameterName = "Points", ParameterValue = 123456 });
        await client.SetIntegerAsync(new SetIntegerInMsg { ParameterName = "Drawer", ParameterValue = 7 });

        Assert.Equal("Corner", (await client.GetStringAsync(new GetValueInMsg { ParameterName = "ShopName" })).StringValue);
        Assert.Equal(123456, (await client.GetLongAsync(new GetValueInMsg { ParameterName = "Points" })).LongValue);
        Assert.Equal(7, (await client.GetIntegerAsync(new GetValueInMsg { ParameterName = "Drawer" })).IntegerValue);
        // No setter in this class uses "NeverSet", and the reply is expected to be an empty string
        // rather than an error.
        Assert.Equal("", (await client.GetStringAsync(new GetValueInMsg { ParameterName = "NeverSet" })).StringValue);
    }

    [Fact]
    public async Task AnIntegerThatTheEngineCannotHoldIsAnsweredAsAFailure()
    {
        var reply = await client.SetIntegerAsync(new SetIntegerInMsg { ParameterName = "Covers", ParameterValue = 70000 });

        Assert.Equal(ReturnValue.IsError, reply.Success);
        Assert.Contains("failed", reply.Message);
        // Reading 0 back shows that the rejected 70000 was not stored under "Covers".
        Assert.Equal(0, (await client.GetIntegerAsync(new GetValueInMsg { ParameterName = "Covers" })).IntegerValue);
    }

    [Fact]
    public async Task RunReportAnswersWithTheFileItWroteAndUnknownMethodsAnswerFalse()
    {
        Assert.True((await client.SupportsAsync(new MethodInMsg { MethodName = "run_report" })).BoolValue);
        Assert.False((await client.SupportsAsync(new MethodInMsg { MethodName = "no_such_method" })).BoolValue);

        // MethodName holds the method and its argument, split by a tab. The reply reuses
        // MethodName for the path of the file that was written, which the test then opens and
        // expects to begin with the argument "daily".
        var report = await client.RunAsync(new MethodInMsg { MethodName = "run_report\tdaily", TenantID = "shop1" });
        Assert.True(report.BoolValue);
        Assert.True(File.Exists(report.MethodName));
        Assert.StartsWith("daily", File.ReadAllText(report.MethodName));

        var unknown = await client.RunAsync(new MethodInMsg { MethodName = "no_such_method", TenantID = "shop1" });
        Assert.False(unknown.BoolValue);
    }
}

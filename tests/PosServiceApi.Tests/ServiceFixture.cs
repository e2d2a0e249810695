/*
 * Starts the program in memory with WebApplicationFactory and builds one gRPC client whose channel
 * sends its calls through the test server's handler. The collection definition makes xunit share
 * one instance across every class marked [Collection("service")], so service state carries over
 * between those tests.
 */
using Grpc.Net.Client;
using Microsoft.AspNetCore.Mvc.Testing;
using PosServiceApi.MobileDllGrpc.V1;

namespace PosServiceApi.Tests;

/// <summary>The program as Program.cs joins it, in memory, with a gRPC client on it.</summary>
public sealed class ServiceFixture : IDisposable
{
    private readonly WebApplicationFactory<Program> factory = new();
    private readonly GrpcChannel channel;

    public ServiceFixture()
    {
        channel = GrpcChannel.ForAddress(factory.Server.BaseAddress, new GrpcChannelOptions { HttpHandler = factory.Server.CreateHandler() });
        Client = new MobileDllService.MobileDllServiceClient(channel);
    }

    public MobileDllService.MobileDllServiceClient Client { get; }

    public void Dispose()
    {
        // The channel uses a handler taken from the factory's server, so the channel is disposed
        // first.
        channel.Dispose();
        factory.Dispose();
    }
}

[CollectionDefinition("service")]
public class ServiceCollection : ICollectionFixture<ServiceFixture> { }

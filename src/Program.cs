using Microsoft.AspNetCore.Server.Kestrel.Core;
using PosServiceApi.Services;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddGrpc();
// One engine instance for every request: the wrapper's lock and TenantID handling guard it.
builder.Services.AddSingleton<MobileDllServiceV1>();
builder.WebHost.ConfigureKestrel(options => options.ConfigureEndpointDefaults(endpoint => endpoint.Protocols = HttpProtocols.Http2));

var app = builder.Build();
app.MapGrpcService<MobileDllServiceV1>();
app.Run();

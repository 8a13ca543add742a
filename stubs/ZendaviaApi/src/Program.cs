// Stands in for the Zendavia backend: the v1 (/api/v1) and v2 (/api/v2) HTTP API that the app's
// Refit clients (003_Zendavia/src/ApiClients) call, which can't be had here. It keeps its data in
// memory, starts from seed.json, and answers each route from what was sent.
// Start: dotnet run --project stubs/ZendaviaApi -- --urls http://127.0.0.1:5080
using ZendaviaApi;

ZendaviaApiServer.Build(args).Run();

using GALREVAN.BaseContact.Client;
using GALREVAN.ResContacts.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace BaseContact.Client.Tests
{
    // The stand-in on a free 127.0.0.1 port, recording each request's headers.
    public class StandIn : WebApplicationFactory<Program>, IStartupFilter
    {
        /// <summary>
        /// Shared by all tests in the class, so assertions filter it by application id; a
        /// ConcurrentQueue because requests are handled concurrently.
        /// </summary>
        public readonly ConcurrentQueue<string> Requests = new();
        public readonly string Url;

        public StandIn()
        {
            // Port 0 lets the system choose a free port; Url is read after StartServer so it holds
            // the bound address.
            UseKestrel(0);
            StartServer();
            // Drops any trailing slash from the base address before it becomes ServiceBaseUrl.
            Url = ClientOptions.BaseAddress.ToString().TrimEnd('/');
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder) =>
            builder.ConfigureServices(services => services.AddSingleton<IStartupFilter>(this));

        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            app.Use((context, nextStep) =>
            {
                Requests.Enqueue($"{context.Request.Headers["X-ApplicationId"]} {context.Request.Headers.Authorization}");
                return nextStep();
            });
            next(app);
        };
    }

    public class BaseContactClientTests : IClassFixture<StandIn>
    {
        private readonly StandIn _service;
        private readonly Guid _applicationId = Guid.NewGuid();
        private readonly IBaseContactClient _client;

        public BaseContactClientTests(StandIn service)
        {
            _service = service;
            _client = Client();
        }

        private IServiceProvider Provider(params (string Key, string Value)[] settings)
        {
            var values = new Dictionary<string, string>
            {
                ["BaseContactServiceSettings:ServiceBaseUrl"] = _service.Url,
                ["BaseContactServiceSettings:PublicKey"] = "public-key"
            };
            // Entries given here replace the defaults by key, so a test can move the default URL
            // or add a section named after an application id.
            foreach (var (key, value) in settings) values[key] = value;
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(values).Build();
            // A new provider per call keeps clients built with different settings apart.
            return new ServiceCollection().AddSingleton<IConfiguration>(configuration).RegisterBaseContactClient(configuration).BuildServiceProvider();
        }

        private IBaseContactClient Client(params (string Key, string Value)[] settings) =>
            Provider(settings).GetRequiredService<IBaseContactClient>();

        private async Task<ResContactResponseModel> Create(string name) =>
            (await _client.CreateContact(_applicationId, new ResContactUpdateResquestModel { Name = name, Email = name + "@example.com" })).Data;

        [Fact]
        public void RegistersBothClients()
        {
            var provider = Provider();
            Assert.IsType<BaseContactClient>(provider.GetRequiredService<IBaseContactClient>());
            Assert.IsType<BasePartnerClient>(provider.GetRequiredService<IBasePartnerClient>());
        }

        [Fact]
        public async Task ListsMatchingContactsByPage()
        {
            foreach (var name in new[] { "Ann", "Anna", "Bob" }) await Create(name);

            // "ANN" matches Ann and Anna case-insensitively but not Bob or his email; sorted by
            // name that is [Ann, Anna], and page 2 of size 1 skips one, leaving Anna with a total
            // of 2.
            var page = await _client.GetAllContacts(_applicationId, new ResContactQueryModel { FullTextSearch = "ANN", Page = 2, Size = 1 });

            Assert.Equal(2, page.TotalCount);
            Assert.Equal("Anna", Assert.Single(page.Data).Name);
        }

        [Fact]
        public async Task CreatesContact()
        {
            Assert.Equal("Ann", (await Create("Ann")).Name);
        }

        [Fact]
        public async Task FindsContact()
        {
            var created = await Create("Ann");

            Assert.Equal("Ann@example.com", (await _client.FindContact(_applicationId, created.Id)).Data.Email);
        }

        [Fact]
        public async Task UpdatesContact()
        {
            var created = await Create("Ann");

            var updated = await _client.UpdateContact(_applicationId, created.Id, new ResContactUpdateResquestModel { Name = "Bob" });

            Assert.Equal("Bob", updated.Data.Name);
            // A full update replaces every field, so the Email not given becomes null.
            Assert.Null(updated.Data.Email);
        }

        [Fact]
        public async Task PatchesOnlyTheFieldsSet()
        {
            var created = await Create("Ann");

            // The contact id travels in the body's Id; Name and Email are null there, and only
            // Phone is expected to change.
            var patched = await _client.PathUpdateContact(_applicationId, new ResContactPatchUpdateResquestModel { Id = created.Id, Phone = "555" });

            Assert.Equal("Ann", patched.Data.Name);
            Assert.Equal("555", patched.Data.Phone);
        }

        [Fact]
        public async Task DeletesContact()
        {
            var created = await Create("Ann");

            Assert.Equal(200, (await _client.DeleteContact(_applicationId, created.Id)).Code);
            // A missing contact is expected back as a response with Code 404, not as an exception.
            Assert.Equal(404, (await _client.FindContact(_applicationId, created.Id)).Code);
        }

        [Fact]
        public async Task DeletesManyContacts()
        {
            var ids = new[] { (await Create("Ann")).Id, (await Create("Bob")).Id };

            await _client.DeleteContacts(_applicationId, ids);

            // Only the two created contacts lived in this id's store, so deleting both leaves a
            // total of 0.
            Assert.Equal(0, (await _client.GetAllContacts(_applicationId, new ResContactQueryModel())).TotalCount);
        }

        [Fact]
        public async Task UpdateAndPatchRequireAnId()
        {
            // Guid.Empty as the id, passed directly or left as the patch model's default Id, is
            // expected to fail with ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => _client.UpdateContact(_applicationId, Guid.Empty, new ResContactUpdateResquestModel()));
            await Assert.ThrowsAsync<ArgumentException>(() => _client.PathUpdateContact(_applicationId, new ResContactPatchUpdateResquestModel()));
        }

        [Fact]
        public async Task ApplicationSectionReplacesDefaultSettings()
        {
            var client = Client(("BaseContactServiceSettings:ServiceBaseUrl", "http://127.0.0.1:1"), ($"{_applicationId}:ServiceBaseUrl", _service.Url));

            Assert.Equal(200, (await client.GetAllContacts(_applicationId, new ResContactQueryModel())).Code);
            // An application id without its own section falls back to the default URL, so the call
            // throws HttpRequestException.
            await Assert.ThrowsAsync<HttpRequestException>(() => client.GetAllContacts(Guid.NewGuid(), new ResContactQueryModel()));
        }

        [Fact]
        public async Task SendsApplicationIdAndBasicKeyElseBearerPublicKey()
        {
            var other = Guid.NewGuid();
            var client = Client(($"{_applicationId}:ServiceBaseUrl", _service.Url), ($"{_applicationId}:BasicAuthKey", "Basic a2V5"));

            var calls = new Task[400];
            // 400 calls on one client, started in parallel, alternate between the two ids, 200
            // each, to check that concurrent calls never mix their headers.
            Parallel.For(0, calls.Length, i => calls[i] = client.GetAllContacts(i % 2 == 0 ? _applicationId : other, new ResContactQueryModel()));
            await Task.WhenAll(calls);

            // Exact counts: each of _applicationId's calls must carry its BasicAuthKey unchanged,
            // and each of other's, having no section, the default PublicKey as a bearer token; one
            // swapped header would break both counts.
            Assert.Equal(200, _service.Requests.Count(r => r == $"{_applicationId} Basic a2V5"));
            Assert.Equal(200, _service.Requests.Count(r => r == $"{other} Bearer public-key"));
        }
    }
}

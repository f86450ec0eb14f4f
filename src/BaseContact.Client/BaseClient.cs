/*
 * Builds the HTTP client and request URLs for a contact service, choosing settings per
 * application. GetContactSettings looks up settings keyed by the application id and falls back to
 * the injected defaults. BuildHttpClient and BuildUrl both read from it, so one application id
 * decides the headers, credentials and base address of a call. Subclasses call BuildHttpClient
 * before each request because it replaces the Client instance.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using GALREVAN.BaseContact.Client.Configs;
using GALREVAN.Framework.Configuration;
using GALREVAN.Framework.ServiceClient;
using System;
using System.Net.Http;

namespace GALREVAN.BaseContact.Client
{
    public class BaseClient : BaseServiceClient
    {
        protected readonly IConfiguration _configuration;
        protected readonly BaseContactServiceSettings _settings;

        public BaseClient(IConfiguration configuration, BaseContactServiceSettings settings) : base(settings)
        {
            _configuration = configuration;
            _settings = settings;
        }
        protected virtual void BuildHttpClient(Guid applicationId)
        {
            var env = GetContactSettings(applicationId);
            // Passing false keeps the shared Handler alive when this HttpClient is later disposed
            // or replaced.
            Client = new HttpClient(Handler, false);
            Client.DefaultRequestHeaders.Remove("X-ApplicationId");
            Client.DefaultRequestHeaders.Add("X-ApplicationId", applicationId.ToString());

            Client.DefaultRequestHeaders.Remove("Authorization");
            // A configured basic key is sent verbatim as the whole header value; otherwise
            // PublicKey is sent as a bearer token.
            if (!string.IsNullOrEmpty(env.BasicAuthKey))
            {
                Client.DefaultRequestHeaders.Add("Authorization", env.BasicAuthKey);
            }
            else
            {
                Client.DefaultRequestHeaders.Add("Authorization", "Bearer " + env.PublicKey);
            }
        }

        protected virtual string BuildUrl(Guid applicationId, string url)
        {
            var env = GetContactSettings(applicationId);
            // The path is appended as it is, with no slash added or removed.
            return env.ServiceBaseUrl + url;
        }
        protected virtual BaseContactServiceSettings GetContactSettings(Guid applicationId)
        {
            var env = _configuration.GetSetting<BaseContactServiceSettings>(applicationId.ToString());
            return env ?? _settings;
        }
    }
}

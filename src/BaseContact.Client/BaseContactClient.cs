/*
 * Calls the contact REST endpoints under /v1/res-contact for a given application and turns each
 * JSON reply into a response wrapper. Every method builds the URL and a fresh HttpClient from that
 * application's settings, sends one request, reads the body as a string and deserializes it with
 * Newtonsoft.Json. Request bodies go out as UTF-8 JSON. The HTTP status code is never inspected,
 * so the result depends only on the body text.
 */
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using GALREVAN.BaseContact.Client.Configs;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ServiceClient;
using GALREVAN.ResContacts.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace GALREVAN.BaseContact.Client
{
    public class BaseContactClient : BaseClient, IBaseContactClient
    {
        /// <summary>
        /// This relative route is shared by every method; item routes append a slash and the
        /// contact id.
        /// </summary>
        private string baseUrl = "/v1/res-contact";
        public BaseContactClient(IConfiguration configuration, BaseContactServiceSettings settings) : base(configuration, settings)
        {

        }

        public async Task<ResponsePagination<ResContactResponseModel>> GetAllContacts(Guid applicationId, ResContactQueryModel queryModel)
        {
            // Here the client is built before the URL, while the other methods build it after;
            // either order works because BuildUrl does not touch Client.
            BuildHttpClient(applicationId);
            var url = BuildUrl(applicationId, baseUrl);

            // The whole query model travels as one escaped JSON string in the filter parameter;
            // for example, a model serialized as {"a":1} becomes filter=%7B%22a%22%3A1%7D.
            url += $"?filter={Uri.EscapeDataString(JsonConvert.SerializeObject(queryModel))}";

            var response = await Client.GetAsync(url);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponsePagination<ResContactResponseModel>>(responseContent);

            return result;
        }


        public async Task<ResponseObject<ResContactResponseModel>> FindContact(Guid applicationId, Guid contactId)
        {
            var url = BuildUrl(applicationId, baseUrl + $"/{contactId}");
            BuildHttpClient(applicationId);

            var response = await Client.GetAsync(url);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponseObject<ResContactResponseModel>>(responseContent);

            return result;
        }

        public async Task<ResponseObject<ResContactResponseModel>> CreateContact(Guid applicationId, ResContactUpdateResquestModel contact)
        {
            var url = BuildUrl(applicationId, baseUrl);
            BuildHttpClient(applicationId);

            var content = new StringContent(JsonConvert.SerializeObject(contact), Encoding.UTF8, "application/json");

            var response = await Client.PostAsync(url, content);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponseObject<ResContactResponseModel>>(responseContent);

            return result;
        }

        public async Task<ResponseObject<ResContactResponseModel>> UpdateContact(Guid applicationId, Guid contactId, ResContactUpdateResquestModel contact)
        {
            // The check runs before any settings lookup or request, so an empty id fails at once
            // with ArgumentException.
            if (contactId == Guid.Empty) throw new ArgumentException("Id is required.");

            var url = BuildUrl(applicationId, baseUrl + $"/{contactId}");
            BuildHttpClient(applicationId);

            var content = new StringContent(JsonConvert.SerializeObject(contact), Encoding.UTF8, "application/json");

            var response = await Client.PutAsync(url, content);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponseObject<ResContactResponseModel>>(responseContent);
            return result;
        }

        public async Task<ResponseObject<ResContactResponseModel>> PathUpdateContact(Guid applicationId, ResContactPatchUpdateResquestModel contact)
        {
            // The id comes from the patch model itself and forms the route; a null model fails
            // here with NullReferenceException.
            if (contact.Id == Guid.Empty) throw new ArgumentException("Id is required.");

            var url = BuildUrl(applicationId, baseUrl + $"/{contact.Id}");
            BuildHttpClient(applicationId);

            // The full patch model, including its Id, is also sent as the body.
            var content = new StringContent(JsonConvert.SerializeObject(contact), Encoding.UTF8, "application/json");

            var response = await Client.PatchAsync(url, content);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponseObject<ResContactResponseModel>>(responseContent);
            return result;
        }

        public async Task<ResponseDelete> DeleteContact(Guid applicationId, Guid contactId)
        {

            // Unlike UpdateContact, this method does no empty-id check; the id goes straight into
            // the route.
            var url = BuildUrl(applicationId, baseUrl + $"/{contactId}");
            BuildHttpClient(applicationId);

            var response = await Client.DeleteAsync(url);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponseDelete>(responseContent);

            return result;
        }

        public async Task<ResponseDelete> DeleteContacts(Guid applicationId, IEnumerable<Guid> contactIds)
        {
            // Bulk deletion is a POST to its own route, with the ids sent in the body as a JSON
            // array of GUID strings.
            var url = BuildUrl(applicationId, baseUrl + "/delete/many");
            BuildHttpClient(applicationId);

            var content = new StringContent(JsonConvert.SerializeObject(contactIds), Encoding.UTF8, "application/json");

            var response = await Client.PostAsync(url, content);
            var responseContent = await response.Content.ReadAsStringAsync();
            var result = JsonConvert.DeserializeObject<ResponseDelete>(responseContent);
            return result;
        }
    }
}

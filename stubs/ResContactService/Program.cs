// Stand-in for the res-contact REST service: contacts in memory, one store per X-ApplicationId; checks no Authorization.
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.ResContacts.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json;

var stores = new ConcurrentDictionary<string, ConcurrentDictionary<Guid, ResContactResponseModel>>();
var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/v1/res-contact", (HttpRequest request, string filter) =>
{
    var query = JsonSerializer.Deserialize<ResContactQueryModel>(filter, JsonSerializerOptions.Web);
    var text = query.FullTextSearch ?? "";
    var found = Store(request).Values
        .Where(c => new[] { c.Name, c.Email, c.Phone }.Any(v => v != null && v.Contains(text, StringComparison.OrdinalIgnoreCase)))
        .OrderBy(c => c.Name).ToList();
    var data = found.Skip((query.Page - 1) * query.Size).Take(query.Size).ToList();
    return Reply(new ResponsePagination<ResContactResponseModel> { Code = 200, Message = "OK", Data = data, Page = query.Page, Size = query.Size, TotalCount = found.Count });
});
app.MapGet("/v1/res-contact/{id:guid}", (HttpRequest request, Guid id) =>
    Reply(Store(request).TryGetValue(id, out var contact) ? Found(contact) : NotFound(id)));
app.MapPost("/v1/res-contact", (HttpRequest request, ResContactUpdateResquestModel model) =>
{
    var contact = new ResContactResponseModel { Id = Guid.NewGuid(), Name = model.Name, Email = model.Email, Phone = model.Phone };
    Store(request)[contact.Id] = contact;
    return Reply(Found(contact));
});
app.MapPut("/v1/res-contact/{id:guid}", (HttpRequest request, Guid id, ResContactUpdateResquestModel model) =>
{
    if (!Store(request).TryGetValue(id, out var contact)) return Reply(NotFound(id));
    contact.Name = model.Name;
    contact.Email = model.Email;
    contact.Phone = model.Phone;
    return Reply(Found(contact));
});
app.MapPatch("/v1/res-contact/{id:guid}", (HttpRequest request, Guid id, ResContactPatchUpdateResquestModel model) =>
{
    if (!Store(request).TryGetValue(id, out var contact)) return Reply(NotFound(id));
    contact.Name = model.Name ?? contact.Name;
    contact.Email = model.Email ?? contact.Email;
    contact.Phone = model.Phone ?? contact.Phone;
    return Reply(Found(contact));
});
app.MapDelete("/v1/res-contact/{id:guid}", (HttpRequest request, Guid id) =>
    Reply(Store(request).TryRemove(id, out _) ? new ResponseDelete { Code = 200, Message = "Deleted." } : NotFound(id)));
app.MapPost("/v1/res-contact/delete/many", (HttpRequest request, Guid[] ids) =>
    Reply(new ResponseDelete { Code = 200, Message = $"{ids.Count(id => Store(request).TryRemove(id, out _))} deleted." }));

app.Run();

ConcurrentDictionary<Guid, ResContactResponseModel> Store(HttpRequest request) =>
    stores.GetOrAdd(request.Headers["X-ApplicationId"].ToString(), _ => new());

IResult Reply(ResponseBase response) => Results.Json((object)response, statusCode: response.Code);

ResponseBase Found(ResContactResponseModel contact) =>
    new ResponseObject<ResContactResponseModel> { Code = 200, Message = "OK", Data = contact };

ResponseBase NotFound(Guid id) => new ResponseBase { Code = 404, Message = $"Contact {id} not found." };

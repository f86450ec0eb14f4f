/*
 * Runs one contact-client command from the command line and prints its result as indented JSON.
 * The host reads settings from the program's own directory and registers the client from them;
 * args[0] must be a Guid application id.
 */
using GALREVAN.BaseContact.Client;
using GALREVAN.ResContacts.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using System;
using System.Linq;

var builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings { ContentRootPath = AppContext.BaseDirectory });
builder.Services.RegisterBaseContactClient(builder.Configuration);
using var host = builder.Build();
var client = host.Services.GetRequiredService<IBaseContactClient>();
var applicationId = Guid.Parse(args[0]);

// args[1] picks the command and later args hold ids or JSON bodies, e.g. <appId> update
// <contactId> {"Name":"Ann"}. For list, a missing args[2] gives null search text; for patch, the
// contact id goes in the JSON's Id; delete-many takes comma-separated ids.
object response = args[1] switch
{
    "list" => await client.GetAllContacts(applicationId, new ResContactQueryModel { FullTextSearch = args.ElementAtOrDefault(2) }),
    "find" => await client.FindContact(applicationId, Guid.Parse(args[2])),
    "create" => await client.CreateContact(applicationId, JsonConvert.DeserializeObject<ResContactUpdateResquestModel>(args[2])),
    "update" => await client.UpdateContact(applicationId, Guid.Parse(args[2]), JsonConvert.DeserializeObject<ResContactUpdateResquestModel>(args[3])),
    "patch" => await client.PathUpdateContact(applicationId, JsonConvert.DeserializeObject<ResContactPatchUpdateResquestModel>(args[2])),
    "delete" => await client.DeleteContact(applicationId, Guid.Parse(args[2])),
    "delete-many" => await client.DeleteContacts(applicationId, args[2].Split(',').Select(Guid.Parse)),
    _ => throw new ArgumentException($"Unknown command '{args[1]}'.")
};
Console.WriteLine(JsonConvert.SerializeObject(response, Formatting.Indented));

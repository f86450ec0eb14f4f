/*
 * Declares the contact operations that callers depend on. Each one is scoped by an application id,
 * which selects the service settings. Reads return single or paged wrappers, deletes return a
 * delete result, and partial updates take the contact id from the model instead of a separate
 * argument.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.ResContacts.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GALREVAN.BaseContact.Client
{
    public interface IBaseContactClient
    {
        Task<ResponsePagination<ResContactResponseModel>> GetAllContacts(Guid applicationId, ResContactQueryModel queryModel);
        Task<ResponseObject<ResContactResponseModel>> FindContact(Guid applicationId, Guid contactId);
        Task<ResponseObject<ResContactResponseModel>> CreateContact(Guid applicationId, ResContactUpdateResquestModel contact);
        Task<ResponseObject<ResContactResponseModel>> UpdateContact(Guid applicationId, Guid contactId, ResContactUpdateResquestModel contact);
        Task<ResponseObject<ResContactResponseModel>> PathUpdateContact(Guid applicationId, ResContactPatchUpdateResquestModel contact);
        Task<ResponseDelete> DeleteContacts(Guid applicationId, IEnumerable<Guid> contactIds);
        Task<ResponseDelete> DeleteContact(Guid applicationId, Guid contactId);
    }


}

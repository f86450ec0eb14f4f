/*
 * Envelope adding one payload of type T as Data.
 */
namespace GALREVAN.Framework.ApiUtils.Responses
{
    public class ResponseObject<T> : ResponseBase
    {
        public T Data { get; set; }
    }
}

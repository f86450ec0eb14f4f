/*
 * Delete result: adds nothing beyond ResponseBase's Code and Message.
 */
namespace GALREVAN.Framework.ApiUtils.Responses
{
    public class ResponseDelete : ResponseBase
    {
    }
}

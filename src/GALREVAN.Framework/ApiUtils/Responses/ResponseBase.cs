namespace GALREVAN.Framework.ApiUtils.Responses
{
    /// <summary>
    /// Code holds the status, such as 200 or 404; tests read it.
    /// </summary>
    public class ResponseBase
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}

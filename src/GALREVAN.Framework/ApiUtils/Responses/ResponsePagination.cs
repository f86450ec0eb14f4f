/*
 * One page of items in Data; TotalCount counts matches across all pages, not this page alone.
 */
using System.Collections.Generic;

namespace GALREVAN.Framework.ApiUtils.Responses
{
    public class ResponsePagination<T> : ResponseBase
    {
        public List<T> Data { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
        public int TotalCount { get; set; }
    }
}

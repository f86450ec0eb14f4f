/*
 * Search text with 1-based Page and Size, defaulting to page 1 of 20.
 */
namespace GALREVAN.ResContacts.Models
{
    public class ResContactQueryModel
    {
        public string FullTextSearch { get; set; }
        public int Page { get; set; } = 1;
        public int Size { get; set; } = 20;
    }
}

/*
 * Create and full-update body; on update, null fields replace stored values.
 */
namespace GALREVAN.ResContacts.Models
{
    public class ResContactUpdateResquestModel
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}

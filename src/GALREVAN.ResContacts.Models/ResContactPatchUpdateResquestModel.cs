/*
 * Patch body: Id selects the contact, and null fields keep their stored values.
 */
using System;

namespace GALREVAN.ResContacts.Models
{
    public class ResContactPatchUpdateResquestModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}

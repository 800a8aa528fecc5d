using System.Xml.Serialization;

namespace Quasaren.Common.Base.Accounts
{
    /// <summary>
    /// Personal details of a user.
    /// </summary>
    public class UserDetail
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Department { get; set; }
        public string Email { get; set; }
        public string Street { get; set; }
        public string HomeNum { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Description { get; set; }
        public DateTime RegistrationDate { get; set; } = DateTime.Now;
        public DateTime LastLoggedDate { get; set; }

        /// <summary>The user signs in through Active Directory, not with a stored password.</summary>
        public bool IsADUser { get; set; }

        [XmlIgnore]
        public System.Drawing.Image Photo { get; set; }
    }
}

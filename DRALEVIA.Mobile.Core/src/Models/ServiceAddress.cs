/*
 * Extends Address with AccountNumber and EsiId. Its overrides only delegate to Address, so those
 * two fields never affect equality or hashing.
 */
using DRALEVIA.Mobile.Common;

namespace DRALEVIA.Mobile.Models
{
    public class ServiceAddress : Address
    {
        public override bool Equals(object obj) => base.Equals(obj);

        public override int GetHashCode() => base.GetHashCode();

        public string AccountNumber { get; set; }
        public string EsiId { get; set; }
    }
}

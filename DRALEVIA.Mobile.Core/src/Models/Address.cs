/*
 * Holds a postal address as separate string parts and gives it a one-line text form and value
 * equality. ToString picks one of three layouts depending on which parts are filled. Equals and
 * GetHashCode look only at street number, street name, city and state, so unit, postal code and
 * box number never affect equality.
 */
using System;
using DRALEVIA.Mobile.Common;

namespace DRALEVIA.Mobile.Models
{
    public class Address : IEquatable<Address>
    {
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string UnitNumber { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostOfficeBoxNumber { get; set; }

        public override string ToString()
        {
            // A box number takes precedence, and the street parts are then left out of the text
            // whether set or not.
            if (PostOfficeBoxNumber.HasValue())
            {
                return $"{PostOfficeBoxNumber}, {City}, {State} {PostalCode}";
            }
            else if (UnitNumber != string.Empty)
            {
                // The unit check compares against string.Empty alone, so only an exact empty
                // string falls through to the layout without a unit.
                return $"{StreetNumber} {StreetName} {UnitNumber}, {City}, {State} {PostalCode}";
            }
            else
            {
                return $"{StreetNumber} {StreetName}, {City}, {State} {PostalCode}";
            }
        }

        /// <summary>
        /// Compares the four fields with ordinal rules, ignoring case, so "Main St" equals "MAIN
        /// ST". Two nulls in the same field count as equal, and a null other gives false.
        /// </summary>
        public bool Equals(Address other)
        {
            if (other == null)
            {
                return false;
            }

            return
                string.Equals(this.StreetNumber, other.StreetNumber, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.StreetName, other.StreetName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.City, other.City, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.State, other.State, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so a ServiceAddress never equals a plain Address
            // through this overload, even with identical fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(obj as Address);
        }

        public override int GetHashCode()
        {
            // Starts at 17, then for each of the four compared fields in turn multiplies by 23 and
            // adds that field's hash, treating null as empty. The arithmetic wraps on overflow in
            // the default unchecked context.
            var result = 17;
            result = (result * 23) + (StreetNumber ?? string.Empty).GetHashCode();
            result = (result * 23) + (StreetName ?? string.Empty).GetHashCode();
            result = (result * 23) + (City ?? string.Empty).GetHashCode();
            result = (result * 23) + (State ?? string.Empty).GetHashCode();

            return result;
        }
    }
}

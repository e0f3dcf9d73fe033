/*
 * Holds a two-part version number, renders it as "Major.Minor", and orders versions by Major
 * first, falling back to Minor only when the majors are equal.
 */
using System;
namespace DRALEVIA.Mobile
{
    public class AppVersion : IComparable<AppVersion>, IAppVersion
    {
        public int Major { get; set; }
        public int Minor { get; set; }

        public string ToVersionString()
        {
            return $"{Major}.{Minor}";
        }

        public int CompareTo(AppVersion other)
        {
            // A null other makes this instance compare as smaller, so non-null versions sort
            // before null.
            if (other == null)
            {
                return -1;
            }
            if (Major.CompareTo(other.Major) == 0)
            {
                return Minor.CompareTo(other.Minor);
            }
            else
            {
                return Major.CompareTo(other.Major);
            }
        }
    }
}

/*
 * Holds a two-part major/minor version that XML serialization writes as the attributes "major" and
 * "minor", and orders such versions with comparison operators; HelpReference and HelpLibrary use
 * it for their versions.
 */
using System.Xml.Serialization;

namespace TISIS.Help.Common
{
    public class FileVersion
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it fills
        /// Major and Minor.
        /// </summary>
        public FileVersion()
        {
        }

        public FileVersion(int _Major, int _Minor)
        {
            this.Major = _Major;
            this.Minor = _Minor;
        }

        [XmlAttribute("major")]
        public int Major { get; set; }

        [XmlAttribute("minor")]
        public int Minor { get; set; }

        public static bool operator >(FileVersion _Left, FileVersion _Right)
        {
            // A null on either side makes each of the four operators return false, so for a null a
            // both a < b and a >= b are false.
            if (_Left == null || _Right == null)
            {
                return false;
            }
            else
            {
                // Major decides first and Minor only breaks a tie: 2.0 > 1.9 is true because 2 >
                // 1, and 1.3 > 1.2 is true because the majors match and 3 > 2.
                return _Left.Major > _Right.Major || (_Left.Major == _Right.Major && _Left.Minor > _Right.Minor);
            }
        }

        public static bool operator <(FileVersion _Left, FileVersion _Right)
        {
            if (_Left == null || _Right == null)
            {
                return false;
            }
            else
            {
                return _Left.Major < _Right.Major || (_Left.Major == _Right.Major && _Left.Minor < _Right.Minor);
            }
        }

        public static bool operator >=(FileVersion _Left, FileVersion _Right)
        {
            if (_Left == null || _Right == null)
            {
                return false;
            }
            else
            {
                // Defined as not-less-than, so equal versions such as 1.2 >= 1.2 give true.
                return !(_Left < _Right);
            }
        }

        public static bool operator <=(FileVersion _Left, FileVersion _Right)
        {
            if (_Left == null || _Right == null)
            {
                return false;
            }
            else
            {
                return !(_Left > _Right);
            }
        }
    }
}

/*
 * Formats a Version as dotted text with a chosen number of parts and optional two-digit padding
 * for the middle parts.
 */
using System;

namespace QuadaRo.Updates
{
    public static class VersionExtension
    {
        public static string ToString(this Version version, int fieldCount, bool leadingZeros)
        {
            if (fieldCount > 4) 
                throw new ArgumentOutOfRangeException("parts", "must be less than or equal to 4.");

            string minorFormat = leadingZeros ? ":d2}" : ":d}";
            string format;
            switch (fieldCount)
            {
                case 1:
                    format = "{0:d}";
                    break;
                case 2:
                    format = "{0:d}." + "{1" + minorFormat;
                    break;
                case 3:
                    format = "{0:d}." + "{1" + minorFormat + ".{2" + minorFormat;
                    break;
                default:
                    format = "{0:d}." + "{1" + minorFormat + ".{2" + minorFormat + ".{3:d}";
                    break;
            }

            return string.Format(format, version.Major, version.Minor, version.Build, version.Revision);
        }

        public static string ToRegistryVersionString(this Version version)
        {
            string minorFormat = ":d2}";
            return string.Format("{0:d}." + "{1" + minorFormat + ".{2" + minorFormat, version.Major, version.Minor, "00", version.Revision);
        }
    }
}

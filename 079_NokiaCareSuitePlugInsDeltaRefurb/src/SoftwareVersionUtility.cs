/*
 * Reduces raw software version text to a dotted number and compares two such versions part by
 * part. CompareSoftwareVersions extracts both versions first. Any input that does not reduce to a
 * single run of dotted digits becomes "err", which then fails to parse and gives CompareError.
 */
using System;
using System.Text.RegularExpressions;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    public static class SoftwareVersionUtility
    {
        public const string InvalidSoftwareVersion="err";

        public static string ExtractSoftwareVersion(string rawSoftwareVersion)
        {
            if(string.IsNullOrEmpty(rawSoftwareVersion))
            {
                return InvalidSoftwareVersion;
            }
            // The whole string must be non-digits, then one dotted number, then non-digits. "V
            // 12.3.45 abc" gives "12.3.45", while "v1.2 rm3" fails because it holds a second group
            // of digits.
            Match match=Regex.Match(rawSoftwareVersion, @"^\D*(?<SoftwareVersion>\d+(?:\.\d+)*)\D*$");
            if(!match.Success)
            {
                return InvalidSoftwareVersion;
            }
            return match.Groups["SoftwareVersion"].Value;
        }

        public static SoftwareVersionCompareResult CompareSoftwareVersions(string firstSoftwareVersion, string secondSoftwareVersion)
        {
            firstSoftwareVersion=ExtractSoftwareVersion(firstSoftwareVersion);
            secondSoftwareVersion=ExtractSoftwareVersion(secondSoftwareVersion);
            string[] firstParts=firstSoftwareVersion.Split('.');
            string[] secondParts=secondSoftwareVersion.Split('.');
            // The shorter version is padded with zeros, so "1.2" equals "1.2.0" but is lower than
            // "1.2.1".
            int partCount=Math.Max(firstParts.Length, secondParts.Length);
            int parseErrors=0;
            for(int index=0; index<partCount; index++)
            {
                int firstNumber=0;
                if(index<firstParts.Length && !int.TryParse(firstParts[index], out firstNumber))
                {
                    parseErrors++;
                }
                int secondNumber=0;
                if(index<secondParts.Length && !int.TryParse(secondParts[index], out secondNumber))
                {
                    parseErrors++;
                }
                // Parsing fails only for "err" or a part too big for int. Parts are checked from
                // left to right, so the result is decided at the first differing or unparsable
                // part.
                if(parseErrors>0)
                {
                    return SoftwareVersionCompareResult.CompareError;
                }
                if(firstNumber>secondNumber)
                {
                    return SoftwareVersionCompareResult.FirstVersionIsGreater;
                }
                if(secondNumber>firstNumber)
                {
                    return SoftwareVersionCompareResult.SecondVersionIsGreater;
                }
            }
            return SoftwareVersionCompareResult.VersionsAreEqual;
        }
    }
}

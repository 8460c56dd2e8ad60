/*
 * Holds the path of a package file and reads the product code and software version from its file
 * name, split on underscores. ToString shows the version.
 */
using System;
using System.IO;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public class DataPackageDescription
    {
        public DataPackageDescription(string vplPath)
        {
            if (string.IsNullOrEmpty(vplPath))
            {
                throw new ArgumentNullException("vplPath");
            }
            VplPath = vplPath;
        }

        public string VplPath { get; private set; }

        public string SoftwareVersion 
        {
            get
            {
                string fileName = Path.GetFileName(VplPath);
                string[] parts = fileName.Split('_');
                // For "a_b_c_d.vpl" this returns "c" and ProductCode returns "b". A name with
                // fewer than three segments throws IndexOutOfRangeException.
                return parts[2];
            }
        }

        public string ProductCode
        {
            get
            {
                string fileName = Path.GetFileName(VplPath);
                string[] parts = fileName.Split('_');
                return parts[1];
            }
        }

        public override string ToString()
        {
            return SoftwareVersion;
        }
    }
}

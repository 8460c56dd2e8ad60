// The message types of the repository's SOAP interface (rpc/encoded), as the FiReSoapClient proxy
// sends and receives them; the client classes in Nokia.FiRe.Repository are built from these.
namespace Nokia.FiRe.Repository.ServiceModel {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class File {
        public string fileName;
        public string relativePath;
        public long fileSize;
        public string downloadURL;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class File4 {
        public string fileName;
        public string relativePath;
        public long fileSize;
        public string downloadURL;
        public string checksum;
        public int checksumType;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class File5 {
        public string fileName;
        public string relativePath;
        public long fileSize;
        public string downloadURL;
        public string checksum;
        public int checksumType;
        public int fileType;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Version {
        public long versionID;
        public string version;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class VariantVersion {
        public string swVersion;
        public long certificateID;
        public Version[] versions;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class VariantPackageVersion {
        public string swVersion;
        public long certificateID;
        public string variantVersion;
        public Version[] versions;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Variant {
        public long variantID;
        public string name;
        public string productCode;
        public File[] files;
        public bool flashCompoundFileWhenUDBEnabled;
        public bool flashCompoundFileWhenUDBDisabled;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Variant4 {
        public long variantID;
        public string name;
        public string productCode;
        public File4[] files;
        public VariantVersion variantVersion;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Variant5 {
        public long variantID;
        public string name;
        public string productCode;
        public long mandatoryFilesSize;
        public long optionalFilesSize;
        public File4[] files;
        public VariantVersion variantVersion;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Variant6 {
        public long variantID;
        public string name;
        public string productCode;
        public long mandatoryFilesSize;
        public long optionalFilesSize;
        public File4[] files;
        public VariantPackageVersion variantPkgVersion;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Product {
        public long productID;
        public string productType;
        public string marketName;
        [SoapElement(DataType = "base64Binary")]
        public byte[] image;
        public string corePlatform;
        public bool turnOnBeforeFactorySet;
        public string supportedFlashSequences;
        public int PPMFilePolicy;
        public int contentFilePolicy;
        public int variantFilePolicy;
        public int userDataBackupPolicy;
        public File[] files;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Product4 {
        public long productID;
        public string productType;
        public string marketName;
        [SoapElement(DataType = "base64Binary")]
        public byte[] image;
        public string corePlatform;
        public bool turnOnBeforeFactorySet;
        public string supportedFlashSequences;
        public int PPMFilePolicy;
        public int contentFilePolicy;
        public int variantFilePolicy;
        public int userDataBackupPolicy;
        public File4[] files;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class Release {
        public long releaseID;
        public string version;
        public File[] files;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class InstallPacket {
        public long installPacketID;
        public long applicationID;
        public string version;
        public string description;
        public File[] files;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class InstallPacket4 {
        public long installPacketID;
        public long applicationID;
        public string version;
        public string description;
        public File4[] files;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class ReportMessage2 {
        public int status;
        public long transactionID;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class ReportMessage3 {
        public int status;
        public long transactionID;
    }

    [Serializable]
    [SoapType(Namespace = FiReSoapTypes.Namespace)]
    public partial class ReportMessage4 {
        public int status;
        public long transactionID;
    }

    internal static class FiReSoapTypes {
        internal const string Namespace = "http://repository.example/server/caresuite/webservice/types";
    }
}

using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Nokia.Packages.TestModePackage;
using Nokia.Packages.VariantPackage.DataPackage20;
using Xunit;

namespace Definitions.Tests
{
    public class PackageTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DefinitionsTests" + Guid.NewGuid().ToString("N"));

        public PackageTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void VariantPackageSelectsTheFileEntriesOfTheVpl()
        {
            string vpl = Path.Combine(folder, "059Q1X0.vpl");
            File.WriteAllText(vpl,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><VariantPackingList><Variant><FileList>" +
                "<File><Name>RM-914_3051.ffu</Name><FileSubType>WindowsPhone</FileSubType><Crc>0x1A2B</Crc></File>" +
                "<File><Name>product.xml</Name><FileSubType>ProductConfiguration</FileSubType><Crc>0x33</Crc></File>" +
                "</FileList></Variant></VariantPackingList>");

            var package = new VariantPackage();
            package.LoadPackage(vpl);

            Assert.Equal("RM-914_3051.ffu", package.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Name").InnerText);
            Assert.Equal("0x33", package.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='ProductConfiguration']/Crc").InnerText);
            Assert.Null(package.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='MT6250Configuration']/Name"));
            Assert.Equal(folder, Directory.GetParent(package.PackageFileName).FullName);
        }

        [Fact]
        public void SwVersionComparerComparesNumberByNumber()
        {
            Assert.Equal(SwVersionComparisonResult.Higher, SwVersionComparer.CompareVersions("3051.40000.1349.10", "3051.40000.1349.9"));
            Assert.Equal(SwVersionComparisonResult.Lower, SwVersionComparer.CompareVersions("1.2.3", "1.10.0"));
            Assert.Equal(SwVersionComparisonResult.Equal, SwVersionComparer.CompareVersions("V 10.02", "10.2"));
            Assert.Equal(SwVersionComparisonResult.Unknown, SwVersionComparer.CompareVersions("1.2", "1.2.3"));
        }

        [Fact]
        public void DplPackageVerifiesAndListsItsFiles()
        {
            File.WriteAllText(Path.Combine(folder, "mmos.wim"), "image");
            string dpl = WriteDpl("1.2", "image");

            var package = new DplPackage();
            package.LoadPackage(dpl);
            package.VerifyPackage();
            Package description = package.DeserializePackage();

            Assert.Equal("1.2", description.Content.PackageDescription.Revision);
            var identification = description.Content.PackageDescription.Extensions.Any.First(e => e.Name == "typedes:Identification");
            Assert.Contains(identification.ChildNodes.Cast<XmlNode>(), n => n.Name == "TypeDesignator" && n.InnerText == "RM-914");

            FileType file = description.GetAllFilesFromPackage().Single();
            Assert.Contains(file.Extensions.Any, n => n.Name == "ft:FileType" && n.InnerText == "MmosWimImage");
            var range = file.Extensions.Any.First(n => n.Name == "typedes:MmosWimFile")
                .SelectNodes("./UseCaseCompatibilities/Compatibility[@useCase='RF tuning']/Range")[0];
            Assert.Equal("3051.40000.1349.0000", range.Attributes["from"].Value);

            var method = new DigestType().method;
            string actual = file.CalculateHashFor(new FileInfo(Path.Combine(folder, file.Name)), method);
            Assert.Equal(file.GetDigest(method), Hex(Convert.FromBase64String(actual)));
        }

        [Fact]
        public void DplPackageWithChangedContentFailsVerification()
        {
            string dpl = WriteDpl("1.2", "image");
            File.WriteAllText(dpl, File.ReadAllText(dpl).Replace("<Revision>1.2</Revision>", "<Revision>9.9</Revision>"));

            var package = new DplPackage();
            package.LoadPackage(dpl);

            Assert.Throws<CryptographicException>(() => package.VerifyPackage());
        }

        private string WriteDpl(string revision, string imageContent)
        {
            string content =
                "<Content><PackageDescription><Revision>" + revision + "</Revision><Extensions>" +
                "<typedes:Identification xmlns:typedes=\"urn:test:typedes\"><TypeDesignator xmlns=\"\">RM-914</TypeDesignator></typedes:Identification>" +
                "</Extensions></PackageDescription><Files><File Name=\"mmos.wim\">" +
                "<Digest method=\"SHA256\">" + Hex(Sha256(Encoding.UTF8.GetBytes(imageContent))) + "</Digest><Extensions>" +
                "<ft:FileType xmlns:ft=\"urn:test:ft\">MmosWimImage</ft:FileType>" +
                "<typedes:MmosWimFile xmlns:typedes=\"urn:test:typedes\"><UseCaseCompatibilities xmlns=\"\"><Compatibility useCase=\"RF tuning\">" +
                "<Range from=\"3051.40000.1349.0000\" to=\"3051.40000.1399.9999\" /></Compatibility></UseCaseCompatibilities></typedes:MmosWimFile>" +
                "</Extensions></File></Files></Content>";

            var contentDocument = new XmlDocument();
            contentDocument.LoadXml(content);
            string digest = Hex(Sha256(Encoding.UTF8.GetBytes(contentDocument.DocumentElement.OuterXml)));

            string dpl = Path.Combine(folder, "testmode.dpl");
            File.WriteAllText(dpl, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Package>\r\n  " + content +
                "\r\n  <Digest method=\"SHA256\">" + digest + "</Digest>\r\n</Package>");
            return dpl;
        }

        private static byte[] Sha256(byte[] data)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(data);
            }
        }

        private static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }
    }
}

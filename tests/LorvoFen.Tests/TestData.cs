/*
 * Holds the shared data of the label file tests: a label file with two variants and five labels of
 * types Rd, Ft, Sc, Ds and Wt, a DDT file for UCH_X_ECU, base labels and an ECU list.
 * LoadLabelFile and LoadAndLink write these files just before the library reads them.
 * DataLinkServices.xml and EcuList.csv sit at fixed paths shared by every instance, so the tests
 * using them must run one after another. Dispose removes both fixed files and the whole folder.
 */
using System;
using System.IO;
using System.Linq;
using BaseLabelsLibrary;
using EcuListLibrary;
using LabelFileLibrary;

namespace LorvoFen.Tests
{
    /// <summary>Writes the files of a label file test in a folder of its own and the base labels beside the program.</summary>
    public class TestData : IDisposable
    {
        /// <summary>
        /// UCH_X links the first four labels, and UCH_Y links only EngineSpeed and OnlyY. Against
        /// DdtXml, only EngineSpeed's UCH_X link is fully found.
        /// </summary>
        public const String LabelFileXml = @"<LabelFile>
  <AdminData><XsdVersion>labelsfile_xsd_v1</XsdVersion><Author>Tester</Author></AdminData>
  <Variant Name=""UCH_X"" DdtEcuName=""UCH_X_ECU""/>
  <Variant Name=""UCH_Y"" DdtEcuName=""UCH_Y_ECU""/>
  <Label Type=""Rd"" Name=""EngineSpeed"" Description=""Engine speed"" IsTemplate=""false"">
    <Requirement Name=""Req1"" Comment=""Read it"" Constraints=""Engine on"" Conformity=""C1""/>
    <Link Variant=""UCH_X"" DDTLink=""Engine speed"" DDTRQLink=""Read.F190"" ShortName=""ES"" IsTemplate=""false""/>
    <Link Variant=""UCH_Y"" DDTLink=""Engine speed Y"" DDTRQLink=""Read.Y""/>
  </Label>
  <Label Type=""Ft"" Name=""Dtc1"" IsTemplate=""true"">
    <Link Variant=""UCH_X"" ID_DTC=""P0100"" DTC_FT=""01"" DDTLink=""DTC P0100"" IsTemplate=""true""/>
  </Label>
  <Label Type=""Sc"" Name=""Script1"">
    <Link Variant=""UCH_X"" SubName=""1"" DDTRqLink=""Start.Script"" Template=""3101FF00"" Time=""100""/>
  </Label>
  <Label Type=""Ds"" Name=""Save1"">
    <Requirement Group=""G1"" Mandatory=""yes""/>
    <Link Variant=""UCH_X"" DID=""F18C"" DDTRQLink=""Read.F190"" DDTLink=""Engine speed""/>
  </Label>
  <Label Type=""Wt"" Name=""OnlyY"">
    <Link Variant=""UCH_Y"" DDTLink=""Engine speed Y"" DDTRQLink=""Write.Y""/>
  </Label>
</LabelFile>";

        /// <summary>
        /// Holds one target, one data item and one request; tests needing another ECU swap the
        /// target name with Replace.
        /// </summary>
        public const String DdtXml = @"<Ecu xmlns=""http://www.example.com/ddt"">
  <Target Name=""UCH_X_ECU""/>
  <Data Name=""Engine speed""/>
  <Request Name=""Read.F190"" SentBytes=""22F190""/>
</Ecu>";

        private static readonly String EcuListPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EcuList.csv");

        private static readonly String BaseLabelsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataLinkServices.xml");

        /// <summary>
        /// A Guid in the name gives each instance its own folder, created as soon as the object is
        /// built.
        /// </summary>
        public String Folder { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LorvoFen" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>Base labels: EngineSpeed readable, Dtc1 a fault for documentation only, Script1 readable, no Save1.</summary>
        public BaseLabels LoadBaseLabels()
        {
            File.WriteAllText(BaseLabelsPath, "<BaseLabels><RefLabel Name=\"EngineSpeed\" Category=\"ReadData, WriteData\" DocOnly=\"false\"/>"
                + "<RefLabel Name=\"Dtc1\" Category=\"FailureType\" DocOnly=\"true\"/><RefLabel Name=\"Script1\" Category=\"ReadData\"/></BaseLabels>");
            return new BaseLabels();
        }

        public FileInfo Write(String name, String content)
        {
            FileInfo file = new FileInfo(Path.Combine(this.Folder, name));
            File.WriteAllText(file.FullName, content);
            return file;
        }

        public LabelFile LoadLabelFile()
        {
            // The base labels file is rewritten before every load, so each test starts from the
            // same reference labels.
            return LabelFile.Load(this.LoadBaseLabels(), this.Write("Label_UCH.xml", LabelFileXml));
        }

        /// <summary>Loads the label file, selects UCH_X and links the DDT file that the ECU list names, as the window does.</summary>
        public LabelFile LoadAndLink(out LabelFile.DdtLinkStatusValues status)
        {
            LabelFile labelFile = this.LoadLabelFile();
            // The first variant is UCH_X. The ECU list maps it to UCH_X_ECU.xml, and the DDT file
            // is written under that name, which DdtLinkTests checks through DdtFileInfo.
            String variant = labelFile.VariantLinks.GetNames.First();
            labelFile.SelectVariant(variant);
            File.WriteAllText(EcuListPath, "Variant;DDT file\nUCH_X;UCH_X_ECU.xml\n");
            status = labelFile.LinkDdtFile(this.Write(EcuList.Load().GetFileName(variant), DdtXml));
            return labelFile;
        }

        public void Dispose()
        {
            File.Delete(BaseLabelsPath);
            File.Delete(EcuListPath);
            // The recursive delete also removes exported files written into the folder.
            Directory.Delete(this.Folder, true);
        }
    }
}

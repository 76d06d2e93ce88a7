/*
 * Checks LabelFile.LinkDdtFile, which ties the selected variant's links to a DDT file and runs the
 * Check of each link. The first test uses TestData.LoadAndLink for UCH_X. The others write their
 * own DDT content and expect either specific messages on each link or a failing status. A failing
 * status leaves every link NOT_CHECKED and DdtFileInfo null.
 */
using System;
using System.IO;
using System.Linq;
using LabelFileLibrary;
using Xunit;

namespace LorvoFen.Tests
{
    public class DdtLinkTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        public void Dispose()
        {
            this._data.Dispose();
        }

        [Fact]
        public void EveryLinkOfTheVariantIsCheckedAgainstTheDdtFile()
        {
            LabelFile.DdtLinkStatusValues status;
            LabelFile labelFile = this._data.LoadAndLink(out status);

            Assert.Equal(LabelFile.DdtLinkStatusValues.OK, status);
            Assert.Equal("UCH_X_ECU.xml", labelFile.DdtFileInfo.Name);
            // Order follows Alls. EngineSpeed finds its data and Read.F190 in DdtXml. Dtc1 names
            // data "DTC P0100", which is absent. Script1 names request Start.Script, which is
            // absent. Save1 finds Read.F190, but its DID check fails.
            Assert.Equal(new[] { Link.StatusValues.OK, Link.StatusValues.KO, Link.StatusValues.KO, Link.StatusValues.KO }, labelFile.Alls.Select(x => x.Status));
            LinkDataRequest read = labelFile.Readable.Labels[0].SelectedVariantDataLinks[0];
            Assert.Equal(("OK", Link.StatusValues.OK), (read.StatusOkKo, read.Status));
            DataLink_Ft fault = labelFile.Fault.Labels[0].SelectedVariantDtcLinks[0];
            Assert.Equal(("KO", "DDT data [DTC P0100] not found"), (fault.StatusOkKo, fault.StatusMessage));
            Assert.Equal("DDT request [Start.Script] not found", labelFile.Scripts.Labels[0].SelectedVariantDataLinks[0].StatusMessage);
            // Check searches the DID from index 2 of the sent bytes, ignoring case; "F18C" does
            // not occur in "22F190" from there, so this is the only message.
            Assert.Equal("DID [F18C] not in sent bytes [22F190] of DDT request [Read.F190]", labelFile.DataSaving.Labels[0].SelectedVariantDataLinks[0].StatusMessage);
        }

        [Fact]
        public void LinkNamingMissingDataAndRequestGetsOneLineEach()
        {
            LabelFile labelFile = this._data.LoadLabelFile();
            labelFile.SelectVariant("UCH_Y");
            // Swapping the target name lets linking to UCH_Y succeed. UCH_Y's Readable link then
            // misses both its data and its request, so Check joins two messages with a newline.
            Assert.Equal(LabelFile.DdtLinkStatusValues.OK, labelFile.LinkDdtFile(this._data.Write("UCH_Y_ECU.xml", TestData.DdtXml.Replace("UCH_X_ECU", "UCH_Y_ECU"))));

            Assert.Equal("DDT data [Engine speed Y] not found\nDDT request [Read.Y] not found", labelFile.Readable.Labels[0].SelectedVariantDataLinks[0].StatusMessage);
        }

        [Theory]
        [InlineData(null, LabelFile.DdtLinkStatusValues.UNABLE_OPEN_FILE)]
        [InlineData("<Ecu><Target Name=\"UCH_X_ECU\"/>", LabelFile.DdtLinkStatusValues.UNABLE_TO_READ_FILE)]
        [InlineData("<LabelFile><Target Name=\"UCH_X_ECU\"/></LabelFile>", LabelFile.DdtLinkStatusValues.INVALID_FILE)]
        [InlineData("<Ecu><Target Name=\"OTHER_ECU\"/></Ecu>", LabelFile.DdtLinkStatusValues.DDT_ECU_NOT_FOUND)]
        [InlineData("<Ecu><Target Name=\"UCH_Y_ECU\"/></Ecu>", LabelFile.DdtLinkStatusValues.ECU_NAME_NOT_MATCH)]
        public void DdtFileThatCanNotBeLinked(String content, LabelFile.DdtLinkStatusValues expected)
        {
            LabelFile labelFile = this._data.LoadLabelFile();
            labelFile.SelectVariant("UCH_X");
            // When content is null, the path points at a file that is never written.
            FileInfo ddtFile = (null == content) ? new FileInfo(Path.Combine(this._data.Folder, "Missing.xml")) : this._data.Write("Ddt.xml", content);

            Assert.Equal(expected, labelFile.LinkDdtFile(ddtFile));
            Assert.All(labelFile.Alls, x => Assert.Equal(Link.StatusValues.NOT_CHECKED, x.Status));
            Assert.Null(labelFile.DdtFileInfo);
        }
    }
}

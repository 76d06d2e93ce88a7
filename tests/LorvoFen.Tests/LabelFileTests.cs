/*
 * Checks loading of the TestData label file and what SelectVariant builds: the lists for each
 * type, Alls, the links of the selected variant, each label's base label status, and AdminData.
 * All tests but one load through TestData, which rewrites DataLinkServices.xml before it builds
 * BaseLabels.
 */
using System;
using System.Linq;
using System.Xml;
using BaseLabelsLibrary;
using LabelFileLibrary;
using Xunit;

namespace LorvoFen.Tests
{
    public class LabelFileTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        public void Dispose()
        {
            this._data.Dispose();
        }

        [Fact]
        public void SelectedVariantLabelsStandInTheirListsWithTheirLinks()
        {
            LabelFile labelFile = this._data.LoadLabelFile();
            Assert.Equal(new[] { "UCH_X", "UCH_Y" }, labelFile.VariantLinks.GetNames);

            labelFile.SelectVariant("UCH_X");

            Assert.Equal("UCH_X_ECU", labelFile.SelectedVariant.DdtEcuName);
            // Only labels with a UCH_X link appear, in file order. OnlyY has only a UCH_Y link, so
            // it is absent and Writable stays empty.
            Assert.Equal(new[] { "EngineSpeed", "Dtc1", "Script1", "Save1" }, labelFile.Alls.Select(x => x.Name));
            Assert.Empty(labelFile.Writable.Labels);
            Label_Rd readable = Assert.Single(labelFile.Readable.Labels);
            Assert.Equal("Rd", readable.Type);
            Assert.Equal("Engine speed", readable.Description);
            Assert.Equal("Read it", readable.Requirement.Comment);
            Assert.False(readable.IsTemplateLabel);
            LinkDataRequest link = Assert.Single(readable.SelectedVariantDataLinks);
            // The UCH_X link has no Operator attribute, and it is read as an empty string, not
            // null.
            Assert.Equal(("Engine speed", "Read.F190", "ES", String.Empty), (link.DDTLink, link.DDTRQLink, link.ShortName, link.Operator));
            Label_Ft fault = Assert.Single(labelFile.Fault.Labels);
            Assert.True(fault.IsTemplateLabel);
            Assert.True(Assert.Single(fault.SelectedVariantDtcLinks).IsTemplateDataLink);
            Assert.Equal("Start.Script", Assert.Single(Assert.Single(labelFile.Scripts.Labels).SelectedVariantDataLinks).DDTRqLink);
            Assert.Equal("yes", Assert.Single(labelFile.DataSaving.Labels).Requirement.Mandatory);

            labelFile.SelectVariant("UCH_Y");

            // Selecting another variant rebuilds the lists: EngineSpeed now carries its UCH_Y
            // link, and the Wt label OnlyY joins.
            Assert.Equal(new[] { "EngineSpeed", "OnlyY" }, labelFile.Alls.Select(x => x.Name));
            Assert.Equal("Read.Y", Assert.Single(Assert.Single(labelFile.Readable.Labels).SelectedVariantDataLinks).DDTRQLink);
        }

        [Fact]
        public void EachLabelGetsItsBaseLabelStatus()
        {
            LabelFile labelFile = this._data.LoadLabelFile();
            labelFile.SelectVariant("UCH_X");

            Assert.True(labelFile.IsBaseLabelConnectedDuringLoading);
            // Against TestData's base labels: EngineSpeed is listed and gives OK; Dtc1 is marked
            // DocOnly and gives DOC_ONLY; Script1, an Sc label, is listed as ReadData and gives
            // CATEGORY_MISMATCH; Save1 is not listed and gives UNKNOWNED.
            Assert.Equal(new[]
            {
                BaseLabels.ReferenceLabelStatusValues.OK,
                BaseLabels.ReferenceLabelStatusValues.DOC_ONLY,
                BaseLabels.ReferenceLabelStatusValues.CATEGORY_MISMATCH,
                BaseLabels.ReferenceLabelStatusValues.UNKNOWNED
            }, labelFile.Alls.Select(x => x.ReferenceLabelStatus));
            // Each of the four statuses has its own message text.
            Assert.Equal(4, labelFile.Alls.Select(x => x.BaseLabelStatusMessage).Distinct().Count());
        }

        [Fact]
        public void DisconnectedBaseLabelsLeaveLabelsUnchecked()
        {
            // BaseLabels is built before any DataLinkServices.xml is written, so it loads
            // disconnected and every label gets DISCONNECTED_BASE_LABELS_MISSING.
            LabelFile labelFile = LabelFile.Load(new BaseLabels(), this._data.Write("Label_UCH.xml", TestData.LabelFileXml));
            labelFile.SelectVariant("UCH_X");

            Assert.False(labelFile.IsBaseLabelConnectedDuringLoading);
            Assert.All(labelFile.Alls, x => Assert.Equal(BaseLabels.ReferenceLabelStatusValues.DISCONNECTED_BASE_LABELS_MISSING, x.ReferenceLabelStatus));
        }

        [Fact]
        public void FileThatIsNotXmlThrowsXmlException()
        {
            // Content that is not XML makes Load throw instead of returning a status.
            Assert.Throws<XmlException>(() => LabelFile.Load(this._data.LoadBaseLabels(), this._data.Write("Label_Bad.xml", "Variant;Label")));
        }

        [Fact]
        public void AboutLabelFileListsTheAdminData()
        {
            // The two children of the AdminData element come out in file order, joined by
            // Environment.NewLine.
            Assert.Equal("XsdVersion: labelsfile_xsd_v1" + Environment.NewLine + "Author: Tester", this._data.LoadLabelFile().AdminData.ToString());
        }
    }
}

/*
 * Checks how BaseLabels reads the DataLinkServices.xml file beside the test binaries. Each test
 * writes that file, builds BaseLabels with no argument, and then inspects its Status and lists.
 * Dispose deletes the file after every test, so one test's content cannot reach the next.
 */
using System;
using System.IO;
using System.Linq;
using BaseLabelsLibrary;
using Xunit;

namespace LorvoFen.Tests
{
    public class BaseLabelsTests : IDisposable
    {
        private static readonly String FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataLinkServices.xml");

        public void Dispose()
        {
            // File.Delete raises no error when the file is absent, so this also holds after the
            // case that writes nothing.
            File.Delete(FilePath);
        }

        [Fact]
        public void LoadsLabelsWithTheirCategories()
        {
            // Category holds several flags separated by a comma, so "ReadData, WriteData" is
            // expected to give exactly one label whose Category has the WriteData flag.
            File.WriteAllText(FilePath, "<BaseLabels><RefLabel Name=\"EngineSpeed\" Category=\"ReadData, WriteData\" DocOnly=\"false\"/>"
                + "<RefLabel Name=\"Dtc1\" Category=\"FailureType\" DocOnly=\"true\"/></BaseLabels>");

            BaseLabels baseLabels = new BaseLabels();

            Assert.Equal(BaseLabels.StatusValues.OK, baseLabels.Status);
            Assert.Equal(2, baseLabels.RefLabels.Count);
            Assert.Single(baseLabels.RefLabels, x => x.Category.HasFlag(RefLabel.Categories.WriteData));
            Assert.True(baseLabels.RefLabels.Single(x => x.Name == "Dtc1").DocOnly);
        }

        [Fact]
        public void RepeatedNameIsDuplicated()
        {
            File.WriteAllText(FilePath, "<BaseLabels><RefLabel Name=\"EngineSpeed\" Category=\"ReadData\"/>"
                + "<RefLabel Name=\"Dtc1\" Category=\"FailureType\"/><RefLabel Name=\"EngineSpeed\" Category=\"WriteData\"/></BaseLabels>");

            BaseLabels baseLabels = new BaseLabels();

            // A second RefLabel named EngineSpeed gives DUPLICATED and lists the name once in
            // DuplicatedLabels, even though the two categories differ.
            Assert.Equal(BaseLabels.StatusValues.DUPLICATED, baseLabels.Status);
            Assert.Equal("EngineSpeed", Assert.Single(baseLabels.DuplicatedLabels));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<BaseLabels><RefLabel Name=\"EngineSpeed\" Category=\"ReadData\"")]
        public void UnreadableFileIsDisconnected(String content)
        {
            // A null case writes no file at all, and the other case is cut-off XML; both are
            // expected to give DISCONNECTED.
            if (null != content)
            {
                File.WriteAllText(FilePath, content);
            }

            Assert.Equal(BaseLabels.StatusValues.DISCONNECTED, new BaseLabels().Status);
        }
    }
}

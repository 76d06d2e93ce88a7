/*
 * Checks EcuList.Load, which reads the EcuList.csv written beside the test binaries: a header
 * line, then lines of variant and DDT file separated by a semicolon. Clean input is expected to
 * give VALID with no messages, and one skipped line gives WARNING with one message. An absent
 * file, or one with no usable line, gives INVALID with messages.
 */
using System;
using System.IO;
using EcuListLibrary;
using Xunit;

namespace LorvoFen.Tests
{
    public class EcuListTests : IDisposable
    {
        private static readonly String FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EcuList.csv");

        public void Dispose()
        {
            File.Delete(FilePath);
        }

        [Fact]
        public void GivesTheDdtFileOfAVariant()
        {
            File.WriteAllText(FilePath, "Variant;DDT file\nUCH_X;UCH_X_DDT.xml\nBCM_Y;BCM_Y_DDT.xml\n");

            EcuList ecuList = EcuList.Load();

            Assert.Equal(EcuList.StatusValues.VALID, ecuList.Status);
            Assert.Empty(ecuList.Messages);
            Assert.Equal("BCM_Y_DDT.xml", ecuList.GetFileName("BCM_Y"));
            // An unknown variant gives an empty string, not null.
            Assert.Equal(String.Empty, ecuList.GetFileName("UNKNOWN"));
        }

        [Theory]
        [InlineData("Variant;DDT file\nUCH_X;UCH_X_DDT.xml\nBCM_Y\n", "malformed")]
        [InlineData("Variant;DDT file\nUCH_X;UCH_X_DDT.xml\nUCH_X;OTHER.xml\n", "already listed")]
        public void SkippedLineGivesWarningAndKeepsTheFirstLine(String content, String message)
        {
            File.WriteAllText(FilePath, content);

            EcuList ecuList = EcuList.Load();

            Assert.Equal(EcuList.StatusValues.WARNING, ecuList.Status);
            Assert.Contains(message, Assert.Single(ecuList.Messages));
            // In both warning cases the first UCH_X line is kept. A line without a semicolon is
            // reported as malformed, and a repeated variant as already listed, with its later file
            // name ignored.
            Assert.Equal("UCH_X_DDT.xml", ecuList.GetFileName("UCH_X"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("Variant;DDT file\nBCM_Y\n")]
        public void NoFileOrNoUsableLineIsInvalid(String content)
        {
            if (null != content)
            {
                File.WriteAllText(FilePath, content);
            }

            EcuList ecuList = EcuList.Load();

            Assert.Equal(EcuList.StatusValues.INVALID, ecuList.Status);
            Assert.NotEmpty(ecuList.Messages);
        }
    }
}

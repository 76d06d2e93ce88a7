/*
 * Checks both exports of a linked label file. ExportToCsv writes a header, then one row per link
 * with its base label and link status. ExportToExcel writes the same rows under a block of file
 * and version cells. The Excel test writes both exports from one LabelFile and compares them cell
 * by cell through ClosedXML.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using LabelFileLibrary;
using Xunit;

namespace LorvoFen.Tests
{
    public class ExportTests : IDisposable
    {
        private readonly TestData _data = new TestData();

        public void Dispose()
        {
            this._data.Dispose();
        }

        [Fact]
        public void CsvHoldsTheHeaderAndARowByLinkWithItsStatus()
        {
            LabelFile.DdtLinkStatusValues status;
            LabelFile labelFile = this._data.LoadAndLink(out status);
            FileInfo file = new FileInfo(Path.Combine(this._data.Folder, "Export_Label_UCH.csv"));

            labelFile.ExportToCsv(file);

            String[] lines = File.ReadAllLines(file.FullName);
            // The header plus one row per UCH_X label in Alls order (EngineSpeed, Dtc1, Script1,
            // Save1), so Script1 is lines[3].
            Assert.Equal(5, lines.Length);
            Assert.StartsWith("Type;Label;Label status;Base label status;Base label message;Link status;Link message;DDTLink;DDTRQLink;DID", lines[0]);
            Assert.StartsWith("Rd;EngineSpeed;OK;OK;Label found in base labels;OK;OK;Engine speed;Read.F190;;", lines[1]);
            Assert.StartsWith("Sc;Script1;KO;CATEGORY_MISMATCH;", lines[3]);
            // After its link status and message, the Script1 row has an empty DDTLink, then its
            // request, and later SubName 1, Template and Time from the label file.
            Assert.Contains(";KO;DDT request [Start.Script] not found;;Start.Script;;;;1;3101FF00;100;", lines[3]);
        }

        [Fact]
        public void CsvQuotesAMessageOfSeveralLines()
        {
            LabelFile labelFile = this._data.LoadLabelFile();
            labelFile.SelectVariant("UCH_Y");
            labelFile.LinkDdtFile(this._data.Write("UCH_Y_ECU.xml", TestData.DdtXml.Replace("UCH_X_ECU", "UCH_Y_ECU")));
            FileInfo file = new FileInfo(Path.Combine(this._data.Folder, "Export_Label_UCH.csv"));

            labelFile.ExportToCsv(file);

            // The two-line StatusMessage is wrapped in double quotes with its newline kept, so it
            // stays one field of the semicolon-separated row.
            Assert.Contains(";KO;\"DDT data [Engine speed Y] not found\nDDT request [Read.Y] not found\";Engine speed Y;", File.ReadAllText(file.FullName));
        }

        [Fact]
        public void ExcelHoldsTheSameRowsUnderTheFilesAndToolVersion()
        {
            LabelFile.DdtLinkStatusValues status;
            LabelFile labelFile = this._data.LoadAndLink(out status);
            FileInfo csv = new FileInfo(Path.Combine(this._data.Folder, "Export.csv"));
            FileInfo xlsx = new FileInfo(Path.Combine(this._data.Folder, "Label_UCH_Export.xlsx"));
            labelFile.ExportToCsv(csv);

            labelFile.ExportToExcel(xlsx, "1.2.3");

            using (XLWorkbook workbook = new XLWorkbook(xlsx.FullName))
            {
                IXLWorksheet sheet = workbook.Worksheets.Single();
                // Column 2 of rows 1 to 4 holds the label file name, the selected variant, the DDT
                // file name and the version passed in.
                Assert.Equal(new[] { "Label_UCH.xml", "UCH_X", "UCH_X_ECU.xml", "1.2.3" }, Enumerable.Range(1, 4).Select(x => sheet.Cell(x, 2).GetString()));
                String[] csvLines = File.ReadAllLines(csv.FullName);
                // CSV line i sits on sheet row i + 6, so the last used row is the CSV line count
                // plus 5. Cells 1 to 23 of each row, joined with ";", must give the CSV line
                // exactly.
                Assert.Equal(csvLines.Length + 5, sheet.LastRowUsed().RowNumber());
                for (int row = 0; row < csvLines.Length; row++)
                {
                    Assert.Equal(csvLines[row], String.Join(";", sheet.Row(row + 6).Cells(1, 23).Select(x => x.GetString())));
                }
            }
        }
    }
}

/*
 * Label file: its variants and labels, checked against the base labels when loaded and against the
 * DDT file of the selected variant when linked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using BaseLabelsLibrary;
using ClosedXML.Excel;

namespace LabelFileLibrary
{
    /// <summary>
    /// Label file
    /// </summary>
    public class LabelFile
    {
        /// <summary>Result of linking a DDT file</summary>
        public enum DdtLinkStatusValues
        {
            /// <summary>linked, every link of the selected variant checked</summary>
            OK,
            /// <summary>missing or can't be opened</summary>
            UNABLE_OPEN_FILE,
            /// <summary>not XML</summary>
            UNABLE_TO_READ_FILE,
            /// <summary>root isn't Ecu</summary>
            INVALID_FILE,
            /// <summary>no variant has the file's ECU name</summary>
            DDT_ECU_NOT_FOUND,
            /// <summary>another variant than the selected one has the file's ECU name</summary>
            ECU_NAME_NOT_MATCH,
            /// <summary>anything else</summary>
            UNEXPECTED_ERROR
        }

        /// <summary>Label class by type code</summary>
        private static readonly Dictionary<String, Func<Label>> LabelTypes = new Dictionary<String, Func<Label>>
        {
            { "Rd", () => new Label_Rd() },
            { "Wt", () => new Label_Wt() },
            { "Io", () => new Label_Io() },
            { "Rt", () => new Label_Rt() },
            { "Sn", () => new Label_Sr() },
            { "Ed", () => new Label_Ex() },
            { "Ft", () => new Label_Ft() },
            { "Sc", () => new Label_Sc() },
            { "Dc", () => new Label_Dc() },
            { "Ds", () => new Label_Ds() }
        };

        /// <summary>Link properties exported, in column order</summary>
        private static readonly String[] LinkColumns =
        {
            "DDTLink", "DDTRQLink", "DID", "ID_DTC", "DTC_FT", "SubName", "Template", "Time", "ShortName",
            "ShortNameRead", "ShortNameWrite", "DefaultValue", "ForcedValue", "Operator", "Constraints", "Conformity"
        };

        /// <summary>Labels of all variants</summary>
        private readonly List<Label> _labels = new List<Label>();

        /// <summary>Label file</summary>
        public FileInfo LabelFileInfo { get; private set; }

        /// <summary>Administrative data</summary>
        public AdminData AdminData { get; private set; }

        /// <summary>Variants</summary>
        public VariantLinks VariantLinks { get; } = new VariantLinks();

        /// <summary>Selected variant</summary>
        public Variant SelectedVariant { get; private set; }

        /// <summary>Linked DDT file</summary>
        public FileInfo DdtFileInfo { get; private set; }

        /// <summary>Base labels were connected while the file was loaded</summary>
        public Boolean IsBaseLabelConnectedDuringLoading { get; private set; }

        /// <summary>Labels of the selected variant</summary>
        public List<Label> Alls { get; private set; } = new List<Label>();
        /// <summary>Readable labels of the selected variant</summary>
        public LabelList<Label_Rd> Readable { get; private set; }
        /// <summary>Writable labels of the selected variant</summary>
        public LabelList<Label_Wt> Writable { get; private set; }
        /// <summary>IO control labels of the selected variant</summary>
        public LabelList<Label_Io> IOControl { get; private set; }
        /// <summary>Routine labels of the selected variant</summary>
        public LabelList<Label_Rt> Routine { get; private set; }
        /// <summary>Scripts labels of the selected variant</summary>
        public LabelList<Label_Sc> Scripts { get; private set; }
        /// <summary>Snapshot labels of the selected variant</summary>
        public LabelList<Label_Sr> SnapShot { get; private set; }
        /// <summary>Extended labels of the selected variant</summary>
        public LabelList<Label_Ex> Extended { get; private set; }
        /// <summary>Fault labels of the selected variant</summary>
        public LabelList<Label_Ft> Fault { get; private set; }
        /// <summary>DCAL labels of the selected variant</summary>
        public LabelList<Label_Dc> DCAL { get; private set; }
        /// <summary>Data saving labels of the selected variant</summary>
        public LabelList<Label_Ds> DataSaving { get; private set; }

        private LabelFile()
        {
            this.FillLists();
        }

        /// <summary>
        /// Load a label file
        /// </summary>
        /// <param name="baseLabels">base labels that each label is checked against</param>
        /// <param name="file">label file</param>
        /// <returns>loaded label file</returns>
        /// <exception cref="System.Xml.XmlException">the file isn't XML</exception>
        public static LabelFile Load(BaseLabels baseLabels, FileInfo file)
        {
            XDocument document = XDocument.Load(file.FullName);
            LabelFile labelFile = new LabelFile
            {
                LabelFileInfo = file,
                AdminData = new AdminData(document.Root.Element("AdminData")),
                IsBaseLabelConnectedDuringLoading = (BaseLabels.StatusValues.DISCONNECTED != baseLabels.Status)
            };
            foreach (XElement variant in document.Root.Elements("Variant"))
            {
                labelFile.VariantLinks.Add(Attributes.Read(new Variant(), variant));
            }
            foreach (XElement element in document.Root.Elements("Label"))
            {
                Func<Label> create;
                if (LabelTypes.TryGetValue((String)element.Attribute("Type") ?? String.Empty, out create))
                {
                    Label label = create();
                    label.Read(element, baseLabels);
                    labelFile._labels.Add(label);
                }
            }
            return labelFile;
        }

        /// <summary>
        /// Select a variant: the labels and links of that variant
        /// </summary>
        /// <param name="name">variant name</param>
        public void SelectVariant(String name)
        {
            this.SelectedVariant = this.VariantLinks.FirstOrDefault(x => name == x.Name);
            foreach (Label label in this._labels)
            {
                label.SelectVariant(name);
            }
            this.Alls = this._labels.Where(x => x.SelectedLinks.Any()).ToList();
            this.FillLists();
        }

        /// <summary>
        /// Link a DDT file and check every link of the selected variant against it
        /// </summary>
        /// <param name="ddtFileInfo">DDT file</param>
        /// <returns>link status</returns>
        public DdtLinkStatusValues LinkDdtFile(FileInfo ddtFileInfo)
        {
            try
            {
                XDocument document;
                try
                {
                    using (FileStream stream = ddtFileInfo.OpenRead())
                    {
                        document = XDocument.Load(stream);
                    }
                }
                catch (XmlException)
                {
                    return DdtLinkStatusValues.UNABLE_TO_READ_FILE;
                }
                catch (Exception exception) when ((exception is IOException) || (exception is UnauthorizedAccessException))
                {
                    return DdtLinkStatusValues.UNABLE_OPEN_FILE;
                }
                if ("Ecu" != document.Root.Name.LocalName)
                {
                    return DdtLinkStatusValues.INVALID_FILE;
                }
                DdtFile ddtFile = new DdtFile(document.Root);
                if (false == this.VariantLinks.Any(x => ddtFile.EcuName == x.DdtEcuName))
                {
                    return DdtLinkStatusValues.DDT_ECU_NOT_FOUND;
                }
                if (ddtFile.EcuName != this.SelectedVariant.DdtEcuName)
                {
                    return DdtLinkStatusValues.ECU_NAME_NOT_MATCH;
                }
                foreach (Label label in this.Alls)
                {
                    label.Check(ddtFile);
                }
                this.DdtFileInfo = ddtFileInfo;
                return DdtLinkStatusValues.OK;
            }
            catch (Exception)
            {
                return DdtLinkStatusValues.UNEXPECTED_ERROR;
            }
        }

        /// <summary>
        /// Export the labels and links of the selected variant to a CSV file
        /// </summary>
        /// <param name="file">CSV file</param>
        public void ExportToCsv(FileInfo file)
        {
            File.WriteAllLines(file.FullName, this.GetExportRows().Select(row => String.Join(";", row.Select(CsvField))), new UTF8Encoding(true));
        }

        /// <summary>
        /// Export the labels and links of the selected variant to an Excel file
        /// </summary>
        /// <param name="file">Excel file</param>
        /// <param name="toolVersion">tool version</param>
        public void ExportToExcel(FileInfo file, String toolVersion)
        {
            List<String[]> rows = new List<String[]>
            {
                new[] { "Label file", this.LabelFileInfo.Name },
                new[] { "Variant", this.SelectedVariant.Name },
                new[] { "DDT file", this.DdtFileInfo.Name },
                new[] { "Tool version", toolVersion },
                new String[0]
            };
            rows.AddRange(this.GetExportRows());
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Labels");
                for (int row = 0; row < rows.Count; row++)
                {
                    for (int column = 0; column < rows[row].Length; column++)
                    {
                        sheet.Cell(row + 1, column + 1).Value = rows[row][column];
                    }
                }
                workbook.SaveAs(file.FullName);
            }
        }

        /// <summary>
        /// Header, then one row by label and link of the selected variant
        /// </summary>
        /// <returns>rows</returns>
        private List<String[]> GetExportRows()
        {
            List<String[]> rows = new List<String[]>
            {
                new[] { "Type", "Label", "Label status", "Base label status", "Base label message", "Link status", "Link message" }.Concat(LinkColumns).ToArray()
            };
            foreach (Label label in this.Alls)
            {
                foreach (Link link in label.SelectedLinks)
                {
                    rows.Add(new[] { label.Type, label.Name, label.Status.ToString(), label.ReferenceLabelStatus.ToString(), label.BaseLabelStatusMessage, link.StatusOkKo, link.StatusMessage }
                        .Concat(LinkColumns.Select(x => link.GetType().GetProperty(x)?.GetValue(link) as String ?? String.Empty)).ToArray());
                }
            }
            return rows;
        }

        /// <summary>
        /// CSV field, quoted when it holds a separator, a quote or a line feed
        /// </summary>
        private static String CsvField(String value)
        {
            return (value.IndexOfAny(new[] { ';', '"', '\n' }) < 0) ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Fill the lists by type from the labels of the selected variant
        /// </summary>
        private void FillLists()
        {
            this.Readable = new LabelList<Label_Rd>(this.Alls);
            this.Writable = new LabelList<Label_Wt>(this.Alls);
            this.IOControl = new LabelList<Label_Io>(this.Alls);
            this.Routine = new LabelList<Label_Rt>(this.Alls);
            this.Scripts = new LabelList<Label_Sc>(this.Alls);
            this.SnapShot = new LabelList<Label_Sr>(this.Alls);
            this.Extended = new LabelList<Label_Ex>(this.Alls);
            this.Fault = new LabelList<Label_Ft>(this.Alls);
            this.DCAL = new LabelList<Label_Dc>(this.Alls);
            this.DataSaving = new LabelList<Label_Ds>(this.Alls);
        }
    }
}

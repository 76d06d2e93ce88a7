/*
 * Labels of a label file, one class by label type, and their requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BaseLabelsLibrary;

namespace LabelFileLibrary
{
    /// <summary>
    /// Requirement of a label
    /// </summary>
    public class Requirement
    {
        /// <summary>Name</summary>
        public String Name { get; set; }
        /// <summary>Comment</summary>
        public String Comment { get; set; }
        /// <summary>Constraints</summary>
        public String Constraints { get; set; }
        /// <summary>Conformity</summary>
        public String Conformity { get; set; }
        /// <summary>Group</summary>
        public String Group { get; set; }
        /// <summary>Mandatory</summary>
        public String Mandatory { get; set; }
    }

    /// <summary>
    /// Label of a label file
    /// </summary>
    public abstract class Label
    {
        /// <summary>Type code (Rd, Wt, Io, Rt, Sn, Ed, Ft, Sc, Dc, Ds)</summary>
        public String Type { get; set; }

        /// <summary>Name</summary>
        public String Name { get; set; }

        /// <summary>Description</summary>
        public String Description { get; set; }

        /// <summary>Template label</summary>
        public Boolean IsTemplateLabel { get; private set; }

        /// <summary>Requirement</summary>
        public Requirement Requirement { get; private set; }

        /// <summary>What the label gives against the base labels</summary>
        public BaseLabels.ReferenceLabelStatusValues ReferenceLabelStatus { get; private set; }

        /// <summary>Message of the reference label status</summary>
        public String BaseLabelStatusMessage { get; private set; }

        /// <summary>KO when one of the links of the selected variant is KO</summary>
        public Link.StatusValues Status { get; private set; } = Link.StatusValues.NOT_CHECKED;

        /// <summary>Base label category of the label type</summary>
        internal abstract RefLabel.Categories Category { get; }

        /// <summary>Links of the selected variant</summary>
        internal abstract IEnumerable<Link> SelectedLinks { get; }

        /// <summary>
        /// Read the label, its requirement and its links
        /// </summary>
        /// <param name="element">Label element</param>
        /// <param name="baseLabels">base labels</param>
        internal void Read(XElement element, BaseLabels baseLabels)
        {
            Attributes.Read(this, element);
            this.IsTemplateLabel = Attributes.IsTemplate(element);
            this.Requirement = Attributes.Read(new Requirement(), element.Element("Requirement"));
            foreach (XElement link in element.Elements("Link"))
            {
                this.ReadLink(link);
            }

            this.ReferenceLabelStatus = baseLabels.GetReferenceLabelStatus(this.Name, this.Category);
            switch (this.ReferenceLabelStatus)
            {
                case BaseLabels.ReferenceLabelStatusValues.OK:
                    this.BaseLabelStatusMessage = "Label found in base labels";
                    break;
                case BaseLabels.ReferenceLabelStatusValues.DOC_ONLY:
                    this.BaseLabelStatusMessage = "Label is for documentation only in base labels";
                    break;
                case BaseLabels.ReferenceLabelStatusValues.UNKNOWNED:
                    this.BaseLabelStatusMessage = "Label unknown in base labels";
                    break;
                case BaseLabels.ReferenceLabelStatusValues.CATEGORY_MISMATCH:
                    this.BaseLabelStatusMessage = "Label is not a " + this.Category + " label in base labels";
                    break;
                default:
                    this.BaseLabelStatusMessage = "Base labels disconnected: label not checked";
                    break;
            }
        }

        /// <summary>
        /// Read one link
        /// </summary>
        /// <param name="element">Link element</param>
        internal abstract void ReadLink(XElement element);

        /// <summary>
        /// Keep the links of a variant
        /// </summary>
        /// <param name="name">variant name</param>
        internal abstract void SelectVariant(String name);

        /// <summary>
        /// Check the links of the selected variant against a DDT file
        /// </summary>
        /// <param name="ddtFile">DDT file</param>
        internal void Check(DdtFile ddtFile)
        {
            foreach (Link link in this.SelectedLinks)
            {
                link.Check(ddtFile);
            }
            this.Status = this.SelectedLinks.All(x => Link.StatusValues.OK == x.Status) ? Link.StatusValues.OK : Link.StatusValues.KO;
        }
    }

    /// <summary>
    /// Label whose links are of one class
    /// </summary>
    /// <typeparam name="TLink">link class</typeparam>
    public abstract class Label<TLink> : Label where TLink : Link, new()
    {
        /// <summary>Links of all variants</summary>
        public List<TLink> Links { get; } = new List<TLink>();

        /// <summary>Links of the selected variant</summary>
        public List<TLink> SelectedVariantDataLinks { get; private set; } = new List<TLink>();

        internal override IEnumerable<Link> SelectedLinks => this.SelectedVariantDataLinks;

        internal override void ReadLink(XElement element)
        {
            TLink link = Attributes.Read(new TLink(), element);
            link.IsTemplateDataLink = Attributes.IsTemplate(element);
            this.Links.Add(link);
        }

        internal override void SelectVariant(String name)
        {
            this.SelectedVariantDataLinks = this.Links.Where(x => name == x.Variant).ToList();
        }
    }

    /// <summary>Readable label</summary>
    public class Label_Rd : Label<LinkDataRequest>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.ReadData;
    }

    /// <summary>Writable label</summary>
    public class Label_Wt : Label<LinkDataRequest>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.WriteData;
    }

    /// <summary>IO control label</summary>
    public class Label_Io : Label<LinkDataRequest>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.InputOutputControl;
    }

    /// <summary>Routine label</summary>
    public class Label_Rt : Label<LinkDataRequest>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.Routine;
    }

    /// <summary>Snapshot label</summary>
    public class Label_Sr : Label<LinkDataRequest>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.ReadMemory;
    }

    /// <summary>Extended label</summary>
    public class Label_Ex : Label<LinkDataRequest>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.Extended;
    }

    /// <summary>Fault label</summary>
    public class Label_Ft : Label<DataLink_Ft>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.FailureType;

        /// <summary>DTC links of the selected variant</summary>
        public List<DataLink_Ft> SelectedVariantDtcLinks => this.SelectedVariantDataLinks;
    }

    /// <summary>Scripts label</summary>
    public class Label_Sc : Label<RQLink_Sc>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.Scripts;
    }

    /// <summary>Local identifier (DCAL) label</summary>
    public class Label_Dc : Label<DataLink_Dc>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.LocalIdentifier;
    }

    /// <summary>Data saving label</summary>
    public class Label_Ds : Label<DataLink_Ds>
    {
        internal override RefLabel.Categories Category => RefLabel.Categories.DataSaving;
    }
}

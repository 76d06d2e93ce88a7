/*
 * Central base labels, read from the 'Data Link Services' file DataLinkServices.xml beside the program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BaseLabelsLibrary
{
    /// <summary>
    /// Base labels
    /// </summary>
    public class BaseLabels
    {
        /// <summary>Status of the base labels</summary>
        public enum StatusValues
        {
            /// <summary>loaded</summary>
            OK,
            /// <summary>a label name stands twice</summary>
            DUPLICATED,
            /// <summary>the file can't be read</summary>
            DISCONNECTED
        }

        /// <summary>What a label gives against the base labels</summary>
        public enum ReferenceLabelStatusValues
        {
            /// <summary>defined for its category</summary>
            OK,
            /// <summary>documentation only</summary>
            DOC_ONLY,
            /// <summary>name not found</summary>
            UNKNOWNED,
            /// <summary>not defined for its category</summary>
            CATEGORY_MISMATCH,
            /// <summary>base labels are disconnected</summary>
            DISCONNECTED_BASE_LABELS_MISSING
        }

        /// <summary>'Data Link Services' file name</summary>
        private const String FILE_NAME = "DataLinkServices.xml";

        /// <summary>Status</summary>
        public StatusValues Status { get; private set; }

        /// <summary>All reference labels</summary>
        public List<RefLabel> RefLabels { get; } = new List<RefLabel>();

        /// <summary>Names that stand more than once</summary>
        public List<String> DuplicatedLabels { get; } = new List<String>();

        /// <summary>
        /// Load the base labels from the program's folder
        /// </summary>
        public BaseLabels()
        {
            try
            {
                XDocument document = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME));
                foreach (XElement element in document.Root.Elements("RefLabel"))
                {
                    this.RefLabels.Add(new RefLabel
                    {
                        Name = (String)element.Attribute("Name"),
                        Category = (RefLabel.Categories)Enum.Parse(typeof(RefLabel.Categories), (String)element.Attribute("Category")),
                        DocOnly = ((Boolean?)element.Attribute("DocOnly")).GetValueOrDefault()
                    });
                }
            }
            catch (Exception)
            {
                this.RefLabels.Clear();
                this.Status = StatusValues.DISCONNECTED;
                return;
            }
            this.DuplicatedLabels.AddRange(this.RefLabels.GroupBy(x => x.Name).Where(x => x.Count() > 1).Select(x => x.Key));
            this.Status = (0 < this.DuplicatedLabels.Count) ? StatusValues.DUPLICATED : StatusValues.OK;
        }

        /// <summary>
        /// What a label gives against the base labels
        /// </summary>
        /// <param name="name">label name</param>
        /// <param name="category">label category</param>
        /// <returns>reference label status</returns>
        public ReferenceLabelStatusValues GetReferenceLabelStatus(String name, RefLabel.Categories category)
        {
            if (StatusValues.DISCONNECTED == this.Status)
            {
                return ReferenceLabelStatusValues.DISCONNECTED_BASE_LABELS_MISSING;
            }
            RefLabel refLabel = this.RefLabels.FirstOrDefault(x => x.Name == name);
            if (null == refLabel)
            {
                return ReferenceLabelStatusValues.UNKNOWNED;
            }
            if (false == refLabel.Category.HasFlag(category))
            {
                return ReferenceLabelStatusValues.CATEGORY_MISMATCH;
            }
            return refLabel.DocOnly ? ReferenceLabelStatusValues.DOC_ONLY : ReferenceLabelStatusValues.OK;
        }
    }
}

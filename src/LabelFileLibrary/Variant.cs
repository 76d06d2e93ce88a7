/*
 * Variants of a label file, the lists of labels by type and the administrative data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LabelFileLibrary
{
    /// <summary>
    /// Variant of a label file
    /// </summary>
    public class Variant
    {
        /// <summary>Variant name</summary>
        public String Name { get; set; }

        /// <summary>ECU name in its DDT file</summary>
        public String DdtEcuName { get; set; }
    }

    /// <summary>
    /// Variants of a label file
    /// </summary>
    public class VariantLinks : List<Variant>
    {
        /// <summary>Variant names</summary>
        public List<String> GetNames => this.Select(x => x.Name).ToList();
    }

    /// <summary>
    /// Labels of one type
    /// </summary>
    /// <typeparam name="T">label class</typeparam>
    public class LabelList<T> where T : Label
    {
        /// <summary>Labels</summary>
        public List<T> Labels { get; }

        /// <param name="labels">labels of all types</param>
        internal LabelList(IEnumerable<Label> labels)
        {
            this.Labels = labels.OfType<T>().ToList();
        }
    }

    /// <summary>
    /// Administrative data of a label file
    /// </summary>
    public class AdminData
    {
        /// <summary>AdminData element</summary>
        private readonly XElement _element;

        /// <param name="element">AdminData element, may be null</param>
        internal AdminData(XElement element)
        {
            this._element = element;
        }

        /// <summary>
        /// One 'name: value' line by child element
        /// </summary>
        public override String ToString()
        {
            return (null == this._element) ? String.Empty
                : String.Join(Environment.NewLine, this._element.Elements().Select(x => x.Name.LocalName + ": " + x.Value));
        }
    }
}

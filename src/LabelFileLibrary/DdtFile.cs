/*
 * What a DDT file holds that the links name: its ECU name, its data and its requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LabelFileLibrary
{
    /// <summary>
    /// DDT file content
    /// </summary>
    internal class DdtFile
    {
        /// <summary>ECU name, the Name of the Target element</summary>
        internal String EcuName { get; }

        /// <summary>Data names</summary>
        internal HashSet<String> Data { get; }

        /// <summary>Sent bytes by request name</summary>
        internal Dictionary<String, String> Requests { get; } = new Dictionary<String, String>();

        /// <param name="root">Ecu element</param>
        internal DdtFile(XElement root)
        {
            this.EcuName = (String)Descendants(root, "Target").FirstOrDefault()?.Attribute("Name") ?? String.Empty;
            this.Data = new HashSet<String>(Descendants(root, "Data").Select(x => (String)x.Attribute("Name")));
            foreach (XElement request in Descendants(root, "Request"))
            {
                String name = (String)request.Attribute("Name") ?? String.Empty;
                if (false == this.Requests.ContainsKey(name))
                {
                    this.Requests.Add(name, (String)request.Attribute("SentBytes") ?? Descendants(request, "SentBytes").FirstOrDefault()?.Value ?? String.Empty);
                }
            }
        }

        /// <summary>
        /// Elements of a local name, in any namespace
        /// </summary>
        private static IEnumerable<XElement> Descendants(XElement element, String localName)
        {
            return element.Descendants().Where(x => localName == x.Name.LocalName);
        }
    }
}

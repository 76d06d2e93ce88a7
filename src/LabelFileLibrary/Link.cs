/*
 * Links of a label to the DDT file of one variant, one class by label type family.
 */
using System;
using System.Collections.Generic;

namespace LabelFileLibrary
{
    /// <summary>
    /// Link of a label to the DDT file of a variant
    /// </summary>
    public abstract class Link
    {
        /// <summary>Result of the check against the DDT file</summary>
        public enum StatusValues
        {
            /// <summary>no DDT file linked yet</summary>
            NOT_CHECKED,
            /// <summary>the DDT file lacks what the link names</summary>
            KO,
            /// <summary>the DDT file holds what the link names</summary>
            OK
        }

        /// <summary>Variant name</summary>
        public String Variant { get; set; }

        /// <summary>DDT data</summary>
        public String DDTLink { get; set; }

        /// <summary>Short name</summary>
        public String ShortName { get; set; }

        /// <summary>Template link</summary>
        public Boolean IsTemplateDataLink { get; internal set; }

        /// <summary>Status</summary>
        public StatusValues Status { get; private set; } = StatusValues.NOT_CHECKED;

        /// <summary>"OK" or "KO"</summary>
        public String StatusOkKo => (StatusValues.OK == this.Status) ? "OK" : "KO";

        /// <summary>What is missing, one line each</summary>
        public String StatusMessage { get; private set; } = String.Empty;

        /// <summary>DDT request that the link names</summary>
        internal virtual String RequestLink => String.Empty;

        /// <summary>DID that the link names</summary>
        internal virtual String DidLink => String.Empty;

        /// <summary>
        /// Check the link against a DDT file
        /// </summary>
        /// <param name="ddtFile">DDT file</param>
        internal void Check(DdtFile ddtFile)
        {
            List<String> missing = new List<String>();
            String sentBytes = null;
            if ((String.Empty != this.DDTLink) && (false == ddtFile.Data.Contains(this.DDTLink)))
            {
                missing.Add("DDT data [" + this.DDTLink + "] not found");
            }
            if ((String.Empty != this.RequestLink) && (false == ddtFile.Requests.TryGetValue(this.RequestLink, out sentBytes)))
            {
                missing.Add("DDT request [" + this.RequestLink + "] not found");
            }
            else if ((null != sentBytes) && (String.Empty != this.DidLink)
                && ((sentBytes.Length < 2) || (sentBytes.IndexOf(this.DidLink, 2, StringComparison.OrdinalIgnoreCase) < 0)))
            {
                missing.Add("DID [" + this.DidLink + "] not in sent bytes [" + sentBytes + "] of DDT request [" + this.RequestLink + "]");
            }
            this.Status = (0 == missing.Count) ? StatusValues.OK : StatusValues.KO;
            this.StatusMessage = (0 == missing.Count) ? "OK" : String.Join("\n", missing);
        }
    }

    /// <summary>
    /// Link to DDT data and request (read, write, IO control, routine, snapshot, extended)
    /// </summary>
    public class LinkDataRequest : Link
    {
        /// <summary>DDT request</summary>
        public String DDTRQLink { get; set; }
        /// <summary>Default value</summary>
        public String DefaultValue { get; set; }
        /// <summary>Operator</summary>
        public String Operator { get; set; }
        /// <summary>Constraints</summary>
        public String Constraints { get; set; }
        /// <summary>Conformity</summary>
        public String Conformity { get; set; }

        internal override String RequestLink => this.DDTRQLink;
    }

    /// <summary>
    /// Link of a fault
    /// </summary>
    public class DataLink_Ft : Link
    {
        /// <summary>Base DTC</summary>
        public String ID_DTC { get; set; }
        /// <summary>Failure type</summary>
        public String DTC_FT { get; set; }
        /// <summary>Constraints</summary>
        public String Constraints { get; set; }
        /// <summary>Conformity</summary>
        public String Conformity { get; set; }
    }

    /// <summary>
    /// Link of a script step
    /// </summary>
    public class RQLink_Sc : Link
    {
        /// <summary>Step</summary>
        public String SubName { get; set; }
        /// <summary>DDT request</summary>
        public String DDTRqLink { get; set; }
        /// <summary>DDT request, under the name that the window's sort gives</summary>
        public String DDTRQLink => this.DDTRqLink;
        /// <summary>Sending frame</summary>
        public String Template { get; set; }
        /// <summary>Time</summary>
        public String Time { get; set; }

        internal override String RequestLink => this.DDTRqLink;
    }

    /// <summary>
    /// Link of a local identifier (DCAL)
    /// </summary>
    public class DataLink_Dc : Link
    {
        /// <summary>DID value</summary>
        public String DID { get; set; }
        /// <summary>DDT request</summary>
        public String DDTRQLink { get; set; }
        /// <summary>Short name of the read</summary>
        public String ShortNameRead { get; set; }
        /// <summary>Short name of the write</summary>
        public String ShortNameWrite { get; set; }
        /// <summary>Default value</summary>
        public String DefaultValue { get; set; }
        /// <summary>Forced value</summary>
        public String ForcedValue { get; set; }

        internal override String RequestLink => this.DDTRQLink;
        internal override String DidLink => this.DID;
    }

    /// <summary>
    /// Link of a data saving
    /// </summary>
    public class DataLink_Ds : Link
    {
        /// <summary>DID value</summary>
        public String DID { get; set; }
        /// <summary>DDT request</summary>
        public String DDTRQLink { get; set; }

        internal override String RequestLink => this.DDTRQLink;
        internal override String DidLink => this.DID;
    }
}

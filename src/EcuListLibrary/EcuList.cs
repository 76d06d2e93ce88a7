/*
 * ECU list: EcuList.csv beside the program, ';'-separated, a header line then 'variant;DDT file name'.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EcuListLibrary
{
    /// <summary>
    /// DDT file name of each variant
    /// </summary>
    public class EcuList
    {
        /// <summary>Status of the ECU list</summary>
        public enum StatusValues
        {
            /// <summary>every line is used</summary>
            VALID,
            /// <summary>some lines are skipped</summary>
            WARNING,
            /// <summary>no file, unreadable or no usable line</summary>
            INVALID
        }

        /// <summary>ECU list file name</summary>
        private const String FILE_NAME = "EcuList.csv";

        /// <summary>DDT file name by variant</summary>
        private readonly Dictionary<String, String> _ddtFileNames = new Dictionary<String, String>();

        /// <summary>Status</summary>
        public StatusValues Status { get; private set; } = StatusValues.VALID;

        /// <summary>One message by problem</summary>
        public List<String> Messages { get; } = new List<String>();

        /// <summary>
        /// Load the ECU list from the program's folder
        /// </summary>
        /// <returns>ECU list</returns>
        public static EcuList Load()
        {
            EcuList ecuList = new EcuList();
            String path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME);
            String[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (Exception exception)
            {
                ecuList.Status = StatusValues.INVALID;
                ecuList.Messages.Add("Unable to read ECU list [" + path + "]: " + exception.Message);
                return ecuList;
            }

            //first line is the header
            for (int index = 1; index < lines.Length; index++)
            {
                if (String.Empty == lines[index].Trim())
                {
                    continue;
                }
                String[] fields = lines[index].Split(';').Select(x => x.Trim()).ToArray();
                if ((2 != fields.Length) || (String.Empty == fields[0]) || (String.Empty == fields[1]))
                {
                    ecuList.Status = StatusValues.WARNING;
                    ecuList.Messages.Add("Line " + (index + 1) + " is malformed: " + lines[index]);
                }
                else if (ecuList._ddtFileNames.ContainsKey(fields[0]))
                {
                    ecuList.Status = StatusValues.WARNING;
                    ecuList.Messages.Add("Line " + (index + 1) + ": variant " + fields[0] + " is already listed");
                }
                else
                {
                    ecuList._ddtFileNames.Add(fields[0], fields[1]);
                }
            }
            if (0 == ecuList._ddtFileNames.Count)
            {
                ecuList.Status = StatusValues.INVALID;
                ecuList.Messages.Add("No usable line in ECU list [" + path + "]");
            }
            return ecuList;
        }

        /// <summary>
        /// Get the DDT file name of a variant
        /// </summary>
        /// <param name="variant">variant name</param>
        /// <returns>DDT file name, empty when the variant is not listed</returns>
        public String GetFileName(String variant)
        {
            String fileName;
            return this._ddtFileNames.TryGetValue(variant, out fileName) ? fileName : String.Empty;
        }
    }
}

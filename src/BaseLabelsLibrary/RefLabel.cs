/*
 * One label of the central base labels ('Data Link Services' file).
 */
using System;

namespace BaseLabelsLibrary
{
    /// <summary>
    /// Reference label
    /// </summary>
    public class RefLabel
    {
        /// <summary>Categories a label is defined for</summary>
        [Flags]
        public enum Categories
        {
            /// <summary>no category</summary>
            None = 0,
            /// <summary>readable</summary>
            ReadData = 1,
            /// <summary>writable</summary>
            WriteData = 2,
            /// <summary>IO control</summary>
            InputOutputControl = 4,
            /// <summary>routine</summary>
            Routine = 8,
            /// <summary>scripts</summary>
            Scripts = 16,
            /// <summary>snapshot</summary>
            ReadMemory = 32,
            /// <summary>extended</summary>
            Extended = 64,
            /// <summary>fault</summary>
            FailureType = 128,
            /// <summary>DCAL</summary>
            LocalIdentifier = 256,
            /// <summary>data saving</summary>
            DataSaving = 512
        }

        /// <summary>Label name</summary>
        public String Name { get; internal set; }

        /// <summary>Categories of the label</summary>
        public Categories Category { get; internal set; }

        /// <summary>Label for documentation only</summary>
        public Boolean DocOnly { get; internal set; }
    }
}

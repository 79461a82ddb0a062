/*
 * Rule row keyed by document discipline and document type. It holds a nullable byte for each
 * engineering discipline, and GetAutoIdc copies the non-null ones into its result.
 */
using Rose.Common.DataAccessLayer;
using System;

namespace Rose.Idc.DataAccessLayer
{
    public class TAutoIDC : IEntity
    {
        public int ID { get; set; }
        public string DocumentDiscipline { get; set; }
        public int? DocumentDisciplineID { get; set; }
        public string DocumentType { get; set; }
        public int? DocumentTypeID { get; set; }
        public byte? Civil { get; set; }
        public byte? Electrical { get; set; }
        public byte? Instrument { get; set; }
        public byte? HVAC { get; set; }
        public byte? MechanicalRotary { get; set; }
        public byte? MechanicalFix { get; set; }
        public byte? Piping { get; set; }
        public byte? Process { get; set; }
        public byte? Safety { get; set; }

        /// <summary>
        /// The getter returns the current time on every read and the setter discards its value, so
        /// no creation date is kept on this row.
        /// </summary>
        public DateTime CreationDate { get { return DateTime.Now; } set { } }
    }
}

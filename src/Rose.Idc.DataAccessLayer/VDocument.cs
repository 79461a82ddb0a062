/*
 * Document lookup shape that does not implement IEntity. GetAutoIdc finds a row by DocShortName
 * and uses DisciplineId and the nullable doc_catg_id to select the matching TAutoIDC rule.
 */
using System;

namespace Rose.Idc.DataAccessLayer
{
    public class VDocument
    {
        public int Id { get; set; }
        public int? ProjId { get; set; }
        public Guid ProjectID { get; set; }
        public string DocShortName { get; set; }
        public string DocTitle { get; set; }
        public string DisciplineType { get; set; }
        public string DisciplineShort { get; set; }
        public string DisciplineName { get; set; }
        public int DisciplineId { get; set; }
        public int? doc_catg_id { get; set; }
        public string doc_catg_name { get; set; }
    }
}

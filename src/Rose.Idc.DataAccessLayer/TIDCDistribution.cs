/*
 * One discipline's distribution line under a TIDC, linked through IDCID. It holds the response
 * status, due date, comments, attached file, completion flag and audit fields. It carries two user
 * navigations, which IDCDistribution reads as the creator and modifier names, and a discipline
 * navigation used for the discipline name.
 */
using Rose.Common.DataAccessLayer;
using System;

namespace Rose.Idc.DataAccessLayer
{
    public class TIDCDistribution : IEntity
    {
        public int ID { get; set; }
        public int IDCID { get; set; }
        public int DesciplineID { get; set; }
        public byte ResponseStatus { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        public string Comment { get; set; }
        public string ReplyComment { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public bool IsCompleted { get; set; }
        public int CreationUserID { get; set; }
        public DateTime CreationDate { get; set; }

        public Nullable<DateTime> LastModifiedDate { get; set; }
        public Nullable<int> LastModifiedUserID { get; set; }

        public virtual t100SecutityUserType t100SecutityUserType { get; set; }
        public virtual TIDC TIDC { get; set; }
        public virtual t100SecurityUsers t100SecurityUsers { get; set; }
        public virtual t100SecurityUsers t100SecurityUsers1 { get; set; }
    }
}

/*
 * Parent IDC row. It records which entity it is for (EntityID together with EntityType), its
 * project, discipline, status and creator, and holds its distributions.
 */
using Rose.Common.DataAccessLayer;
using System;
using System.Collections.Generic;

namespace Rose.Idc.DataAccessLayer
{
    public class TIDC : IEntity
    {
        /// <summary>
        /// Starts with an empty distributions set, so new instances can add children without a null
        /// check.
        /// </summary>
        public TIDC()
        {
            TIDCDistributions = new HashSet<TIDCDistribution>();
        }
        public int ID { get; set; }
        public int EntityID { get; set; }
        public byte EntityType { get; set; }
        public Guid ProjectID { get; set; }
        public int DesciplineID { get; set; }
        public byte Status { get; set; }
        public string FileDirection { get; set; }
        public string Description { get; set; }
        public int CreationUserID { get; set; }
        public DateTime CreationDate { get; set; }

        public virtual t100SecutityUserType t100SecutityUserType { get; set; }
        public virtual ICollection<TIDCDistribution> TIDCDistributions { get; set; }
        public virtual t100SecurityUsers t100SecurityUsers { get; set; }
    }
}

/*
 * User type row that also serves as a discipline, since IDCDistribution.DesciplineName reads its
 * UserTypeName. It forms a hierarchy through the nullable Parent id, with both a collection and a
 * single navigation of its own type, and it links to the IDCs and distributions assigned to it.
 */
using Rose.Common.DataAccessLayer;
using System;
using System.Collections.Generic;

namespace Rose.Idc.DataAccessLayer
{
    public class t100SecutityUserType
    {
        /// <summary>
        /// Creating the three collections here keeps the navigations on new instances non-null.
        /// </summary>
        public t100SecutityUserType()
        {
            this.t100SecutityUserType1 = new HashSet<t100SecutityUserType>();
            this.TIDCs = new HashSet<TIDC>();
            this.TIDCDistributions = new HashSet<TIDCDistribution>();
        }

        public int UserTypeID { get; set; }
        public Nullable<int> Parent { get; set; }
        public string UserTypeName { get; set; }
        public int TypeID { get; set; }
        public System.DateTime DateIn { get; set; }
        public Nullable<System.DateTime> DateUpDate { get; set; }
        public bool Disable { get; set; }
        public Nullable<System.Guid> ProjectID { get; set; }
        public string Code { get; set; }

        public virtual ICollection<t100SecutityUserType> t100SecutityUserType1 { get; set; }
        public virtual t100SecutityUserType t100SecutityUserType2 { get; set; }
        public virtual ICollection<TIDC> TIDCs { get; set; }
        public virtual ICollection<TIDCDistribution> TIDCDistributions { get; set; }
    }
}

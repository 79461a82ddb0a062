/*
 * User row referenced by IDCs and their distributions. Besides names and contact details it stores
 * login, picture and enable columns, and of these the IDC code reads only LastName. There are two
 * separate distribution collections because a distribution links to users through two navigations,
 * and TIDCs relates to the single user navigation on TIDC.
 */
using Rose.Common.DataAccessLayer;
using System;
using System.Collections.Generic;

namespace Rose.Idc.DataAccessLayer
{
    public class t100SecurityUsers
    {
        /// <summary>
        /// Initializes all three collections, so a new user exposes empty sets rather than null.
        /// </summary>
        public t100SecurityUsers()
        {
            this.TIDCDistributions = new HashSet<TIDCDistribution>();
            this.TIDCDistributions1 = new HashSet<TIDCDistribution>();
            this.TIDCs = new HashSet<TIDC>();
        }

        public int UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string PersonelCode { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string PersianLastName { get; set; }
        public string PersianFirstName { get; set; }
        public Nullable<bool> IsMan { get; set; }
        public Nullable<int> SexID { get; set; }
        public string Phone { get; set; }
        public string CellPhone { get; set; }
        public string ExtensionNo { get; set; }
        public Nullable<System.DateTime> StartJob { get; set; }
        public string CompanyEmail { get; set; }
        public string PersonalEmail { get; set; }
        public string Address { get; set; }
        public string Image { get; set; }
        public byte[] Pic { get; set; }
        public string PicName { get; set; }
        public Nullable<int> PicSize { get; set; }
        public string PicContentType { get; set; }
        public bool Enable { get; set; }
        public string HisUserName { get; set; }
        public string HisPassword { get; set; }
        public Nullable<bool> IsChangedUserPassword { get; set; }
        public bool NoMandateTimesheet { get; set; }

        public virtual ICollection<TIDCDistribution> TIDCDistributions { get; set; }
        public virtual ICollection<TIDCDistribution> TIDCDistributions1 { get; set; }
        public virtual ICollection<TIDC> TIDCs { get; set; }
    }
}

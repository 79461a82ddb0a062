/*
 * Wraps a TIDC data record as a domain entity, exposing its columns as typed properties and
 * wrapping its distribution rows on demand. The factory methods wrap either a new or an existing
 * record. The distribution list is built from the record's TIDCDistributions collection and
 * cached. Commit runs the base commit, fills unset creation fields, then passes the cached
 * distributions to AddToEntityCollection.
 */
using Rose.Common.BusinessLayer;
using Rose.Common.BusinessLayer.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Rose.Idc.BusinessLayer
{
    using DataAccessLayer;
    using Rose.Common.DataAccessLayer;
    using System;

    public class IDC : DomainEntity<ROSEDBIdcEntities, TIDC>
    {
        private List<IDCDistribution> distributions = null;
        /// <summary>
        /// A null entity is replaced by a new TIDC, so the base class always receives a record.
        /// </summary>
        public IDC(Rose.Idc.DataAccessLayer.ROSEDBIdcEntities context, Rose.Common.DataAccessLayer.IEntity entity, string entityPropName = null)
            : base(context, entity ?? new TIDC(), entityPropName)
        {
        }

        /// <summary>
        /// Passes a null entity, so the result wraps a fresh TIDC.
        /// </summary>
        internal static IDC Make(ROSEDBIdcEntities context)
        {
            return new IDC(context, null);
        }

        /// <summary>
        /// Returns null when entity is null or when the base constructor leaves Entity null.
        /// </summary>
        internal static IDC Make(ROSEDBIdcEntities context, Rose.Common.DataAccessLayer.IEntity entity
            , string entityProp = null)
        {
            if (entity == null)
                return null;
            var item = new IDC(context, entity, entityProp);
            if (item.Entity == null)
                return null;
            return item;
        }


        /// <summary>
        /// The new distribution is tied to this record but not added to IDCDistributions here.
        /// </summary>
        public IDCDistribution MakeIDCDistribution()
        {
            return IDCDistribution.Make(this.Context, Entity);
        }

        #region Properties
        public int EntityID { get => this.Entity.EntityID; set => this.Entity.EntityID = value; }
        /// <summary>
        /// EntityType and Status are stored as bytes and cast to and from their enums.
        /// </summary>
        public EntityType EntityType { get => (EntityType)this.Entity.EntityType; set => this.Entity.EntityType = (byte)value; }
        public string FileDirection { get => this.Entity.FileDirection; set => this.Entity.FileDirection = value; }
        public int DesciplineID { get => this.Entity.DesciplineID; set => this.Entity.DesciplineID = value; }
        public Guid ProjectID { get => this.Entity.ProjectID; set => this.Entity.ProjectID = value; }
        public string DesciplineName { get => this.Entity.t100SecutityUserType?.UserTypeName ?? ""; }
        public IDCStatus Status { get => (IDCStatus)this.Entity.Status; set => this.Entity.Status = (byte)value; }
        public string Description { get => this.Entity.Description; set => this.Entity.Description = value; }
        public int CreationUserID { get => this.Entity.CreationUserID; set => this.Entity.CreationUserID = value; }
        /// <summary>
        /// Gives an empty string when no user record is linked.
        /// </summary>
        public string CreationUserName { get => this.Entity.t100SecurityUsers != null ? this.Entity.t100SecurityUsers.FirstName + " " + this.Entity.t100SecurityUsers.LastName : ""; }
        public List<IDCDistribution> IDCDistributions { get
            {
                // An empty cache is rebuilt from Entity.TIDCDistributions on every access, not
                // only on the first.
                if (distributions == null || distributions.Count()==0)
                {
                    distributions = new List<IDCDistribution>();
                    foreach (TIDCDistribution x in Entity.TIDCDistributions)
                        distributions.Add(IDCDistribution.Make(Context, Entity, x));
                }
                return distributions;
            }
        }
        #endregion

        protected override void Commit(ref System.Collections.Generic.List<Rose.Common.BusinessLayer.Exceptions.ServerError> errors)
        {
            base.Commit(ref errors);
            // DateTime.MinValue marks a record that was never given a creation date.
            if (Entity.CreationDate == DateTime.MinValue)
                Entity.CreationDate = DateTime.Now;
            // Zero means unset, so the current user's ID is used.
            if (this.Entity.CreationUserID == 0)
                this.Entity.CreationUserID = Common.BusinessLayer.User.UserManager.GetCurrentUser().ID;
            // Each distribution is cast to its base domain-entity type, and errors collect in the
            // same list.
            AddToEntityCollection(this.Entity.TIDCDistributions, IDCDistributions.Cast<DomainEntity<ROSEDBIdcEntities, TIDCDistribution>>().ToList(), ref errors);
        }
    }
}

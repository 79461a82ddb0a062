/*
 * Wraps one TIDCDistribution row, a discipline's line under an IDC, exposing its columns and
 * resolving user and discipline names through navigation properties. Both Make overloads tie the
 * row to its parent TIDC and return null when that parent is missing, and
 * IdcManager.GetIdcDistributions builds its list through them. The name properties fall back to an
 * empty string when their navigation is null. Commit fills in the creation date and creator after
 * the base commit step, but only when they were never set.
 */
using Rose.Common.BusinessLayer;
using Rose.Common.BusinessLayer.Enums;
using Rose.Common.BusinessLayer.Exceptions;
using Rose.Idc.DataAccessLayer;
using System;
using System.Collections.Generic;

namespace Rose.Idc.BusinessLayer
{
    public class IDCDistribution : DomainEntity<ROSEDBIdcEntities, TIDCDistribution>
    {
        public IDCDistribution(ROSEDBIdcEntities context, Rose.Common.DataAccessLayer.IEntity entity, string entityPropName = null) : base(context, entity ?? new TIDCDistribution(), entityPropName) { }

        /// <summary>
        /// Starts a new distribution on a blank row and returns null when idc is null; otherwise it
        /// sets the TIDC navigation so the new row is linked to that parent.
        /// </summary>
        internal static IDCDistribution Make(ROSEDBIdcEntities context, TIDC idc)
        {
            var item = new IDCDistribution(context, null);
            if (idc == null) return null;
            item.Entity.TIDC = idc;
            return item;
        }

        /// <summary>
        /// Returns null for a null entity, for a wrapper without Entity, or for a null idc;
        /// otherwise it reattaches the given parent by assigning the TIDC navigation.
        /// </summary>
        internal static IDCDistribution Make(ROSEDBIdcEntities context, TIDC idc, Rose.Common.DataAccessLayer.IEntity entity, string entityProp = null)
        {
            if (entity == null)
                return null;
            var item = new IDCDistribution(context, entity, entityProp);
            if (item.Entity == null)
                return null;
            if (idc == null) return null;
            item.Entity.TIDC = idc;
            return item;
        }

        public int IDCID
        {
            get { return Entity.IDCID; }
            set { Entity.IDCID = value; }
        }

        /// <summary>
        /// The column is a byte, so the enum is narrowed to a byte on write and the byte is cast
        /// back to the enum on read.
        /// </summary>
        public IDCResponseStatus ResponseStatus
        {
            get { return (IDCResponseStatus)Entity.ResponseStatus; }
            set { Entity.ResponseStatus = (byte)value; }
        }

        public DateTime? DueDate
        {
            get { return Entity.DueDate; }
            set { Entity.DueDate = value; }
        }

        public int DesciplineID
        {
            get { return Entity.DesciplineID; }
            set { Entity.DesciplineID = value; }
        }

        /// <summary>
        /// Reads UserTypeName from the linked t100SecutityUserType row, or returns an empty string
        /// when that link is null.
        /// </summary>
        public string DesciplineName
        {
            get
            {
                if (Entity.t100SecutityUserType != null)
                    return Entity.t100SecutityUserType.UserTypeName;
                else return "";
            }
        }



        public string Comment
        {
            get { return Entity.Comment; }
            set { Entity.Comment = value; }
        }
        public string ReplyComment
        {
            get { return Entity.ReplyComment; }
            set { Entity.ReplyComment = value; }
        }


        public string FileName
        {
            get { return Entity.FileName; }
            set { Entity.FileName = value; }
        }

        public string FilePath
        {
            get { return Entity.FilePath; }
            set { Entity.FilePath = value; }
        }

        public int CreationUserID
        {
            get { return Entity.CreationUserID; }
            set { Entity.CreationUserID = value; }
        }

        public bool IsCompleted
        {
            get { return Entity.IsCompleted; }
            set { Entity.IsCompleted = value; }
        }

        /// <summary>
        /// Returns the LastName of the user in the t100SecurityUsers navigation, or an empty string
        /// when that user is null.
        /// </summary>
        public string CreationUserName
        {
            get
            {
                if (Entity.t100SecurityUsers != null)
                    return Entity.t100SecurityUsers.LastName;
                else return "";
            }
        }


        public DateTime? LastModifiedDate
        {
            get { return Entity.LastModifiedDate; }
            set { Entity.LastModifiedDate = value; }
        }

        public int? LastModifiedUserID
        {
            get { return Entity.LastModifiedUserID; }
            set { Entity.LastModifiedUserID = value; }
        }

        /// <summary>
        /// Reads the second user navigation, t100SecurityUsers1, so it can name a different user
        /// than CreationUserName; it returns an empty string when that navigation is null.
        /// </summary>
        public string ModefiedUserName
        {
            get
            {
                if (Entity.t100SecurityUsers1 != null)
                    return Entity.t100SecurityUsers1.LastName;
                else return "";
            }
        }

        /// <summary>
        /// Runs base.Commit first and then only fills defaults. CreationDate becomes DateTime.Now
        /// while it still holds DateTime.MinValue, the default of an unset DateTime, and
        /// CreationUserID becomes the current user's ID while it is 0, so values set by callers are
        /// kept.
        /// </summary>
        protected override void Commit(ref List<ServerError> errors)
        {
            base.Commit(ref errors);
            if (Entity.CreationDate == DateTime.MinValue)
                Entity.CreationDate = DateTime.Now;
            if (Entity.CreationUserID == 0)
                Entity.CreationUserID = Rose.Common.BusinessLayer.User.UserManager.GetCurrentUser().ID;
        }
    }
}

/*
 * Wraps a TAutoIDC rule row for the business layer and exposes its nine per-discipline byte
 * columns as nullable properties. IdcManager.GetAutoIdc builds one with Make and turns each column
 * that holds a value into a dictionary entry, so a null column here means that discipline is left
 * out of the result.
 */
using Rose.Common.BusinessLayer;
using Rose.Idc.DataAccessLayer;

namespace Rose.Idc.BusinessLayer
{
    public class AutoIDC : DomainEntity<ROSEDBIdcEntities, TAutoIDC>
    {
        /// <summary>
        /// A null entity is replaced by a fresh TAutoIDC, so the wrapper always has a row to read
        /// and write.
        /// </summary>
        public AutoIDC(ROSEDBIdcEntities context, Rose.Common.DataAccessLayer.IEntity entity, string entityPropName = null) : base(context, entity ?? new TAutoIDC(), entityPropName) { }

        internal static AutoIDC Make(ROSEDBIdcEntities context)
        {
            return new AutoIDC(context, null);
        }


        /// <summary>
        /// Unlike the constructor, this returns null instead of a wrapper over a blank row when no
        /// entity is given, and also when the built wrapper reports no Entity.
        /// </summary>
        internal static AutoIDC Make(ROSEDBIdcEntities context, Rose.Common.DataAccessLayer.IEntity entity, string entityProp = null)
        {
            if (entity == null)
                return null;
            var item = new AutoIDC(context, entity, entityProp);
            if (item.Entity == null)
                return null;
            return item;
        }

        /// <summary>
        /// Each property reads and writes straight through to Entity, so setting one changes the
        /// underlying row.
        /// </summary>
        public byte? Civil { get { return Entity.Civil; } set { Entity.Civil = value; } }
        public byte? Electrical { get { return Entity.Electrical; } set { Entity.Electrical = value; } }
        public byte? MechanicalFix { get { return Entity.MechanicalFix; } set { Entity.MechanicalFix = value; } }
        public byte? HVAC { get { return Entity.HVAC; } set { Entity.HVAC = value; } }
        public byte? Instrument { get { return Entity.Instrument; } set { Entity.Instrument = value; } }
        public byte? MechanicalRotary { get { return Entity.MechanicalRotary; } set { Entity.MechanicalRotary = value; } }
        public byte? Piping { get { return Entity.Piping; } set { Entity.Piping = value; } }
        public byte? Process { get { return Entity.Process; } set { Entity.Process = value; } }
        public byte? Safety { get { return Entity.Safety; } set { Entity.Safety = value; } }
    }
}

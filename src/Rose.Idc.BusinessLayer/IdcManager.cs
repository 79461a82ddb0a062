/*
 * Query entry point for IDC data. It owns one ROSEDBIdcEntities context and turns its TIDC,
 * TIDCDistribution and TAutoIDC rows into business wrappers. The list queries filter in SQL,
 * materialize with ToList, then wrap rows in memory through the Make factories, all on the same
 * context. GetAutoIdc instead maps a document number to per-discipline values taken from the
 * matching rule row.
 */
using Rose.Common.BusinessLayer;
using Rose.Common.BusinessLayer.Enums;
using Rose.Idc.DataAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rose.Idc.BusinessLayer
{
    public class IdcManager : BaseManager<ROSEDBIdcEntities>
    {
        /// <summary>
        /// Each manager creates its own context, so the wrappers it returns are tracked by that
        /// context only.
        /// </summary>
        public IdcManager() : base(new ROSEDBIdcEntities())
        {


        }
        public IDC MakeIDCInstance()
        {
            return IDC.Make(Context);
        }

        /// <summary>
        /// Loads every matching row before taking the first wrapper, and the result is null when
        /// nothing matches.
        /// </summary>
        public IDC GetEntityIdc(int entityId, int type) //type  1 : Document , 2: Supplier
        {
            return Context.TIDCs.Where(m => m.EntityID == entityId && m.EntityType == type).ToList().Select(a => IDC.Make(Context, a)).FirstOrDefault();
        }

        public List<IDCDistribution> GetIdcDistributions(int idcId)
        {
            // Each row is wrapped with its parent TIDC. A row whose TIDC navigation is null
            // becomes a null list entry, because IDCDistribution.Make returns null for it.
            return Context.TIDCDistributions.Where(m => m.IDCID == idcId).ToList().Select(a => IDCDistribution.Make(Context, a.TIDC, a)).ToList();
        }

        /// <summary>
        /// Yields one IDC per matching open distribution, not one per IDC, so an IDC with two
        /// matching uncompleted distributions appears twice. Results are ordered by the parent's
        /// creation date, newest first, and an empty descipIds matches nothing.
        /// </summary>
        public List<IDC> GetIDCCartable(Guid projectId, List<int> descipIds)
        {
            return Context.TIDCDistributions.Where(x =>
                x.TIDC.ProjectID == projectId && (x.TIDC.EntityType == (byte)EntityType.Document || x.TIDC.EntityType == (byte)EntityType.Supplier) &&
                descipIds.Contains(x.DesciplineID) && x.TIDC.Status != (byte)IDCStatusType.ArchiveToSupplier && x.IsCompleted == false).OrderByDescending(p => p.TIDC.CreationDate).ToList().Select(x => IDC.Make(Context, x.TIDC)).ToList();
        }

        /// <summary>
        /// Uses the same filter as the other overload, but compares the byte EntityType column
        /// against one caller-given type.
        /// </summary>
        public List<IDC> GetIDCCartable(Guid projectId, List<int> descipIds, int type)
        {
            return Context.TIDCDistributions.Where(x =>
                x.TIDC.ProjectID == projectId && x.TIDC.EntityType == type &&
                descipIds.Contains(x.DesciplineID) && x.TIDC.Status != (byte)IDCStatusType.ArchiveToSupplier && x.IsCompleted == false).OrderByDescending(p => p.TIDC.CreationDate).ToList().Select(x => IDC.Make(Context, x.TIDC)).ToList();
        }

        /// <summary>
        /// Unlike the cartable queries, this ignores status and completion, and an empty descipIds
        /// disables the discipline filter. A row matches when either the distribution or its parent
        /// IDC has a listed discipline, and grouping by the TIDC entity in memory returns each IDC
        /// once.
        /// </summary>
        public List<IDC> GetVendorOfferIDC(Guid projectId, List<int> descipIds)
        {
            return Context.TIDCDistributions.Where(x => x.TIDC.ProjectID == projectId && (x.TIDC.EntityType == (byte)EntityType.Document || x.TIDC.EntityType == (byte)EntityType.Supplier) &&
                (descipIds.Count == 0 || descipIds.Contains(x.DesciplineID) || descipIds.Contains(x.TIDC.DesciplineID))).ToList().GroupBy(x => x.TIDC).Select(x => IDC.Make(Context, x.Key)).OrderByDescending(p => p.CreationDate).ToList();
        }

        /// <summary>
        /// Works like GetVendorOfferIDC but is restricted to one entity type.
        /// </summary>
        public List<IDC> GetIDCByType(Guid projectId, List<int> descipIds, EntityType type)
        {
            return Context.TIDCDistributions.Where(x => x.TIDC.ProjectID == projectId && x.TIDC.EntityType == (byte)type && (descipIds.Count == 0 || descipIds.Contains(x.DesciplineID) || descipIds.Contains(x.TIDC.DesciplineID))).ToList().GroupBy(x => x.TIDC).Select(x => IDC.Make(Context, x.Key)).OrderByDescending(p => p.CreationDate).ToList();
        }

        /// <summary>
        /// Example: a rule row with HVAC = 2 and Piping = 1 and all other columns null yields two
        /// entries, keyed by (int)DesciplineType.HVAC and (int)DesciplineType.Piping, with values 2
        /// and 1. An unknown docNo or a missing rule gives an empty dictionary.
        /// </summary>
        public Dictionary<int, int> GetAutoIdc(string docNo)
        {
            var doc = Context.VDocuments.FirstOrDefault(d => d.DocShortName == docNo);
            Dictionary<int, int> resultList = new Dictionary<int, int>();
            if (doc != null)
            {
                // The rule is matched on the document's discipline and category, and when several
                // rows match only the first is used.
                var autoIDC = Context.TAutoIDCs.Where(m => m.DocumentDisciplineID == doc.DisciplineId && m.DocumentTypeID == doc.doc_catg_id).ToList().Select(a => AutoIDC.Make(Context, a)).FirstOrDefault();
                if (autoIDC != null)
                {
                    if (autoIDC.HVAC.HasValue)
                        resultList.Add((int)DesciplineType.HVAC, autoIDC.HVAC.Value);
                    if (autoIDC.Civil.HasValue)
                        resultList.Add((int)DesciplineType.Civil, autoIDC.Civil.Value);
                    if (autoIDC.Electrical.HasValue)
                        resultList.Add((int)DesciplineType.Electrical, autoIDC.Electrical.Value);
                    if (autoIDC.Instrument.HasValue)
                        resultList.Add((int)DesciplineType.Instrument, autoIDC.Instrument.Value);
                    if (autoIDC.MechanicalFix.HasValue)
                        resultList.Add((int)DesciplineType.MechanicalFix, autoIDC.MechanicalFix.Value);
                    if (autoIDC.MechanicalRotary.HasValue)
                        resultList.Add((int)DesciplineType.MechanicalRotary, autoIDC.MechanicalRotary.Value);
                    if (autoIDC.Piping.HasValue)
                        resultList.Add((int)DesciplineType.Piping, autoIDC.Piping.Value);
                    if (autoIDC.Process.HasValue)
                        resultList.Add((int)DesciplineType.Process, autoIDC.Process.Value);
                    if (autoIDC.Safety.HasValue)
                        resultList.Add((int)DesciplineType.Safety, autoIDC.Safety.Value);
                }
            }
            return resultList;
        }
    }
}

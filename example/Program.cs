/*
 * Runs the IDC workflow end to end against the sample database. It makes sure the database exists
 * and signs in user 1. It then raises an IDC for a random document with two distributions and
 * reads it back through new IdcManager instances. Finally it stores a reply on one distribution
 * and prints what each list query and the auto-IDC lookup return for the same project and
 * disciplines.
 */
using Rose.Common.BusinessLayer.Enums;
using Rose.Idc.BusinessLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rose.Idc.Example
{
    public static class Program
    {
        /// <summary>
        /// The order matters: the database must exist before any manager opens it, and the tests
        /// expect an IDC's CreationUserID to be the signed-in user, so SignIn comes before the
        /// manager is built and before Save.
        /// </summary>
        public static void Main()
        {
            SampleData.CreateWhenMissing();
            SampleData.SignIn(1);
            var manager = new IdcManager();
            var project = Guid.NewGuid();
            // Random.Next excludes its upper bound, so the id falls in 1 to int.MaxValue - 1.
            // idc.db is kept between runs, so a fresh id keeps the entity lookups below from
            // matching an IDC raised by an earlier run.
            var entityId = new Random().Next(1, int.MaxValue);

            var idc = manager.MakeIDCInstance();
            idc.EntityType = EntityType.Document;
            idc.EntityID = entityId;
            idc.ProjectID = project;
            // DesciplineID is a plain int, so enum members are cast; Piping gives 7.
            idc.DesciplineID = (int)DesciplineType.Piping;
            idc.Description = "Check the pipe rack loads";
            // Adds one distribution each to Civil (1) and Process (8), both due a week from today.
            foreach (var discipline in new[] { DesciplineType.Civil, DesciplineType.Process })
            {
                var distribution = idc.MakeIDCDistribution();
                distribution.DesciplineID = (int)discipline;
                distribution.DueDate = DateTime.Today.AddDays(7);
                idc.IDCDistributions.Add(distribution);
            }
            // Save reports problems as a returned list instead of throwing; only its count is
            // printed here.
            var errors = idc.Save();
            Console.WriteLine($"Raised IDC {idc.ID}: errors {errors.Count}, by user {idc.CreationUserID} at {idc.CreationDate}");

            manager = new IdcManager(); // a later request: its own context, which loads the related rows
            var stored = manager.GetEntityIdc(entityId, (int)EntityType.Document);
            // The same entity id asked for as a Supplier is expected to match nothing, which is
            // why the second lookup uses ?. and falls back to "none".
            Console.WriteLine($"GetEntityIdc: IDC {stored.ID} of {stored.DesciplineName}, by {stored.CreationUserName}; supplier {entityId}: {manager.GetEntityIdc(entityId, (int)EntityType.Supplier)?.ID.ToString() ?? "none"}");

            var distributions = manager.GetIdcDistributions(idc.ID);
            foreach (var d in distributions)
                Console.WriteLine($"GetIdcDistributions: {d.ID} to {d.DesciplineName}, by {d.CreationUserName}, due {d.DueDate:d}");

            // First throws if no Civil distribution came back.
            var reply = distributions.First(d => d.DesciplineID == (int)DesciplineType.Civil);
            reply.ReplyComment = "Loads accepted";
            // IDCResponseStatus declares no members, so the status can only be cast from a bare
            // integer.
            reply.ResponseStatus = (IDCResponseStatus)1;
            reply.IsCompleted = true;
            reply.LastModifiedUserID = 2;
            reply.LastModifiedDate = DateTime.Now;
            reply.Save();
            // Reads through a new manager so the printed reply comes from the database and not
            // from the object edited above.
            var replied = new IdcManager().GetIdcDistributions(idc.ID).First(d => d.ID == reply.ID);
            Console.WriteLine($"Reply: '{replied.ReplyComment}', completed {replied.IsCompleted}, by {replied.ModefiedUserName}");

            var disciplines = new List<int> { (int)DesciplineType.Civil, (int)DesciplineType.Process };
            Print("GetIDCCartable", manager.GetIDCCartable(project, disciplines));
            Print("GetIDCCartable (documents)", manager.GetIDCCartable(project, disciplines, (int)EntityType.Document));
            // Passes an empty discipline list. The tests expect GetVendorOfferIDC to treat an
            // empty list as no filter, whereas GetIDCCartable returns nothing for one.
            Print("GetVendorOfferIDC", manager.GetVendorOfferIDC(project, new List<int>()));
            Print("GetIDCByType (documents)", manager.GetIDCByType(project, disciplines, EntityType.Document));

            // Keys are discipline ids, cast back to DesciplineType for display.
            foreach (var pair in manager.GetAutoIdc(SampleData.DocNo))
                Console.WriteLine($"GetAutoIdc({SampleData.DocNo}): {(DesciplineType)pair.Key} = {pair.Value}");
        }

        static void Print(string query, List<IDC> idcs)
        {
            Console.WriteLine($"{query}: [{string.Join(", ", idcs.Select(i => $"IDC {i.ID} ({i.EntityType} {i.EntityID})"))}]");
        }
    }
}

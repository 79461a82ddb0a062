/*
 * xUnit tests that drive IdcManager against the sample SQLite file. The lazy field recreates that
 * file once per test process. Each test raises its own IDCs with random entity ids under a project
 * GUID of its own, so queries filtered by project see only that test's rows although all tests
 * share the file. SignIn sets the principal and returns a new manager, so reads go through a
 * different manager from the one used for the writes.
 */
using Rose.Common.BusinessLayer.Enums;
using Rose.Idc.BusinessLayer;
using Rose.Idc.Example;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace Rose.Idc.Tests
{
    public class IdcManagerTests
    {
        /// <summary>
        /// Civil is 1, Piping 7 and Process 8.
        /// </summary>
        const int Civil = (int)DesciplineType.Civil, Piping = (int)DesciplineType.Piping, Process = (int)DesciplineType.Process;
        /// <summary>
        /// Lazy&lt;T&gt; built from a delegate is thread-safe by default, so the delete and
        /// recreate run once even when tests run in parallel.
        /// </summary>
        static readonly Lazy<bool> Database = new Lazy<bool>(() => { File.Delete(SampleData.DatabaseFile); SampleData.CreateWhenMissing(); return true; });
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// project id.
        /// </summary>
        readonly Guid project = Guid.NewGuid();

        static IdcManager SignIn(int userId = 1)
        {
            // Skips instead of failing on other architectures.
            Assert.SkipWhen(RuntimeInformation.ProcessArchitecture != Architecture.X64,
                "SQLite.Interop, the SQLite provider's native library, exists for x86-64 only: run these tests with ../shared/x64-run tests");
            // Reading Value forces the one-time database rebuild before any manager is used.
            Assert.True(Database.Value);
            SampleData.SignIn(userId);
            return new IdcManager();
        }

        /// <summary>
        /// Raises as user 1 and uses a non-negative hash of a new GUID as the entity id. Any error
        /// that Save reports fails the test.
        /// </summary>
        IDC Raise(EntityType type, int desciplineId, params int[] distributedTo)
        {
            var idc = SignIn().MakeIDCInstance();
            idc.EntityType = type;
            idc.EntityID = Math.Abs(Guid.NewGuid().GetHashCode());
            idc.ProjectID = project;
            idc.DesciplineID = desciplineId;
            foreach (var discipline in distributedTo)
            {
                var distribution = idc.MakeIDCDistribution();
                distribution.DesciplineID = discipline;
                idc.IDCDistributions.Add(distribution);
            }
            Assert.Empty(idc.Save());
            return idc;
        }

        static List<int> Ids(List<IDC> idcs) => idcs.Select(i => i.ID).ToList();

        [Fact]
        public void RaiseStoresTheIdcAndItsDistributionsWithTheSignedInUser()
        {
            // Starts one second early so the range check also accepts a stored time coarser than
            // DateTime.Now.
            var before = DateTime.Now.AddSeconds(-1);
            var idc = Raise(EntityType.Document, Piping, Civil, Process);

            var stored = SignIn().GetEntityIdc(idc.EntityID, (int)EntityType.Document);
            Assert.Equal(idc.ID, stored.ID);
            Assert.Equal(1, stored.CreationUserID);
            Assert.InRange(stored.CreationDate, before, DateTime.Now);
            // Sorts the ids so the check ignores the order distributions come back in.
            Assert.Equal(new[] { Civil, Process }, stored.IDCDistributions.Select(d => d.DesciplineID).OrderBy(d => d));
            Assert.All(stored.IDCDistributions, d => Assert.Equal(1, d.CreationUserID));
        }

        [Fact]
        public void GetEntityIdcFindsTheIdcOfTheEntityAndType()
        {
            var idc = Raise(EntityType.Supplier, Piping, Civil);
            var manager = SignIn();

            var found = manager.GetEntityIdc(idc.EntityID, (int)EntityType.Supplier);
            Assert.Equal(idc.ID, found.ID);
            Assert.Equal("Piping", found.DesciplineName);
            Assert.Equal("Sara Karimi", found.CreationUserName);
            // The same entity id under the other type must not match, so the lookup depends on the
            // type as well as the id.
            Assert.Null(manager.GetEntityIdc(idc.EntityID, (int)EntityType.Document));
        }

        [Fact]
        public void GetIdcDistributionsListsTheDistributionsOfTheIdc()
        {
            var idc = Raise(EntityType.Document, Piping, Civil, Process);
            // A second IDC in the same project whose distributions must not be mixed into the
            // first one's.
            Raise(EntityType.Document, Piping, Civil);

            var distributions = SignIn().GetIdcDistributions(idc.ID);
            Assert.Equal(new[] { "Civil", "Process" }, distributions.Select(d => d.DesciplineName).OrderBy(n => n));
            // Distributions carry only the creator's last name, whereas the IDC at the lookup
            // above carries the full name.
            Assert.All(distributions, d => Assert.Equal("Karimi", d.CreationUserName));
        }

        [Fact]
        public void ReplyToADistributionIsStoredWithItsModifier()
        {
            var idc = Raise(EntityType.Document, Piping, Civil);
            // Read while signed in as user 2; the reply's modifier is set by hand below. The
            // creator is expected to stay user 1.
            var distribution = SignIn(2).GetIdcDistributions(idc.ID).Single();
            distribution.ReplyComment = "Accepted";
            distribution.ResponseStatus = (IDCResponseStatus)2;
            distribution.IsCompleted = true;
            distribution.LastModifiedUserID = 2;
            distribution.LastModifiedDate = DateTime.Now;
            Assert.Empty(distribution.Save());

            var replied = SignIn().GetIdcDistributions(idc.ID).Single();
            Assert.Equal("Accepted", replied.ReplyComment);
            Assert.Equal((IDCResponseStatus)2, replied.ResponseStatus);
            Assert.True(replied.IsCompleted);
            Assert.Equal("Ahmadi", replied.ModefiedUserName);
            Assert.Equal(1, replied.CreationUserID);
        }

        [Fact]
        public void GetIDCCartableListsTheProjectsOpenIdcsNewestFirst()
        {
            var document = Raise(EntityType.Document, Piping, Civil);
            var supplier = Raise(EntityType.Supplier, Piping, Civil);
            var manager = SignIn();

            // The supplier IDC, raised later, is expected first (newest first), and matching goes
            // by distribution discipline.
            Assert.Equal(new[] { supplier.ID, document.ID }, Ids(manager.GetIDCCartable(project, new List<int> { Civil })));
            // The third argument narrows the results to one entity type.
            Assert.Equal(new[] { supplier.ID }, Ids(manager.GetIDCCartable(project, new List<int> { Civil }, (int)EntityType.Supplier)));
        }

        [Fact]
        public void GetVendorOfferIDCAndGetIDCByTypeListEachMatchingIdcOnce()
        {
            var document = Raise(EntityType.Document, Piping, Civil, Process);
            var supplier = Raise(EntityType.Supplier, Civil, Process);
            var manager = SignIn();

            // The document IDC has two distributions but must appear only once. The supplier IDC
            // matches on its own discipline, Civil.
            Assert.Equal(new[] { supplier.ID, document.ID }, Ids(manager.GetVendorOfferIDC(project, new List<int> { Civil })));
            // An empty discipline list still returns the document IDC and leaves the supplier IDC
            // out by type.
            Assert.Equal(new[] { document.ID }, Ids(manager.GetIDCByType(project, new List<int>(), EntityType.Document)));
        }

        [Fact]
        public void GetAutoIdcMapsTheFilledDisciplinesOfTheDocumentsAutoIdcRow()
        {
            var manager = SignIn();

            // xUnit compares the dictionaries by content, so key order does not matter.
            Assert.Equal(new Dictionary<int, int> { [Civil] = 1, [Process] = 2 }, manager.GetAutoIdc(SampleData.DocNo));
            // An unknown document number gives an empty map, not null.
            Assert.Empty(manager.GetAutoIdc("NO-SUCH-DOC"));
        }

        [Fact]
        public void CartableLeavesOutArchivedIdcsAndCompletedDistributions()
        {
            var archived = Raise(EntityType.Document, Piping, Civil);
            var open = Raise(EntityType.Document, Piping, Civil, Process);
            var manager = SignIn();
            var stored = manager.GetEntityIdc(archived.EntityID, (int)EntityType.Document);
            stored.Status = IDCStatus.ArchiveToSupplier;
            Assert.Empty(stored.Save());
            var completed = manager.GetIdcDistributions(open.ID).Single(d => d.DesciplineID == Civil);
            completed.IsCompleted = true;
            Assert.Empty(completed.Save());

            // Both Civil entries are gone: the first IDC because it is archived, and the second
            // because its Civil distribution is completed.
            Assert.Empty(SignIn().GetIDCCartable(project, new List<int> { Civil }));
            // The open IDC still shows for Process, whose distribution is not completed.
            Assert.Equal(new[] { open.ID }, Ids(SignIn().GetIDCCartable(project, new List<int> { Process })));
        }

        [Fact]
        public void DisciplineFiltersMatchDistributionsAndForVendorOffersTheIdcsOwnDiscipline()
        {
            var idc = Raise(EntityType.Supplier, Piping, Civil);
            var manager = SignIn();

            // Piping is the IDC's own discipline and no distribution's, so the cartable does not
            // match it. An empty list matches nothing.
            Assert.Empty(manager.GetIDCCartable(project, new List<int> { Piping }));
            Assert.Empty(manager.GetIDCCartable(project, new List<int>()));
            // Vendor offers, unlike the cartable, match the IDC's own discipline, and an empty
            // list returns the IDC with no filtering.
            Assert.Equal(new[] { idc.ID }, Ids(manager.GetVendorOfferIDC(project, new List<int> { Piping })));
            Assert.Empty(manager.GetVendorOfferIDC(project, new List<int> { Process }));
            Assert.Equal(new[] { idc.ID }, Ids(manager.GetVendorOfferIDC(project, new List<int>())));
        }
    }
}

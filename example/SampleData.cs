/*
 * Creates the example's SQLite file once and signs users in. CreateWhenMissing runs Schema.sql as
 * a single command through a new entity context, then adds the seed rows and writes them in one
 * SaveChanges. The seed rows are one user type per DesciplineType, users 1 and 2, one document and
 * one auto-IDC row. SignIn only sets the thread principal that the user lookup reads.
 */
using Rose.Common.BusinessLayer.Enums;
using Rose.Idc.DataAccessLayer;
using System;
using System.IO;
using System.Security.Claims;
using System.Threading;

namespace Rose.Idc.Example
{
    // The example's database (idc.db beside the program), made from Schema.sql with the reference rows IdcManager reads.
    public static class SampleData
    {
        /// <summary>
        /// The seeded document and TAutoIDC row share discipline Piping and type 3. The tests
        /// expect GetAutoIdc(DocNo) to return Civil = 1 and Process = 2 from that row.
        /// </summary>
        public const string DocNo = "DOC-001";
        public static readonly string DatabaseFile = Path.Combine(AppContext.BaseDirectory, "idc.db");

        public static void CreateWhenMissing()
        {
            // An existing file is reused as is, so rows from earlier runs remain; the tests delete
            // it first to start fresh.
            if (File.Exists(DatabaseFile))
                return;
            using (var context = new ROSEDBIdcEntities())
            {
                context.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
                // Each user type's id and name come from its enum member, Civil 1 through Safety
                // 9. The tests expect these names as DesciplineName.
                foreach (DesciplineType type in Enum.GetValues(typeof(DesciplineType)))
                    context.t100SecutityUserType.Add(new t100SecutityUserType { UserTypeID = (int)type, UserTypeName = type.ToString() });
                context.t100SecurityUsers.Add(new t100SecurityUsers { UserID = 1, FirstName = "Sara", LastName = "Karimi" });
                context.t100SecurityUsers.Add(new t100SecurityUsers { UserID = 2, FirstName = "Reza", LastName = "Ahmadi" });
                context.VDocuments.Add(new VDocument { Id = 1, DocShortName = DocNo, DisciplineId = (int)DesciplineType.Piping, doc_catg_id = 3 });
                context.TAutoIDCs.Add(new TAutoIDC { ID = 1, DocumentDisciplineID = (int)DesciplineType.Piping, DocumentTypeID = 3, Civil = 1, Process = 2 });
                context.SaveChanges();
            }
        }

        // Signs the user in the way a host does, through .NET's own Thread.CurrentPrincipal.
        public static void SignIn(int userId)
        {
            // The authentication type is non-empty, so the identity reports itself as
            // authenticated. The id is stored as a string in the NameIdentifier claim.
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, userId.ToString()) }, "Rose"));
        }
    }
}

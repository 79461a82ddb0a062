/*
 * Entity Framework context for the IDC tables. It connects through the connection string named
 * ROSEDBIdcEntities and exposes one DbSet per mapped type.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Rose.Idc.DataAccessLayer
{
    public class ROSEDBIdcEntities : DbContext
    {
        public ROSEDBIdcEntities() : base("name=ROSEDBIdcEntities") { }

        /// <summary>
        /// Throwing UnintentionalCodeFirstException makes the context depend on its external model
        /// mapping, so any attempt to build the model by code-first conventions fails here.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder) { throw new UnintentionalCodeFirstException(); }
        public virtual DbSet<t100SecutityUserType> t100SecutityUserType { get; set; }
        public virtual DbSet<TIDC> TIDCs { get; set; }
        public virtual DbSet<TIDCDistribution> TIDCDistributions { get; set; }
        public virtual DbSet<TAutoIDC> TAutoIDCs { get; set; }
        public virtual DbSet<VDocument> VDocuments { get; set; }
        public virtual DbSet<t100SecurityUsers> t100SecurityUsers { get; set; }
    }
}

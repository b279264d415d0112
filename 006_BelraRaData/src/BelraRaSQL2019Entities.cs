namespace BelraRa.Data
{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.SQLite;
    using Belrador.Common.Data.Connections;
    using Entity.Model;

    /// <summary>
    /// The BelraRaSQL2019 database: the runs the program records and the reports read. It is made
    /// from the name of a connection string in the config file or from a whole entity connection
    /// string; the SQLite file is the one the provider connection string names.
    /// </summary>
    [DbConfigurationType(typeof(BelraRaSQL2019Configuration))]
    public partial class BelraRaSQL2019Entities : DbContext
    {
        static BelraRaSQL2019Entities()
        {
            // The database is made from the blank file, never by Entity Framework.
            Database.SetInitializer<BelraRaSQL2019Entities>(null);
        }

        public BelraRaSQL2019Entities(string nameOrConnectionString)
            : base(CreateConnection(nameOrConnectionString), true)
        {
        }

        public virtual DbSet<AS7650> AS7650 { get; set; }
        public virtual DbSet<ASRotary> ASRotaries { get; set; }
        public virtual DbSet<Event> Events { get; set; }
        public virtual DbSet<Flow> Flows { get; set; }
        public virtual DbSet<FlowType> FlowTypes { get; set; }
        public virtual DbSet<Header> Headers { get; set; }
        public virtual DbSet<Method> Methods { get; set; }
        public virtual DbSet<MethodParameter> MethodParameters { get; set; }
        public virtual DbSet<OtherDataPoint> OtherDataPoints { get; set; }
        public virtual DbSet<OtherDataPointType> OtherDataPointTypes { get; set; }
        public virtual DbSet<RotaryValvePosition> RotaryValvePositions { get; set; }
        public virtual DbSet<Version> Versions { get; set; }
        public virtual DbSet<ZoneTemperature> ZoneTemperatures { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<AS7650>().ToTable("AS7650");
            // The ids of these two lists are the FlowTypes and OtherDataPointTypes values.
            modelBuilder.Entity<FlowType>().Property(x => x.FlowTypeId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<OtherDataPointType>().Property(x => x.OtherDataPointTypeId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
        }

        private static DbConnection CreateConnection(string nameOrConnectionString)
        {
            var connectionModel = new ConnectionModel(nameOrConnectionString);
            var builder = new EntityConnectionStringBuilder(connectionModel.ConnectionString);
            return new SQLiteConnection(builder.ProviderConnectionString);
        }
    }
}

using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Entity.Model
{
    /// <summary>
    /// Registers the SQLite provider in code, so the program needs no provider entries in its
    /// config file or in machine.config.
    /// </summary>
    public class BelraRaSQL2019Configuration : DbConfiguration
    {
        public BelraRaSQL2019Configuration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}

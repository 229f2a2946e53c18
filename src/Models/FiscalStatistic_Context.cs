/*
 * EF6 context whose FiscalStatistics set maps FiscalStatistic rows; FiscalStatistic_DB names the
 * connection string or database.
 */
using System.Data.Entity;

namespace FiscalStatisticManager.Models
{
    class FiscalStatistic_Context : DbContext
    {
        public FiscalStatistic_Context() : base("FiscalStatistic_DB") { }
        public DbSet<FiscalStatistic> FiscalStatistics { get; set; }
    }
}

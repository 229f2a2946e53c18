/*
 * Entity Framework entity holding one statistics row, stored through the FiscalStatistics set of
 * FiscalStatistic_Context.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace FiscalStatisticManager.Models
{
    class FiscalStatistic
    {    
        /// <summary>
        /// UID fits no Id naming convention, so this attribute makes it the key.
        /// </summary>
        [Key]
        public int UID { get; set;}
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string ScenariyName { get; set; }
        public int ScenariyTime { get; set; }
        public int TotalComplect { get; set; }
    }
}

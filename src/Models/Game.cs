/*
 * Public class with the same six fields as FiscalStatistic but no Key attribute;
 * FiscalStatistic_Context does not map it.
 */
using System;

using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace FiscalStatisticManager.Models
{
    public class Game
    {
        public int UID { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string ScenariyName { get; set; }
        public int ScenariyTime { get; set; }
        public int TotalComplect { get; set; }
    }
}

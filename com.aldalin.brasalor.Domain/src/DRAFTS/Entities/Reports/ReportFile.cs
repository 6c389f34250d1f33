/*
 * Carries a report's file name, raw bytes, creation time, report number, RNM and currency code;
 * unlike the entity types it has no Id and no base class.
 */
using System;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.Reports
{
    public class ReportFile
    {
        #region Properties

        public String CurrencyCode { get; set; }
        public Int32 ReportNumber { get; set; }
        public String RNM { get; set; }
        public String FileName { get; set; }
        public DateTime CreationDateTime { get; set; }
        public Byte[] Data { get; set; }

        #endregion
    }
}

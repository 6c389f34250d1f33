/*
 * Abstract base for logging a report action: file name, action context text, when it happened and
 * which AbstractAreaUser performed it.
 */
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.Users;
using System;

namespace com.aldalin.brasalor.Domain.Entities.Reports
{
    public abstract class ReportLog : AbstractDataObject
    {
        public virtual String FileName { get; set; }
        public virtual String ActionContext { get; set; }
        public virtual DateTime DateTime { get; set; }
        public virtual AbstractAreaUser User { get; set; }
    }
}

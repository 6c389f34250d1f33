/*
 * Ties a session Guid string to the AbstractAreaUser who owns it.
 */
using System;

namespace com.aldalin.brasalor.Domain.Entities.Users
{
    public class UserWorkSession : AbstractDataObject
    {
        public virtual String Guid { get; set; }
        public virtual AbstractAreaUser User { get; set; }
    }
}

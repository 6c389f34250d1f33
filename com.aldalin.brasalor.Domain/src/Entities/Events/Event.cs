/*
 * Data object recording an event type string, its creation time and a context string. The
 * properties store values as given, without parsing or checks.
 */
using System;

namespace com.aldalin.brasalor.Domain.Entities.Events
{
    public class Event : AbstractDataObject
    {
        private string eventType;
        private DateTime creationDateTime;
        private string context;

        public virtual string EventType { get => eventType; set => eventType = value; }
        public virtual DateTime CreationDateTime { get => creationDateTime; set => creationDateTime = value; }
        public virtual string Context { get => context; set => context = value; }
    }
}

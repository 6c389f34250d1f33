/*
 * Root entity class that gives every subclass an Int32 Id and the IQueryableObject interface.
 */
using com.aldalin.brasalor.Commons.Interfaces;
using System;

namespace com.aldalin.brasalor.Domain.Entities
{
    [Serializable]
    public class AbstractDataObject : IQueryableObject
    {
        public virtual Int32 Id { get; set; }
    }
}

/*
 * Data object linking one KKM to one TPSInterfaceInstance, with a nullable current position. The
 * position starts null, and nothing here advances, bounds or validates it.
 */
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.KKMs;
using System;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public class TPSSynchronizationContext : AbstractDataObject
    {
        private KKM kkm;
        private TPSInterfaceInstance tpsInterfaceInstance;
        private Nullable<int> currentPosition;

        public virtual KKM KKM { get => kkm; set => kkm = value; }
        public virtual TPSInterfaceInstance TPSInterfaceInstance { get => tpsInterfaceInstance; set => tpsInterfaceInstance = value; }
        public virtual Nullable<int> CurrentPosition { get => currentPosition; set => currentPosition = value; }
    }
}

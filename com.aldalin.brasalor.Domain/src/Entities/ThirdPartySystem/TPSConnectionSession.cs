/*
 * Session record that links a TPSCredential and a TPSInterfaceInstance to a string Token, with
 * creation and expiration timestamps.
 */
using System;
using com.aldalin.brasalor.Domain.Entities;

namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem
{
    public class TPSConnectionSession : AbstractDataObject
    {
        public virtual TPSCredential TPSCredential { get; set; }
        public virtual String Token { get; set; }
        public virtual TPSInterfaceInstance TPSInterfaceInstance { get; set; }
        public virtual DateTime CreationDateTime { get; set; }
        public virtual DateTime ExpirationDateTime { get; set; }
    }
}

using System;
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems.Parts
{
  /// <summary>
  /// Данные по обработке ОФД фискальной операции
  /// </summary>
  public class FiscalItemOFDPart : AbstractDataObject, IFiscalItemOFDPart, IOFDSynchronizable
  {
    /// <summary>
    /// Содержимое сообщения с чеком
    /// </summary>
    public virtual String BillContent { get; set; }
    /// <summary>
    /// Номер фискального документа ОФД
    /// </summary>
    public virtual String OFDDocumentNumber { get; set; }
    /// <summary>
    /// QR-код
    /// </summary>
    public virtual Byte[] QRCode { get; set; }
    /// <summary>
    /// Передан в ОФД
    /// </summary>
    public virtual Boolean IsSynchronizedWithOFD { get; set; }
  }
}

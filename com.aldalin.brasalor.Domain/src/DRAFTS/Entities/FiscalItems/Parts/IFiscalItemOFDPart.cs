using System;

using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Items;
using com.aldalin.brasalor.Domain.DRAFTS.Entities.OFD.Taxes;

namespace com.aldalin.brasalor.Domain.DRAFTS.Entities.FiscalItems.Parts
{
    /// <summary>
    /// Интерфейс для компоненты фискального чека для ОФД
    /// </summary>
    public interface IFiscalItemOFDPart : IOFDSynchronizable
    {
        /// <summary>
        /// Текст чека
        /// </summary>
        String BillContent { get; set; }

        /// <summary>
        /// Номер документа на серевере ОФД
        /// </summary>
        String OFDDocumentNumber { get; set; }

        /// <summary>
        /// QR-код
        /// </summary>
        Byte[] QRCode { get; set; }
    }
}

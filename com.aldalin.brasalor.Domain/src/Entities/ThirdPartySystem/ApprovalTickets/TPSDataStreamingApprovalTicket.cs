namespace com.aldalin.brasalor.Domain.Entities.ThirdPartySystem.ApprovalTickets
{
    public class TPSDataStreamingApprovalTicket : TPSAbstractApprovalTicket
    {
        /// <summary>
        /// Nullable, so that "no start position given" stays distinct from position 0.
        /// </summary>
        private int? startPosition;

        /// <summary>
        ///     Получает или задает позицию, с которой следует начать передачу документов для фискализации
        /// </summary>
        public virtual int? StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }
    }
}

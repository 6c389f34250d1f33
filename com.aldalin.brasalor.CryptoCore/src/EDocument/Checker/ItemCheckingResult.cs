using System;

namespace com.aldalin.brasalor.CryptoCore.EDocument.Checker
{
    /// <summary>
    /// The outcome of one check: a status of <see cref="StatusCodes"/>, a message code of
    /// MessageCodesRepository (0 for none) and its text.
    /// </summary>
    [Serializable]
    public class ItemCheckingResult
    {
        public string Status { get; private set; }

        public int MessageCode { get; private set; }

        public string Message { get; private set; }

        public ItemCheckingResult(string status) : this(status, 0, null)
        {
        }

        public ItemCheckingResult(string status, int messageCode, string message)
        {
            Status = status;
            MessageCode = messageCode;
            Message = message;
        }

        /// <summary>The status, and with a code "FAILED (40) text".</summary>
        public override string ToString()
        {
            return MessageCode == 0 ? Status : string.Format("{0} ({1}) {2}", Status, MessageCode, Message);
        }
    }
}

using System.Collections.Generic;
using com.aldalin.brasalor.Commons.Validation.Exceptions;

namespace com.aldalin.brasalor.Commons.Validation
{
    /// <summary>
    /// One coded outcome of a validation: the code, the message and an optional result object.
    /// </summary>
    public class ValidationResult
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public object Result { get; set; }
    }

    /// <summary>
    /// Base of validators that answer with coded results. 'Return' records the result and ends the
    /// validation with a <see cref="ValidationException"/> that carries the same code, message and result.
    /// </summary>
    public abstract class HasValidationResults
    {
        private readonly List<ValidationResult> validationResults = new List<ValidationResult>();

        public IList<ValidationResult> ValidationResults { get { return validationResults; } }

        /// <summary>True while no result was returned.</summary>
        public bool IsValid { get { return validationResults.Count == 0; } }

        protected void Return(int code, string message)
        {
            Return(code, null, message);
        }

        protected void Return(int code, object result, string message)
        {
            validationResults.Add(new ValidationResult { Code = code, Message = message, Result = result });
            throw new ValidationException(message) { Code = code, Result = result };
        }
    }
}

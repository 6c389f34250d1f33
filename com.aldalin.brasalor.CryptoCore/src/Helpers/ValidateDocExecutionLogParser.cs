/*
 * Reads a text log of named validation steps and keeps the status text written after each step
 * name. It turns those statuses into separate checking results for chain building, issuer, expiry
 * and revocation. Parse must run first, since it clears and refills the dictionary that every Get
 * method reads. A step fails only when it appears in the log with a status other than "OK". Steps
 * absent from the log count as passed, which is why GetExecutionLogParsed reports whether any step
 * was recognised at all.
 */
using System;
using System.Collections.Generic;

using com.aldalin.brasalor.CryptoCore.Checking;
using com.aldalin.brasalor.CryptoCore.EDocument.Checker;

namespace com.aldalin.brasalor.CryptoCore.Helpers
{
	public class ValidateDocExecutionLogParser
	{

		public const string CheckCertificateAndTime = "check certificate and time";
		public const string PrepareCheckingCertificate = "prepare checking certificate";
		public const string CheckCertificateStructure = "check certificate structure";
		public const string BuildCertificatesChain = "build certificates chain";
		public const string CheckExpiringInCertificateChain = "check expiring in certificate chain";
		public const string VerifySignaturesInCertificateChain = "verify signatures in certificate chain";
		public const string ReadFullCrl = "read full crl";
		public const string BuildCertificatesChainForFullCrl = "build certificates chain for full crl";
		public const string RootCertificateForFullCrlAndCheckingCertificateMustBeOne = "root certificate for full crl and checking certificate must be one";
		public const string CheckFullCrlSignatures = "check full crl signatures";
		public const string CheckCertificatesChainInFullCrl = "check certificates chain in full crl";
		public const string SeekCheckingCertificateInCrlData = "seek checking certificate in crl data";

		public const string ValidationSuccess = "OK";

		/// <summary>
		/// Holds all twelve step names. A step not listed here is never recorded by Parse, even
		/// though a Get method may ask about it.
		/// </summary>
		static readonly string[] ExecutionSteps = new[]
		{
			CheckCertificateAndTime,
			PrepareCheckingCertificate,
			CheckCertificateStructure,
			BuildCertificatesChainForFullCrl,
			BuildCertificatesChain,
			CheckExpiringInCertificateChain,
			VerifySignaturesInCertificateChain,
			ReadFullCrl,
			RootCertificateForFullCrlAndCheckingCertificateMustBeOne,
			CheckFullCrlSignatures,
			CheckCertificatesChainInFullCrl,
			SeekCheckingCertificateInCrlData
		};

		/// <summary>
		/// Maps each step name to its status text. When a step appears on several lines, the later
		/// line overwrites the earlier one, so the last occurrence wins.
		/// </summary>
		readonly Dictionary<string, string> chainEngineStatuses = new Dictionary<string, string>();

		public void Parse(string stringToParse)
		{
			chainEngineStatuses.Clear();
			// Only CRLF separates lines. A log that uses bare LF stays one long line, and at most
			// one step is then recorded from it.
			var lines = stringToParse.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			
			foreach (var line in lines)
			{
				// At most one step is recorded per line: the first one found in array order (a step
				// that contains another, such as the chain for the full CRL, comes before it).
				foreach (var executionStep in ExecutionSteps)
				{
					var indexOfExecutionStep = line.IndexOf(executionStep, StringComparison.OrdinalIgnoreCase);
					if (indexOfExecutionStep > -1)
					{
						// Example: for "Build certificates chain - OK", the step name matches
						// case-insensitively at index 0. The remaining " - OK" loses its leading
						// spaces and dashes and becomes "OK".
						var result = line.Substring(indexOfExecutionStep + executionStep.Length);
						result = result.TrimStart(' ', '-').Replace("\r", "").Replace("\n", "");
						chainEngineStatuses[executionStep] = result;
						break;
					}
				}
			}
		}

		public ItemCheckingResult GetX509ChainValid()
		{
			// A failure in any of the first three steps returns the shared chain-build-failed
			// template.
			if (IsFailedStatus(CheckCertificateAndTime) || IsFailedStatus(PrepareCheckingCertificate) || IsFailedStatus(CheckCertificateStructure))
				return ItemCheckingResultTemplates.X509ChainBuildFailed;

			return new ItemCheckingResult(ValidationSuccess);
		}

		public ItemCheckingResult GetIssuerValid()
		{
			// A missing trusted root is only a warning, but it is checked first. If both the root
			// step and the signature step failed, the warning is returned rather than the failure.
			if (IsFailedStatus(BuildCertificatesChain))
			{
				return new ItemCheckingResult(StatusCodes.WARNING, MessageCodesRepository.RootCertificateNotFound, "Не смогли найти доверенного корневого сертификата");
			}

			if (IsFailedStatus(VerifySignaturesInCertificateChain))
			{
				return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateSignatureNotValid, "Подпись сертификата признана не валидной");
			}

			return new ItemCheckingResult( ValidationSuccess);
		}

		public ItemCheckingResult GetExpirationValid()
		{
			if (IsFailedStatus(CheckExpiringInCertificateChain))
				return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateExparationTimeNotValid, "На момент подписания документа срок действия сертификата истек или не наступил");
			return new ItemCheckingResult(ValidationSuccess);
		}

		public ItemCheckingResult GetRevocationValid()
		{
			// A certificate found in the CRL is a hard failure, and it takes precedence over the
			// warnings below. Those warnings cover cases where CRL processing itself did not
			// complete.
			if (IsFailedStatus(SeekCheckingCertificateInCrlData))
				return new ItemCheckingResult(StatusCodes.FAILED, MessageCodesRepository.CertificateRevocated, "На момент подписания документа сертификат был отозван");

			if (IsFailedStatus(ReadFullCrl) || IsFailedStatus(BuildCertificatesChainForFullCrl) || IsFailedStatus(RootCertificateForFullCrlAndCheckingCertificateMustBeOne) ||
				IsFailedStatus(CheckFullCrlSignatures) || IsFailedStatus(CheckCertificatesChainInFullCrl))
				return new ItemCheckingResult(StatusCodes.WARNING, MessageCodesRepository.CertificateRevocationUnknown, "Не смогли произвести проверку отзыва для сертификата");

			return new ItemCheckingResult(ValidationSuccess);
		}

		private bool IsFailedStatus(string executionStep)
		{
			// The status comparison is exact and case-sensitive. "ok" or "OK." therefore counts as
			// failed, unlike the case-insensitive step match in Parse.
			if (chainEngineStatuses.ContainsKey(executionStep))
				return chainEngineStatuses[executionStep] != ValidationSuccess;
			return false;
		}

		public bool GetExecutionLogParsed()
		{
			return chainEngineStatuses.Count > 0;
		}
	}
}

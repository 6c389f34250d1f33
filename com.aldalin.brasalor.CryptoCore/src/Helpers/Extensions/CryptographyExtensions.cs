namespace com.aldalin.brasalor.CryptoCore.Helpers.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text.RegularExpressions;
    using CryptoCore.Checking;
    using Org.BouncyCastle.Asn1;
    using Org.BouncyCastle.Asn1.X509;
    using Org.BouncyCastle.X509.Extension;
    using X509Extension = System.Security.Cryptography.X509Certificates.X509Extension;

    /// <summary>
    /// Extension методы для имени субъекта.
    /// </summary>
    public static class CryptographyExtensions
    {
        /// <summary>
        /// Возвращает содержимое выбранного параметра сертификата для субъекта.
        /// </summary>
        /// <param name="source">Экземпляр <see cref="X509Certificate2" />.</param>
        /// <param name="infoType">Тип <see cref="X509NameType" />.</param>
        /// <returns>Содержимое (или null).</returns>
        public static string GetSubjectInfo(this X509Certificate2 source, X509NameType infoType)
        {
            return source?.GetNameInfo(infoType, false);
        }

        /// <summary>
        /// Возвращает содержимое выбранного параметра сертификата для издателя.
        /// </summary>
        /// <param name="source">Экземпляр <see cref="X509Certificate2" />.</param>
        /// <param name="infoType">Тип <see cref="X509NameType" />.</param>
        /// <returns>Содержимое (или null).</returns>
        public static string GetIssuerInfo(this X509Certificate2 source, X509NameType infoType)
        {
            return source?.GetNameInfo(infoType, true);
        }

        /// <summary>
        /// Возвращает элементы цепочки сертификата списком.
        /// </summary>
        /// <param name="source">Коллекция элементов текущей цепочки <see cref="X509ChainElementCollection" />.</param>
        /// <returns>Элементы цепочки списком.</returns>
        public static List<X509ChainElement> ToList(this X509ChainElementCollection source)
        {
            return source.Cast<X509ChainElement>().ToList();
        }

        /// <summary>
        /// Статусы элемента только для чтения.
        /// </summary>
        /// <param name="source">Элемент <see cref="X509ChainElement" />.</param>
        /// <returns>Статусы <see cref="List{T}" /> (<see cref="X509ChainStatus" />).</returns>
        public static List<X509ChainStatus> Statuses(this X509ChainElement source)
        {
            return source.ChainElementStatus.ToList();
        }

        /// <summary>
        /// Проверяет, содержит ли список статусов указанный флаг.
        /// </summary>
        /// <param name="source">Список статусов (<see cref="X509ChainStatus" />) элемента.</param>
        /// <param name="statusFlag">Флаг <see cref="X509ChainStatusFlags" />.</param>
        /// <returns>Признак того, что статус элемента содержит указанный. true - содержит, false - нет.</returns>
        public static bool Contains(this List<X509ChainStatus> source, X509ChainStatusFlags statusFlag)
        {
            return source.Any(x => x.Status == statusFlag);
        }

        /// <summary>
        /// Сравнивает OID с текстом (ключом).
        /// </summary>
        /// <param name="source">OID <see cref="T:System.Security.Cryptography.Oid" />.</param>
        /// <param name="value">Текст.</param>
        /// <returns>TRUE - если равен, FALSE - если нет.</returns>
        public static bool Equal(this Oid source, string value)
        {
            return source.Value.Equals(value);
        }

        /// <summary>
        /// Сравнивает OID с текстом (ключом).
        /// </summary>
        /// <param name="source">OID <see cref="T:System.Security.Cryptography.Oid" />.</param>
        /// <param name="value">Текст.</param>
        /// <returns>TRUE - если НЕ равен, FALSE - если равен.</returns>
        public static bool DoesNotEqual(this Oid source, string value)
        {
            return !source.Equal(value);
        }

        /// <summary>
        /// Ищет в коллекции первый объект указанного типа.
        /// </summary>
        /// <typeparam name="T">Тип объекта в коллекции.</typeparam>
        /// <param name="source">Коллекция объектов типа X509Extension <see cref="X509ExtensionCollection" />.</param>
        /// <returns>Найденный объект или null.</returns>
        public static T FindFirst<T>(this X509ExtensionCollection source) where T : X509Extension
        {
            return source.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Проверяет, содержит ли сертификат разрешенный тип использования.
        /// </summary>
        /// <param name="source">Сертификат, который запрошен.</param>
        /// <param name="flag">Искомый флаг использования.</param>
        /// <returns>true - если содержит, false - если нет!</returns>
        public static bool HasUsageFlag(this X509Certificate2 source, X509KeyUsageFlags flag)
        {
            var keyUsageExt = source.Extensions.FindFirst<X509KeyUsageExtension>();

            return keyUsageExt != null && keyUsageExt.KeyUsages.HasFlag(flag);
        }

        /// <summary>
        /// Проверяет, содержит ли сертификат разрешенный тип использования.
        /// </summary>
        /// <param name="source">Сертификат, который запрошен.</param>
        /// <param name="flag">Искомый флаг использования.</param>
        /// <returns>true - если НЕ содержит, false - если ЕСТЬ!</returns>
        public static bool DoesNotHasUsageFlag(this X509Certificate2 source, X509KeyUsageFlags flag)
        {
            return !source.HasUsageFlag(flag);
        }

        /// <summary>
        /// Возвращает объект сертификата (загружает).
        /// </summary>
        /// <param name="source">Входной массив байт (слепок сертификата).</param>
        /// <returns><see cref="X509Certificate2" /> или null.</returns>
        public static X509Certificate2 ToX509Certificate2(this byte[] source)
        {
            try
            {
                return new X509Certificate2(source);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Признак того, что входной массив байт - это НЕ слепок сертификата.
        /// </summary>
        /// <param name="source">Входной массив байт.</param>
        /// <returns>True - если НЕ является, false - если является.</returns>
        public static bool IsNotX509Certificate2(this byte[] source)
        {
            return !source.IsX509Certificate2();
        }

        /// <summary>
        /// Признак того, что входной массив байт - это слепок сертификата.
        /// </summary>
        /// <param name="source">Входной массив байт.</param>
        /// <returns>True - если является, false - если не является.</returns>
        public static bool IsX509Certificate2(this byte[] source)
        {
            try
            {
                new X509Certificate2(source);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Проверяет, является ли алгоритм подписи - ГОСТом.
        /// </summary>
        /// <param name="source"><see cref="X509Certificate2" />.</param>
        /// <returns>true - если ГОСТом.</returns>
        public static bool IsGostSignatureAlgorithm(this X509Certificate2 source)
        {
            return source != null && GostAlgorithms.IsGostAlgorithm(source.SignatureAlgorithm);
        }

        /// <summary>
        /// Возвращает URL точек распределения адресов CRL.
        /// </summary>
        /// <param name="source">Сертификат BouncyCastle.</param>
        /// <returns>Массив URL-ссылок или пустой массив, если нет данных.</returns>
        public static string[] GetCrlDistributionPoints(this Org.BouncyCastle.X509.X509Certificate source)
        {
            Org.BouncyCastle.Asn1.X509.X509Extension extension = source.CertificateStructure.TbsCertificate.Extensions?.GetExtension(X509Extensions.CrlDistributionPoints);

            if (extension == null)
            {
                return new string[0];
            }

            CrlDistPoint crlDist = CrlDistPoint.GetInstance(X509ExtensionUtilities.FromExtensionValue(extension.Value));

            return crlDist.GetDistributionPoints().Select(distributionPoint => distributionPoint.DistributionPointName.Name.ToString().Replace("\r\n", ""))
                          .SelectMany(distributionName => Regex.Matches(distributionName, @"(www[^ \s]+|http[^ \s]+)([\s]|$)", RegexOptions.IgnoreCase).Cast<Match>(), (distributionName, match) => match.Value).ToArray();
        }

        /// <summary>
        /// Проверяет, является ли статус проверки по списку отозванных НЕОПРЕДЕЛЕННЫМ.
        /// </summary>
        /// <param name="source">Список статусов <see cref="X509ChainStatus" />.</param>
        /// <returns>true - если неопределен.</returns>
        public static bool IsRevocationStatusUndefined(this List<X509ChainStatus> source)
        {
            return source.Contains(X509ChainStatusFlags.RevocationStatusUnknown) || source.Contains(X509ChainStatusFlags.OfflineRevocation);
        }

        /// <summary>
        /// Возвращает использование ключа.
        /// </summary>
        /// <param name="certificate">Сертификат.</param>
        /// <returns>Использование ключа.</returns>
        public static string GetKeyUsage(this X509Certificate2 certificate)
        {
            string keyUsageDescription = "";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.CrlSign))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.CrlSign) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.DataEncipherment))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.DataEncipherment) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.DecipherOnly))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.DecipherOnly) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.DigitalSignature))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.DigitalSignature) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.EncipherOnly))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.EncipherOnly) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.KeyAgreement))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.KeyAgreement) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.KeyCertSign))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.KeyCertSign) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.KeyEncipherment))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.KeyEncipherment) + "|";

            if (certificate.HasUsageFlag(X509KeyUsageFlags.NonRepudiation))
                keyUsageDescription += Enum.GetName(typeof(X509KeyUsageFlags), X509KeyUsageFlags.NonRepudiation);

            return keyUsageDescription;
        }
    }
}

/*
 * Rejects Kalkan settings that lack a keystore path, CA store path, key container identifier or
 * PIN. The checks run in that order, and the first empty value throws a plain Exception, so only
 * one missing setting is reported per call.
 */
using System;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal.Kalkan
{
    public class KalkanCryptoParametersValidator : ICryptoParametersValidator
    {
        public void Validate(CryptoParameters parameters)
        {
            if (parameters.KeystorePath.IsEmpty()) throw new Exception("В настройках системы не указан путь к хранилищу ключевых контейнеров.");
            if (parameters.CAStorePath.IsEmpty()) throw new Exception("В настройках системы не указан путь к хранилищу корневых сертификатов.");
            if (parameters.DefaultKeyUID.IsEmpty()) throw new Exception("В настройках системы не указан идентификатор ключевого контейнера.");
            if (parameters.DefaultPIN.IsEmpty()) throw new Exception("В настройках системы не указан пароль к ключевому контейнеру.");
        }
    }
}

/*
 * Checks, in order, that the keystore path, the Container value and the PIN are set. It throws a
 * plain Exception for the first empty one, so a single call reports at most one missing setting.
 */
namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet
{
    using System;
    using Commons.Helpers.Objects;

    /// <summary>
    /// Проверка параметров ViPNet JCE.
    /// </summary>
    public class VipNetJceCryptoParametersValidator : ICryptoParametersValidator
    {
        public void Validate(CryptoParameters parameters)
        {
            if (parameters.KeystorePath.IsEmpty())
            {
                throw new Exception("В настройках системы не указан путь к хранилищу ключевых контейнеров.");
            }

            // The container identifier is read from Container rather than from DefaultKeyUID.
            if (parameters.Container.IsEmpty())
            {
                throw new Exception("В настройках системы не указан идентификатор ключевого контейнера.");
            }

            if (parameters.DefaultPIN.IsEmpty())
            {
                throw new Exception("В настройках системы не указан пароль к ключевому контейнеру.");
            }
        }
    }
}

/*
 * Checks that the DosTek cloud signing settings hold a service address, an owner's identification
 * number and a key container password, in that order.
 */
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.Commons.Validation.Exceptions;

namespace com.aldalin.brasalor.CryptoCore.Principal.DosTekCloud
{
    /// <summary>
    /// Проверка параметров облачного сервиса подписи DosTek.
    /// </summary>
    public class DosTekCryptoParametersValidator : ICryptoParametersValidator
    {
        public void Validate(CryptoParameters parameters)
        {
            // The first empty setting throws a ValidationException with its own message, so later
            // settings are not checked.
            if (parameters.CryptoServiceUrl.IsEmpty())
            {
                throw new ValidationException("В настройках системы не указан адрес сервиса подписи.");
            }

            if (parameters.DefaultINN.IsEmpty())
            {
                throw new ValidationException("В настройках системы не указан ИИН/БИН владельца ключа.");
            }

            if (parameters.DefaultPIN.IsEmpty())
            {
                throw new ValidationException("В настройках системы не указан пароль к ключевому контейнеру.");
            }
        }
    }
}

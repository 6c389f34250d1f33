/*
 * Checks three settings in order: the store location, the container id and the default PIN. It
 * stops at the first one that is missing or invalid with a plain Exception.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal.VipNet
{
	public class VipNetCryptoParametersValidator : ICryptoParametersValidator
	{
		public void Validate(CryptoParameters parameters)
		{
			StoreLocation storeLocation;
			// The parse ignores case, so "localmachine" passes; the parsed value itself is
			// discarded.
			if (parameters.StoreLocation.IsEmpty() || !Enum.TryParse(parameters.StoreLocation, true, out storeLocation))
			{
				throw new Exception("В настройках системы не указан тип хранилища ключевых контейнеров или он указан некорректно.");
			}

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

/*
 * Starts the JVM bridge once per process and registers the JCE provider assembly with it.
 * Initialize runs under a lock on the type, and IsInitialized is set only after the JVM has been
 * created and the assembly registered. A failed start therefore leaves the flag false: it logs the
 * parameters and the exception and then rethrows, so a later call can try again. CreateSetup turns
 * CryptoParameters into the bridge setup: an optional Java home, the class path entries and the
 * JVM options.
 */
using com.aldalin.brasalor.CryptoCore.Principal.Parameters;
using com.aldalin.brasalor.Commons.Logging;
using net.sf.jni4net;
using System;
using com.aldalin.brasalor.Commons.Helpers.Collections.Generic;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using kz.aldalin.jce.provider;
using com.aldalin.brasalor.CryptoCore.Principal.Parameters.Extensions;

namespace com.aldalin.brasalor.CryptoCore.Principal.JCE
{
    public static class BridgeManager
    {
        public static bool IsInitialized { get; private set; }

        public static void Initialize(CryptoParameters parameters)
        {
            // The lock makes concurrent first calls wait, so only one thread ever creates the JVM;
            // the flag check inside it turns later calls into no-ops.
            lock (typeof(BridgeManager))
            {
                if (!IsInitialized)
                {
                    Log.Info("Инициализируем JVM с параметрами: JarsClassPath: '{0}'; JvmOptions: {1}", parameters.JarsClassPath, parameters.GetJVMOptions().Inline());
                    try
                    {
                        var setup = CreateSetup(parameters);
                        Bridge.CreateJVM(setup);
                        Bridge.RegisterAssembly(typeof (JceCryptoProvider).Assembly);
                    }catch(Exception ex)
                    {
                        Log.Info("Произошла ошибка при инициализации JVM с параметрами: JarsClassPath: '{0}'; JvmOptions: {1}", parameters.JarsClassPath, parameters.GetJVMOptions().Inline());
                        Log.Error(ex);
                        // A bare throw keeps the original stack trace after the error has been
                        // logged.
                        throw;
                    }
                    Log.Info("Завершили инициализацию JVM с параметрами: JarsClassPath: '{0}'; JvmOptions: {1}", parameters.JarsClassPath, parameters.GetJVMOptions().Inline());
                    // Set last, so a JVM or registration failure above never marks the bridge as
                    // ready.
                    IsInitialized = true;
                }
            }
        }

        private static BridgeSetup CreateSetup(CryptoParameters parameters)
        {
            var setup = new BridgeSetup(false) { BindStatic = false };
            // Without a configured Java home the setup keeps whatever default BridgeSetup chooses.
            if (parameters.JavaHomePath.IsNotEmpty()) setup.JavaHome = parameters.JavaHomePath;
            // The configured class path is always added; the provider jar path below is added only
            // when the parameters yield a non-empty one.
            setup.AddAllJarsClassPath(parameters.JarsClassPath);
            var jarClassPath = parameters.GetCryptoProviderJarClassPath();
            if (jarClassPath.IsNotEmpty()) setup.AddAllJarsClassPath(jarClassPath);
            var options = parameters.GetJVMOptions();
            if (options.IsNotEmpty())
            {
                foreach (var option in options)
                {
                    setup.AddJVMOption(option);
                }
            }
            return setup;
        }
    }
}

/*
 * Reports whether a Java runtime of at least a given version exists on Windows. A JVM counts as
 * present when JAVA_HOME or the JavaSoft registry entry leads to a folder that holds bin\Java.exe.
 * The version itself is always read from the registry CurrentVersion value.
 */
using System;
using System.IO;
using com.aldalin.brasalor.Commons.Helpers.Objects;

namespace com.aldalin.brasalor.CryptoCore.Principal.JCE
{
	public class JCEProviderInstallation : IProviderInstallation
	{
		public string ProviderName { get; private set; } = "JCE";

		/// <summary>
		/// True only when a JVM is found and its registry CurrentVersion is at least minVersion,
		/// compared as System.Version, e.g. "1.8" &gt;= "1.7"; false without that registry entry.
		/// </summary>
		public bool CheckInstallation(string minVersion)
		{
			if (IsJVMInstalled())
			{
				var installedVersionString = GetJVMVersionInstalled();
				if (installedVersionString.IsEmpty())
					return false;
				// Both strings must parse as System.Version, with two to four numeric parts;
				// anything else throws instead of returning false.
				var installedVersion = new Version(installedVersionString);
				var minimumVersion = new Version(minVersion);
				return installedVersion >= minimumVersion;
			}

			return false;
		}

		private bool IsJVMInstalled()
		{
			var javaHomePathFromEnv = Environment.GetEnvironmentVariable("JAVA_HOME");

			// When JAVA_HOME is set but has no bin\Java.exe, the registry is still tried.
			if (javaHomePathFromEnv.IsNotEmpty())
			{
				if (File.Exists(Path.Combine(javaHomePathFromEnv, @"bin\Java.exe")))
				{
					return true;
				}
			}

			using (var baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\JavaSoft\Java Runtime Environment\"))
			{
				if (baseKey != null)
				{
					var curVersion = baseKey.GetValue("CurrentVersion").ToString();

					// The subkey named after the current version holds JavaHome; for example,
					// CurrentVersion "1.8" opens the subkey "1.8".
					using (var homeKey = baseKey.OpenSubKey(curVersion))
					{
						if (homeKey != null && File.Exists(Path.Combine((string)homeKey.GetValue("JavaHome"), @"bin\Java.exe")))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		private string GetJVMVersionInstalled()
		{
			var rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\JavaSoft\Java Runtime Environment");
			if (rk != null)
			{
				var value = rk.GetValue("CurrentVersion").ToString();
				rk.Close();
				return value;
			}

			// An empty string here makes CheckInstallation return false.
			return "";
		}
	}
}

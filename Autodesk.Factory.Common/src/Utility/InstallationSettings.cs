/*
 * Reads typed installation settings from the Inventor subkey of the Factory suite registry path
 * under HKEY_LOCAL_MACHINE.
 */
using Microsoft.Win32;

using Autodesk.Factory.Core.Main;

using System;
using System.Globalization;

namespace Autodesk.Factory.Common.Utility
{
	public static class InstallationSettings
	{
		#region Registry Settings

		private static string RegistryKeyPath
		{
			get
			{
				return FactoryCoreSettings.FactorySuiteRegistryKeyPath + @"\Inventor";
			}
		}

		public static T GetSetting<T>(string setting)
		{
			return GetSetting<T>(setting, default(T));
		}

		/// <summary>
		/// Returns defaultValue when the key is missing. When the key exists but the value does
		/// not, GetValue returns defaultValue and it is converted too. A stored string "2.5" read
		/// as double gives 2.5 whatever the user's culture.
		/// </summary>
		public static T GetSetting<T>(string setting, T defaultValue)
		{
			RegistryKey administrationRegistry = Registry.LocalMachine.OpenSubKey(RegistryKeyPath);
			if (administrationRegistry != null)
			{
				return (T)Convert.ChangeType(administrationRegistry.GetValue(setting, defaultValue), typeof(T), CultureInfo.InvariantCulture);
			}
			else
			{
				return defaultValue;
			}
		}

		#endregion
	}
}

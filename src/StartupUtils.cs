/*
 * Loads the saved config before the host is built and picks the UI culture from how loading went.
 * A normal load uses the config's culture, and a default load uses ru-RU. A backup load asks the
 * user, then deletes the config files or exits. When both files look corrupted, the user is told
 * and the process exits. The chosen culture is applied to WPF language metadata, then free disk
 * space is checked, and the process ends if the helper reports too little.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;

using log4net.Appender;
using log4net.Core;

using Brarovo.CashServer.Configs;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Log;
using Brarovo.Framework.Xml;
using Brarovo.Front.Common;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Main {
	public static class StartupUtils {
		public static SerializableConfig PreloadConfig(LogWrapper logWrapper) {
			// Load log events become Trace errors, which Main's deferred block routes to the log.
			var (state, log) = SafeObjectStateSaver.TryLoadFromFileSafeWithLogEvents(HomePathHelper.ConfigFile, out SerializableConfig config);
			foreach(var message in log) {
				Trace.TraceError(message.MessageObject.ToString());
			}
			// CheckConfig can end the process, so returning here means startup may continue.
			CheckConfig(config, state);
			return config;
		}

		private static void CheckConfig(SerializableConfig config, LoadState state) {
			CultureInfo culture;
			switch(state) {
				case LoadState.Success:
					culture = config.LocalizationCultureInfo;
					break;
				case LoadState.DefaultLoaded:
					culture = CultureInfo.GetCultureInfo("ru-RU");
					break;
				case LoadState.BackupLoaded:
					culture = WorkingWithCorruptedConfig();
					break;
				case LoadState.OriginalAndBackupProbablyCorrupted:
					culture = CorruptedAppShutdown();
					break;
				default:
					// Any LoadState value not handled above throws instead of picking a culture.
					throw new InvalidEnumArgumentException();
			}
			InitCulture(culture);
			// Without a config the threshold defaults to 100, in the MB unit shown in the warning
			// below.
			CheckFreeSpace(config?.MinimumFreeDiskSpaceError ?? 100L);
		}

		private static void InitCulture(CultureInfo culture) {
			if(culture == null) {
				throw new ArgumentNullException(nameof(culture));
			}

			CultureHelper.UpdateCulture(culture);
			// Overriding on the base types sets the default language for every element and text
			// element; WPF rejects a second override for the same type, so this path runs once per
			// process.
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), CreateLanguagePropertyMetadata());
			System.Windows.Documents.TextElement.LanguageProperty.OverrideMetadata(typeof(System.Windows.Documents.TextElement), CreateLanguagePropertyMetadata());
		}

		private static CultureInfo CorruptedAppShutdown() {
			Task.Run(() => MessageBox.Show(CommonLocalResources.CorruptedAppShutdownInfo, CommonLocalResources.Error, MessageBoxButton.OK, MessageBoxImage.Error)).Wait();
			//используем, чтобы обойти трекер вызовов Environment.Exit извне.
			Environment.Exit(0);
			return CultureInfo.GetCultureInfo("ru-RU");
		}

		private static PropertyMetadata CreateLanguagePropertyMetadata() {
			return new FrameworkPropertyMetadata(XmlLanguage.Empty, null, CoerceXmlLanguage);
		}

		/// <summary>
		/// Replaces any language value that does not match the current UI culture, ignoring case.
		/// For example, ar-SA becomes ar-001 on Windows 10 or later and ar-AE on older systems.
		/// </summary>
		private static object CoerceXmlLanguage(DependencyObject d, object value) {
			var currentLanguage = (XmlLanguage)value;
			var currentCulture = CultureInfo.CurrentUICulture;
			if(currentCulture != null && currentCulture.Name == "ar-SA") {
				currentCulture = Environment.OSVersion != null && Environment.OSVersion.Platform == PlatformID.Win32NT &&
				                 Environment.OSVersion.Version != null && Environment.OSVersion.Version.Major >= 10
					? CultureInfo.GetCultureInfo("ar-001")
					: CultureInfo.GetCultureInfo("ar-AE");
			}
			return currentLanguage == null || CultureInfo.InvariantCulture.CompareInfo.Compare(
				currentLanguage.IetfLanguageTag,
				currentCulture.Name,
				CompareOptions.IgnoreCase) != 0
					? XmlLanguage.GetLanguage(currentCulture.Name)
					: currentLanguage;
		}

		private static void CheckFreeSpace(long minimumFreeDiskSpaceError) {
			try {
				// HomePath[0] is the first character of the home path, passed as the drive; a true
				// first value is treated as too little space.
				var (freeSpaceExceedsThreshold, freeSpace)
					= DriveThresholdHelper.IsThresholdExceeded(HomePathHelper.HomePath[0], minimumFreeDiskSpaceError);

				if(freeSpaceExceedsThreshold) {
					Trace.TraceWarning($"Minimal disk space threshold exceeded! Currently available: {freeSpace} MB, error threshold is: {minimumFreeDiskSpaceError} MB. Prepare for shutdown...");
					Task.Run(() => MessageBox.Show(CommonUILocalResources.FreeSpaceError, CommonLocalResources.Error, MessageBoxButton.OK, MessageBoxImage.Error)).Wait();
					Environment.Exit(0);
				}
			} catch(Exception ex) {
				Trace.TraceError(ex.ToString());
			}
		}

		private static CultureInfo WorkingWithCorruptedConfig() {
			// .Result blocks until the user answers Yes or No.
			var restoreConfigAnswer = Task.Run(() =>
				MessageBox.Show(CommonLocalResources.ConfigFileRestoreConfirmation,
					CommonLocalResources.Error, MessageBoxButton.YesNo, MessageBoxImage.Error))
				.Result;

			// Any answer but Yes shows an error naming the config file and ends the process.
			if(restoreConfigAnswer != MessageBoxResult.Yes) {
				MessageBox.Show(string.Format(CommonLocalResources.ConfigFileIsBrokenError, Path.GetFileName(HomePathHelper.ConfigFile)), CommonLocalResources.Error,
					MessageBoxButton.OK, MessageBoxImage.Error);
				//используем, чтобы обойти трекер вызовов Environment.Exit извне.
				Environment.Exit(0);
			}

			// On Yes, both the original and backup config files are deleted; startup continues
			// with the already loaded backup config and ru-RU.
			SafeObjectStateSaver.DeleteOriginalAndBackupFiles(HomePathHelper.ConfigFile);
			return CultureInfo.GetCultureInfo("ru-RU");
		}
	}
}

/*
 * Reads, writes and deletes settings through an ISettingService that is resolved from the service
 * factory for each operation and then closed. Non-user scopes map each key to its own stored
 * entry, addressed by the application id and, for WindowsUser, the user id. User scope keeps all
 * of a user's keys in one dictionary stored under a single entry id. That dictionary is loaded on
 * first access, cached per user id under a lock, and written back whole on each change. Read
 * values are returned as serializer round-trip copies, and the second class stores and restores
 * settings-behavior state of marked WPF views in one shared static dictionary.
 */
namespace Ixtera.GARVEREN.Settings
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Windows;
	using Infrastructure;
	using Security;
	using Serialization;
	using ServiceLocation;

	/// <summary>
	/// Description:
	/// Manages System, Application, User and Windows User Settings.
	/// Usage:
	/// Carries out all core management operations for the collections functions.
	/// </summary>
	[Export(typeof(ISettingsManager))]
	public class SettingsManager : ISettingsManager
	{
		/// <summary>
		/// Text looked for in the full type name of a read value. A match marks content whose
		/// original type could not be loaded, and such a setting is deleted instead of returned.
		/// </summary>
		private const string Runtime_Serialization_TypeLoadExceptionHolder = "Runtime.Serialization.TypeLoadExceptionHolder";

		private readonly CurrentUser currentUser;
		private readonly ServiceLocation.IServiceFactory serviceFactory;
		private readonly object lockObject = new object();
		private readonly string USER_APP_SETTINGS_ID = "UserAppSettings";
		/// <summary>
		/// Combined user settings keyed by user id, each inner dictionary mapping a setting key to
		/// its value. Every read and write of this cache in the class happens under lockObject.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> usersSettings = new Dictionary<string, Dictionary<string, object>>();
		
		[ImportingConstructor]
		public SettingsManager(ServiceLocation.IServiceFactory serviceFactory, CurrentUser currentUser)
		{
			this.serviceFactory = serviceFactory;
			this.currentUser = currentUser;
			// Decided once, at construction: true only if a setting service could be resolved
			// then. Later operations still resolve their own service.
			this.IsActive = this.CanResolveSettingService();
			}

		public bool IsActive { get; }

		public void DeleteSetting(SettingScope settingScope, string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			// If no service resolves, the delete does nothing. Any exception is rethrown through
			// HandleException, and the finally block still closes the service.
			ISettingService srv = null;
			try
			{
				srv = this.serviceFactory.GetInstanceOrDefault<ISettingService>();
				if (srv != null)
				{
					ScopeParameters settingScopeParameter = this.GetScopeParameter(settingScope);
					SettingInfo settingInfo = new SettingInfo(settingScopeParameter.Scope);
					settingInfo.SettingID = key;
					settingInfo.Application = settingScopeParameter.Application;
					settingInfo.User = settingScopeParameter.User;
					if (settingScope == SettingScope.User)
					{
						// Make sure the combined user settings entry is cached before removing the key
						this.RestoreUserAppSettings(key);
					}

					lock (this.lockObject)
					{
						// Deletes the entry whose id is the key itself. For User scope the key's
						// value also lives inside the combined entry, which is rewritten below.
						srv.Delete(settingInfo);

						// Remove AppUser settings from cache
						if (this.usersSettings.ContainsKey(this.UserName) && this.usersSettings[this.UserName].ContainsKey(key))
						{
							// The cache is checked whatever the scope, so a cached user key with
							// the same name is dropped even when another scope is deleted. Only
							// User scope then rewrites the combined entry with the keys that
							// remain.
							this.usersSettings[this.UserName].Remove(key);
							if (settingScope == SettingScope.User)
							{
								// Store remaining user settings in their single entry
								SettingInfo userAppSettingInfo = new SettingInfo(SettingScope.User);
								userAppSettingInfo.SettingID = this.USER_APP_SETTINGS_ID;
								userAppSettingInfo.Application = this.ApplicationName;
								userAppSettingInfo.User = this.UserName;
								userAppSettingInfo.SetContent(this.usersSettings[this.UserName]);
								this.SaveSettings(userAppSettingInfo);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				this.serviceFactory.CloseService(srv);
			}
		}

		/// <summary>
		/// Returns null when nothing is stored or the copy is not a T. User scope takes the value
		/// from the cached dictionary; other scopes take it from a fresh service read.
		/// </summary>
		public T ReadSetting<T>(SettingScope settingScope, string key) where T : class
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			object result = this.RestoreSettings(settingScope, key);
			if (result == null)
			{
				return null;
			}

			Type t = result.GetType();
			if (t.FullName.Contains(SettingsManager.Runtime_Serialization_TypeLoadExceptionHolder))
			{
				// Deleting the unreadable entry makes the next read find nothing instead of
				// meeting the same content again.
				this.DeleteSetting(settingScope, key);
				return null;
			}

			// Cloning keeps callers from changing objects held in the cached user dictionary. The
			// round trip also applies the binder's type check, so a type outside its set throws
			// here.
			return this.Clone<T>(result);
		}

		/// <summary>
		/// Same path as ReadSetting with User scope.
		/// </summary>
		public T ReadUserSetting<T>(string key) where T : class
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			object result = this.RestoreUserAppSettings(key);
			if (result == null)
			{
				return null;
			}

			Type t = result.GetType();
			if (t.FullName.Contains(SettingsManager.Runtime_Serialization_TypeLoadExceptionHolder))
			{
				this.DeleteSetting(SettingScope.User, key);
				return null;
			}

			return this.Clone<T>(result);
		}

		public void SaveSetting(SettingScope settingScope, string key, object value)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			if (settingScope == SettingScope.User)
			{
				// User setting are optimized (cached and read/saved once at application start/exit)
				this.SaveUserSetting(key, value);
			}
			else
			{
				ScopeParameters settingScopeParameter = this.GetScopeParameter(settingScope);
				this.SaveSettings(settingScopeParameter, key, value);
			}
		}

		// Optimized for user settings :
		// caching at first read
		// store all settings in one db entry to avoid multiple read/write db access
		public void SaveUserSetting(string key, object value)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			// Example: saving key Theme as Dark for user u1 sets cache[u1][Theme] and stores the
			// whole u1 dictionary as the combined entry, replacing its previous content.
			SettingInfo settingInfo = new SettingInfo(SettingScope.User);
			settingInfo.SettingID = this.USER_APP_SETTINGS_ID;
			settingInfo.Application = this.ApplicationName;
			settingInfo.User = this.UserName;
			settingInfo.SetContent(value);

			lock (this.lockObject)
			{
				// Add/Update setting value to cache
				var userSettings = this.GetUserAppSettingsFromCache(this.UserName);
				// With no cached dictionary for the user, a new empty one is cached and receives
				// only this key.
				if (userSettings == null)
				{
					userSettings = new Dictionary<string, object>();
					this.SetUserAppSettingsToCache(this.UserName, userSettings);
				}

				if (userSettings.ContainsKey(key))
				{
					userSettings[key] = value;
				}
				else
				{
					userSettings.Add(key, value);
				}

				// Store settings in system
				settingInfo.SetContent(userSettings);
				// Saving while the lock is still held keeps concurrent saves from interleaving
				// between the cache update and the store write.
				this.SaveSettings(settingInfo);
			}
		}

		/// <summary>
		/// Optional import. MEF sets it after construction, and when it is absent ApplicationName
		/// falls back to the environment's application id.
		/// </summary>
		[Import(AllowDefault = true)]
		private IAppInfo AppInfo { get; set; }

		private string ApplicationName
		{
			get { return this.AppInfo != null ? this.AppInfo.Id : GARVEREN.Infrastructure.GARVERENEnvironment.ApplicationId; }
		}

		private string UserName
		{
			get { return this.currentUser.Id; }
		}

		/// <summary>
		/// Resolves a service and closes it at once; any exception counts as not resolvable.
		/// </summary>
		private bool CanResolveSettingService()
		{
			ISettingService srv = null;
			bool result;
			try
			{
				srv = this.serviceFactory.GetInstanceOrDefault<ISettingService>();
				result = srv != null;
			}
			catch (Exception)
			{
				result = false;
			}
			finally
			{
				this.serviceFactory.CloseService(srv);
			}

			return result;
		}

		/// <summary>
		/// Round-trips the value through BinarySerializer to produce a detached copy. The as cast
		/// yields null, rather than throwing, when the copy is not a T.
		/// </summary>
		private T Clone<T>(object item) where T : class
		{
			byte[] bytes = BinarySerializer.SerializeObject(item);
			object clone = BinarySerializer.DeSerializeObject(ref bytes);
			return clone as T;
		}

		/// <summary>
		/// Every scope carries the application id. Only User and WindowsUser carry the user id; the
		/// others carry an empty user.
		/// </summary>
		private SettingsManager.ScopeParameters GetScopeParameter(SettingScope settingScope)
		{
			ScopeParameters result = new ScopeParameters();
			result.Application = ApplicationName;
			result.User = string.Empty;
			result.Scope = settingScope;
			if (settingScope == SettingScope.User || settingScope == SettingScope.WindowsUser)
			{
				result.User = this.UserName;
			}

			return result;
		}

		private Dictionary<string, object> GetUserAppSettingsFromCache(string userName)
		{
			Dictionary<string, object> result = null;
			if (this.usersSettings.ContainsKey(userName))
			{
				result = this.usersSettings[userName];
			}

			return result;
		}

		private void HandleException(Exception ex)
		{
			// Every catch except the one in CanResolveSettingService routes here, so those
			// failures reach the caller.
			throw ex;
		}

		private SettingInfo ReadSettings(SettingsManager.ScopeParameters scopeParameters, string settingId)
		{
			SettingInfo setting = null;
			SettingInfo settingInfo = new SettingInfo(scopeParameters.Scope);
			settingInfo.SettingID = settingId;
			settingInfo.Application = scopeParameters.Application;
			settingInfo.User = scopeParameters.User;
			setting = this.ReadSettings(settingInfo);
			return setting;
		}

		/// <summary>
		/// Returns the Data of the service's read result, or null when no service resolves. The
		/// service is closed on the success path, and on the failure path before the exception is
		/// rethrown.
		/// </summary>
		private SettingInfo ReadSettings(SettingInfo settingInfo)
		{
			ISettingService srv = null;
			try
			{
				srv = this.serviceFactory.GetInstanceOrDefault<ISettingService>();
				if (srv != null)
				{
					var result = srv.Read(settingInfo);
					serviceFactory.CloseService(srv);
					return result.Data;
				}
			}
			catch (Exception ex)
			{
				serviceFactory.CloseService(srv);
				this.HandleException(ex);
			}
			return null;
		}

		/// <summary>
		/// User scope reads from the combined cached dictionary. Other scopes read the entry named
		/// by the key and unpack its content as object, which stays null when nothing is stored.
		/// </summary>
		private object RestoreSettings(SettingScope settingScope, string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			object result = null;
			if (settingScope == SettingScope.User)
			{
				// User setting are optimized (cached and read/saved once at application start/exit)
				result = this.RestoreUserAppSettings(key);
			}
			else
			{
				ScopeParameters settingScopeParameter = this.GetScopeParameter(settingScope);
				SettingInfo setting = this.ReadSettings(settingScopeParameter, key);
				if (setting != null)
				{
					result = setting.GetContent<object>();
				}
			}

			return result;
		}

		// Optimized for user settings :
		// caching at first read
		// store all settings in one db entry to avoid multiple read/write db access
		private object RestoreUserAppSettings(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentNullException("key");
			}

			object result = null;

			// On first access the user's dictionary is loaded from the combined entry and cached.
			// A missing entry or empty content caches an empty dictionary, so later calls do not
			// read the store again. The result stays null when the key is absent.
			lock (this.lockObject)
			{
				// Read user settings from cache
				var userSettings = this.GetUserAppSettingsFromCache(this.UserName);
				if (userSettings == null)
				{
					SettingInfo settingInfo = new SettingInfo(SettingScope.User);
					settingInfo.SettingID = this.USER_APP_SETTINGS_ID;
					settingInfo.Application = this.ApplicationName;
					settingInfo.User = this.UserName;
					var setting = this.ReadSettings(settingInfo);
					if (setting != null)
					{
						userSettings = setting.GetContent<Dictionary<string, object>>();
					}

					if (userSettings == null)
					{
						userSettings = new Dictionary<string, object>();
					}

					this.SetUserAppSettingsToCache(this.UserName, userSettings);
				}

				if (userSettings.ContainsKey(key))
				{
					result = userSettings[key];
				}
			}

			return result;
		}

		private void SaveSettings(SettingsManager.ScopeParameters scopeParameters, string settingId, object value)
		{
			SettingInfo settingInfo = new SettingInfo(scopeParameters.Scope);
			settingInfo.SettingID = settingId;
			settingInfo.Application = scopeParameters.Application;
			settingInfo.User = scopeParameters.User;
			settingInfo.SetContent(value);
			this.SaveSettings(settingInfo);
		}

		/// <summary>
		/// Stamps the current user id as EntityAuditUser before saving. With no service, nothing is
		/// saved and no error is raised.
		/// </summary>
		private void SaveSettings(SettingInfo settingInfo)
		{
			ISettingService srv = null;
			try
			{
				srv = this.serviceFactory.GetInstanceOrDefault<ISettingService>();
				if (srv != null)
				{
					settingInfo.EntityAuditUser = this.UserName; 
					srv.Save(settingInfo);
					this.serviceFactory.CloseService(srv);
				}
			}
			catch (Exception ex)
			{
				serviceFactory.CloseService(srv);
				this.HandleException(ex);
			}
		}

		/// <summary>
		/// Replaces or adds the user's dictionary; callers hold lockObject.
		/// </summary>
		private void SetUserAppSettingsToCache(string userName, Dictionary<string, object> settings)
		{
			if (this.usersSettings.ContainsKey(userName))
			{
				this.usersSettings[userName] = settings;
			}
			else
			{
				this.usersSettings.Add(userName, settings);
			}
		}


		/// <summary>
		/// Scope, application id and user id, which together address a stored entry.
		/// </summary>
		private struct ScopeParameters
		{
			internal string Application;
			internal SettingScope Scope;
			internal string User;
		}
	}

}
namespace Ixtera.GARVEREN.Settings
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Management;
	using System.Windows;
	using System.Windows.Interactivity;
	using Infrastructure;
	using Serialization;

	/// <summary>
	/// Description:
	/// Manages User Interface Settings.
	/// Usage:
	/// Carries out all core management operations for the View state persistence functions.
	/// </summary>
	public class UISettings
	{
		/// <summary>
		/// Setting this flag to true on a FrameworkElement registers the element. The change
		/// callback then hooks Loaded to restore, and Unloaded to store, the values of its
		/// behaviors.
		/// </summary>
		public static readonly DependencyProperty HasUISettingsProperty = DependencyProperty.RegisterAttached(
			"HasUISettings",
			typeof(bool),
			typeof(UISettings),
			new FrameworkPropertyMetadata(
				OnHasUISettingsChanged));

		/// <summary>
		/// The getter first stores from every live registered view, so the returned dictionary
		/// holds current state; it is the shared instance, not a copy. The setter replaces that
		/// instance and ignores null.
		/// </summary>
		public static Dictionary<string, object> Settings
		{
			get
			{
				return GetSettings();
			}

			set
			{
				if (value != null)
				{
					UISettings.uiSettings = value;
				}
			}
		}

		public static string SettingsKey { get; private set; }

		public static List<WeakReference> Views { get; private set; }

		public static bool GetHasUISettings(FrameworkElement element)
		{
			return (bool)element.GetValue(HasUISettingsProperty);
		}

		/// <summary>
		/// True only when the shared dictionary is non-empty, the element is flagged, and the first
		/// behavior of type T on it has a key whose stored value is not null.
		/// </summary>
		public static bool HasUISettingsValue<T>(FrameworkElement element) where T : IUIElementSettings
		{
			if (UISettings.uiSettings?.Count > 0 && UISettings.GetHasUISettings(element))
			{
				var behavior = Interaction.GetBehaviors(element).OfType<T>().FirstOrDefault();
				if (behavior != null)
				{
					string key = behavior.SettingKey;
					object result;
					if (key != null && UISettings.uiSettings.TryGetValue(key, out result))
					{
						return result != null;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Passes each behavior on the element itself, not on its children, its stored value.
		/// Behaviors with a null key or no stored value are left untouched.
		/// </summary>
		public static void RestoreSettings(DependencyObject uiParentElement)
		{
			if (uiParentElement == null)
			{
				return;
			}

			var behaviors = Interaction.GetBehaviors(uiParentElement).OfType<IUIElementSettings>().ToList();
			foreach (var behavior in behaviors)
			{
				object value;
				if (behavior.SettingKey != null && UISettings.uiSettings.TryGetValue(behavior.SettingKey, out value))
				{
					behavior.Restore(value);
				}
			}
		}

		public static void SetHasUISettings(FrameworkElement element, bool value)
		{
			element.SetValue(HasUISettingsProperty, value);
		}

		/// <summary>
		/// Shared by all views, so two behaviors with the same key overwrite each other, and the
		/// last one stored wins.
		/// </summary>
		private static Dictionary<string, object> uiSettings = new Dictionary<string, object>();


		static UISettings()
		{
			SettingsKey = "UISettingsKey";
			Views = new List<WeakReference>();
		}

		private static Dictionary<string, object> GetSettings()
		{
			// Views whose target has been collected are skipped.
			foreach (var view in Views)
			{
				if (view.IsAlive)
				{
					UISettings.StoreSettings(view.Target as DependencyObject);
				}
			}

			return UISettings.uiSettings;
		}

		private static void OnHasUISettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Only a true value registers the element. It is added to Views as a weak reference,
			// so the list does not keep the view alive, and an element that is not a
			// FrameworkElement throws.
			if ((bool)d.GetValue(HasUISettingsProperty))
			{
				var uiElement = d as FrameworkElement;
				if (uiElement == null)
				{
					throw new InvalidCastException("The element marked with the 'HasUISettings' property is not of type 'FrameworkElement.'");
				}

				UISettings.Views.Add(new WeakReference(d));

				uiElement.Loaded += UISettings.OnLoaded;
				uiElement.Unloaded += UISettings.OnUnloaded;
			}
		}

		private static void OnLoaded(object sender, RoutedEventArgs args)
		{
			var parentElement = sender as FrameworkElement;
			if (parentElement != null)
			{
				UISettings.RestoreSettings(parentElement);
			}
		}

		private static void OnUnloaded(object sender, RoutedEventArgs args)
		{
			var parentElement = sender as FrameworkElement;
			if (parentElement != null)
			{
				UISettings.StoreSettings(parentElement);
			}
		}

		/// <summary>
		/// Writes each keyed behavior's Store() result into the shared dictionary, replacing any
		/// earlier value for that key.
		/// </summary>
		private static void StoreSetting(DependencyObject uiParentElement)
		{
			var behaviors = Interaction.GetBehaviors(uiParentElement).OfType<IUIElementSettings>().ToList();
			foreach (var behavior in behaviors)
			{
				if (behavior.SettingKey != null)
				{
					UISettings.uiSettings[behavior.SettingKey] = behavior.Store();
				}
			}
		}

		/// <summary>
		/// Walks the logical tree depth-first from the element. A logical child that is not a
		/// DependencyObject, such as a plain string, becomes null here and ends that branch.
		/// </summary>
		private static void StoreSettings(DependencyObject uiParentElement)
		{
			if (uiParentElement == null)
			{
				return;
			}

			UISettings.StoreSetting(uiParentElement);

			var elements = LogicalTreeHelper.GetChildren(uiParentElement);
			foreach (var element in elements)
			{
				var parentElement = element as DependencyObject;
				UISettings.StoreSettings(parentElement);
			}
		}
	}
}

/*
 * Lists the storage scopes that settings methods take; marked serializable.
 */
using System;

namespace Ixtera.GARVEREN.Settings
{
  ///  Scope of user setting, if User	- data are only visible for current user
  ///							 if Application - data are visible for all users in current computer
  ///							 if WindowsUser - data are being roaming across entire computer network
  [Serializable]
  public enum SettingScope
  {
  	/// <summary>
  	/// First member, so zero and the default of an unset SettingScope.
  	/// </summary>
  	User,
  	Application,
  	WindowsUser,
  	// The logged-in user's settings, the same scope as User.
  	CurrentUser = User
  }
}

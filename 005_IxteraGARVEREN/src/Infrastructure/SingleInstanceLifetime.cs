/*
 * Detects a running copy of the application in the same session by creating a mutex named Local\
 * plus the given id and holding its handle until Dispose.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace Ixtera.GARVEREN.Infrastructure
{
  public class SingleInstanceLifetime : IDisposable
  {
    private readonly Mutex localMutex;

    public SingleInstanceLifetime(string applicationId)
    {
      var mutexSecurity = new MutexSecurity();
      mutexSecurity.AddAccessRule(new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), MutexRights.FullControl, AccessControlType.Allow));
      bool firstInstance;
      // The out flag is true only when this call created the mutex; a later start with the same id
      // gets false, and IsFirstInstance keeps that answer.
      localMutex = new Mutex(true, string.Format(@"Local\{0}", applicationId), out firstInstance);
      IsFirstInstance = firstInstance;
      if (firstInstance)
      {//we are the first application instance, set security accordingly
        try
        {
          localMutex.SetAccessControl(mutexSecurity);
        }
        catch (PlatformNotSupportedException)
        {
          // Mono keeps no access rules on mutexes; the mutex still tells the instances apart.
        }
      }
    } 

    public void Dispose()
    {
      if(localMutex != null)
      {
        localMutex.Close();
        localMutex.Dispose();
      }
    }

    internal bool IsFirstInstance { get; }
  }
}

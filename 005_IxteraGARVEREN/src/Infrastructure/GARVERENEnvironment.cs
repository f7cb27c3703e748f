/*
 * Supplies process-wide values: an application id and folder taken from the entry assembly, and a
 * machine name that prefers the remote client's name.
 */
using System;
using System.IO;
using System.Reflection;

namespace Ixtera.GARVEREN.Infrastructure
{
  /// <summary>
  /// Small class for common environment settings
  /// </summary>
  public static class GARVERENEnvironment
  {
    /// <summary>
    /// Gets the unique application ID.
    /// </summary>
    /// <value>The application ID.</value>
    /// <remarks>Normally the same as the assembly name, but may be useful.</remarks>
    public static string ApplicationId
    {
      get
      {
        // GetEntryAssembly returns null when the process was started from unmanaged code; both
        // properties then fall back to the assembly holding this class, yielding its own name and
        // folder rather than the host's.
        var assembly = Assembly.GetEntryAssembly();
        if(assembly != null)
        {
          return assembly.GetName().Name;
        }

        return Assembly.GetExecutingAssembly().GetName().Name;
      }
    }

    /// <summary>
    /// Gets the executable path.
    /// </summary>
    /// <value>The executable path.</value>
    /// <remarks>The directory of the executable, e.g. c:\Program files (x86)\foo</remarks>
    public static string ExecutablePath
    {
      get
      {
        var assembly = Assembly.GetEntryAssembly();
        if(assembly != null)
        {
          return Path.GetDirectoryName(assembly.Location);
        }

        return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      }
    }

    /// <summary>
    /// Gets the name of the machine.
    /// </summary>
    /// <value>The name of the machine.</value>
    /// <remarks>Returns the citrix variable, or the usual machine name if the client name is not set.</remarks>
    public static string MachineName
    {
      get
      {
        // Remote desktop sessions set CLIENTNAME to the connecting computer; when it is unset or
        // blank, the local name is used.
        var machineName = Environment.GetEnvironmentVariable("CLIENTNAME");
        if(string.IsNullOrWhiteSpace(machineName))
        {
          machineName = Environment.MachineName;
        }

        return machineName;
      }
    }
  }
}

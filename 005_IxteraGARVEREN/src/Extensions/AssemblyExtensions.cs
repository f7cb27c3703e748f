/*
 * Returns a product version string for an assembly by trying three sources in order: the version
 * resource of its file on disk, then its informational version attribute, then the version in its
 * assembly name. A null assembly gives null.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Ixtera.GARVEREN.Extensions
{
    public static class AssemblyExtensions
    {
        public static string GetProductVersion(this Assembly assembly)
        {
            if (assembly == null)
            {
                return null;
            }

            // Dynamic assemblies and assemblies loaded without a file have no usable Location, so
            // the file version resource cannot be read for them.
            if (!assembly.IsDynamic &&
                !string.IsNullOrEmpty(assembly.Location))
            {
                return FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion;
            }

            // Only attributes declared on the assembly itself are read, and the first match is
            // used.
            var informationalVersionAttribute = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false).FirstOrDefault() as AssemblyInformationalVersionAttribute;
            if (informationalVersionAttribute != null)
            {
                return informationalVersionAttribute.InformationalVersion;
            }

            var assemblyNameVersion = assembly.GetName().Version.ToString();
            return assemblyNameVersion;
        }
    }
}

/*
 * Holds the native library file name used by every DllImport in Scal_cli.
 */
namespace DllWrapper
{
  static class DllName
  {
    public const string Name = @"srvind20.dll";
  }
}

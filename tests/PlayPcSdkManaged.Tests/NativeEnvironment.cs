using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Tests
{
   /// <summary>
   /// Sets the variables that the native stand-in reads with getenv: .NET's
   /// Environment.SetEnvironmentVariable does not reach the C environment on Linux.
   /// </summary>
   internal static class NativeEnvironment
   {
      [DllImport("libc")]
      private static extern int setenv(string name, string value, int overwrite);

      [DllImport("libc")]
      private static extern int unsetenv(string name);

      internal static void Set(string name, string value)
      {
         if (value == null)
         {
            unsetenv(name);
         }
         else
         {
            setenv(name, value, 1);
         }
      }
   }
}

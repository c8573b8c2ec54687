/*
 * Native library name that every DllImport uses; the runtime adds the platform's file extension.
 */
namespace PlayPcSdkManaged.Core
{
    internal static class Constants
    {
        public const string PLAY_PC_SDK_DLL = "play_pc_sdk";
    }
}

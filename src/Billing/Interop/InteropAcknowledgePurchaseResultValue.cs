using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    /// <summary>
    /// The value struct carries no data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropAcknowledgePurchaseResultValue
    {
    }
}

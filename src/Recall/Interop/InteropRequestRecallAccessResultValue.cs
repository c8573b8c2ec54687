/*
 * Native layout of the recall-access result: one marshalled session id string.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Recall.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropRequestRecallAccessResultValue
    {
        public string RecallSessionId;
    }
}

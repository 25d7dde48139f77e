// Stands in for the installed ActSupportMsg64 COM server and its activation, which Linux lacks.
using System.Runtime.InteropServices;

namespace ActSupportMsg64Lib
{
    public class ActSupportMsg64Server : IActSupportMsg64
    {
        public int GetErrorMessage(int lErrorCode, out string lpszErrorMessage)
        {
            lpszErrorMessage = string.Format("Error 0x{0:X8}", lErrorCode);
            return 0;
        }

        /// <summary>
        /// Does activation's part: wraps a new server in the interop class, whose calls go through the COM vtable.
        /// </summary>
        public static ActSupportMsg64 Activate()
        {
            ActSupportMsg64Server server = new ActSupportMsg64Server();
            return (ActSupportMsg64)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(server), typeof(ActSupportMsg64Class));
        }
    }
}

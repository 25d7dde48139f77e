/*
 * Prints, for each hexadecimal argument, the message and return value that GetErrorMessage gives
 * through the activated control.
 */
using System;
using ActSupportMsg64Lib;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ActSupportMsg64 control = ActSupportMsg64Server.Activate();
            foreach (string arg in args)
            {
                // Base 16 accepts an optional 0x prefix, and values with the top bit set, such as
                // 80004005, become negative ints.
                int errorCode = Convert.ToInt32(arg, 16);
                string message;
                int result = control.GetErrorMessage(errorCode, out message);
                Console.WriteLine("0x{0:X8}: {1} (returned {2})", errorCode, message, result);
            }
        }
    }
}

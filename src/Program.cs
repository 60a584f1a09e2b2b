/*
 * Registers a managed callback with the native InitSDK function, then divides an integer by zero.
 * Any file name the native side passes back is shown in a message box and written to the console.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CrashSDKTestM
{
    class Program
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate bool DumpCallback(
            [MarshalAs(UnmanagedType.LPWStr)]string filename);

        [DllImport("CrashSDK.dll")]
        static extern bool InitSDK(DumpCallback callback);

        /// <summary>
        /// Keeping the delegate in a static field stops the garbage collector from freeing it while
        /// native code still holds the function pointer.
        /// </summary>
        static DumpCallback callback = OnDump;
        
        static void Main(string[] args)
        {
            InitSDK(callback);

            int a = 0;
            // Integer division by zero throws DivideByZeroException, and nothing in Main catches
            // it.
            var b = 3 / a;
            Console.Read();
        }

        static bool OnDump([MarshalAs(UnmanagedType.LPWStr)]string filename)
        {
            MessageBox.Show("OnDump: " + filename);
            Console.WriteLine("OnDump: " + filename);

            return true;
        }
    }
}

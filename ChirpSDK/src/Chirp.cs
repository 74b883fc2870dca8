/*
 * Wraps a native Chirp library through P/Invoke: Start registers a window handle as listener, and
 * results return as window messages numbered here. Helpers turn a message's WParam into a text id
 * and copy native wave samples into a managed array.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ChirpSDK
{
    public static class Chirp
    {
        //==================================================
        // Receive Message
        //==================================================
        public const int WM_CHIRP_SENDSUCCESS = 32768 + 1;
        /// <summary>
        /// Both numbers sit just above 32768, where the Windows WM_APP range for
        /// application-defined messages begins.
        /// </summary>
        public const int WM_CHIRP_RECVSUCCESS = 32768 + 2;

        /// <summary>
        /// Start SDK
        /// </summary>
        [DllImport("ChirpSDK.dll")]
        public static extern void Start(IntPtr listener);

        /// <summary>
        /// Stop SDK
        /// </summary>
        [DllImport("ChirpSDK.dll")]
        public static extern void Stop();

        /// <summary>
        /// Send Data
        /// </summary>
        [DllImport("ChirpSDK.dll")]
        public static extern void Send(string dataId);

        /// <summary>
        /// Get Wave Data
        /// </summary>
        [DllImport("ChirpSDK.dll")]
        public static extern IntPtr GetWaweData();

        //==================================================
        //
        // Functions for CS Sample
        //
        //==================================================
        public static string GetDataId(ref Message m)
        {
            // WParam is read as a pointer to a null-terminated ANSI string, which is copied into a
            // managed string.
            return Marshal.PtrToStringAnsi(m.WParam);
        }

        public static short[] GetWaweData_CS()
        {
            IntPtr ptr = GetWaweData();
            short[] samples = null;

            // A zero pointer leaves samples null, so callers must check for null.
            if (ptr != IntPtr.Zero)
            {
                unsafe
                {
                    short* p = (short*)GetWaweData();
                    // Exactly 256 16-bit samples are read from the native buffer.
                    samples = new short[256];
                    for (int i = 0; i < 256; ++i)
                    {
                        samples[i] = *(p + i);
                    }
                }
            }            

            return samples;
        }
    }
    
}

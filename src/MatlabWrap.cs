/*
 * Exposes functions of the native library matlabmatwrap.dll to managed code through stdcall
 * P/Invoke declarations, and pairs each one with a public static method that forwards its
 * arguments and returns the native result unchanged. No state is kept on the managed side, so the
 * wrappers add no checks on call order, indexes or buffer sizes.
 */
using System;
using System.Runtime.InteropServices;


namespace Agilent.N67xx.MatlabWrap
{
    public class MatlabWrap
    {
        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern int set_file (byte[] name);

        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern int cleanup ();

        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern Double get_sample_rate ();

        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern int get_waveform_count ();

        /// <summary>
        /// [In, Out] makes the marshaller copy the array back after the call, so values the native
        /// code writes into buffer reach the caller; the caller must allocate buffer beforehand,
        /// since its length is not passed.
        /// </summary>
        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern int get_waveform_n (int waveform, [In, Out]double[] buffer);

        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern int get_waveform_n_chunk (int waveform, [In, Out]double[] buffer);

        [ DllImport ("matlabmatwrap.dll", CallingConvention=CallingConvention.StdCall) ]
        public static extern int chunk_size ();


        /// <summary>
        /// The name is passed as raw bytes, so the caller chooses its encoding and any terminator.
        /// </summary>
        public static int set_file_wrap (byte[] name)
        {
            return set_file (name);
        }

        public static int cleanup_wrap()
        {
            return cleanup();
        }

        public static Double get_sample_rate_wrap()
        {
            return get_sample_rate();
        }

        public static int get_waveform_count_wrap()
        {
            return get_waveform_count();
        }

        public static int get_waveform_n_wrap(int waveform, double[] buffer)
        {
            return get_waveform_n(waveform, buffer);
        }

        public static int get_waveform_n_chunk_wrap(int waveform, double[] buffer)
        {
            return get_waveform_n_chunk(waveform, buffer);
        }

        public static int chunk_size_wrap()
        {
            return chunk_size();
        }

    }
}

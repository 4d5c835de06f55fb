/*
 * Opens the file named by the first argument, prints its sample rate, then reads each waveform
 * whole and in chunks before calling cleanup_wrap.
 */
#:project ../src/MatlabWrap.csproj
using System.Text;
using static Agilent.N67xx.MatlabWrap.MatlabWrap;

if (set_file_wrap(Encoding.UTF8.GetBytes(args[0] + "\0")) != 0)
{
    Console.WriteLine($"cannot read {args[0]}");
    return 1;
}
Console.WriteLine($"sample rate {get_sample_rate_wrap()}");
var chunk = new double[chunk_size_wrap()];
for (int n = 0; n < get_waveform_count_wrap(); n++)
{
    // Called with a null buffer, this returns the sample count, which sizes the array for the
    // second call.
    var wave = new double[get_waveform_n_wrap(n, null)];
    get_waveform_n_wrap(n, wave);
    int chunks = 0;
    while (get_waveform_n_chunk_wrap(n, chunk) > 0)
        chunks++;
    Console.WriteLine($"{n}: {wave.Length} samples, {wave[0]} .. {wave[^1]}, {chunks} chunks");
}
cleanup_wrap();
return 0;

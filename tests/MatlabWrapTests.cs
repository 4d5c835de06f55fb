/*
 * Writes a small temporary data file, opens it through the wrapper and checks counts, whole and
 * chunked reads, and release after cleanup or a failed open.
 */
using System.IO;
using System.Text;
using static Agilent.N67xx.MatlabWrap.MatlabWrap;
using Xunit;

public class MatlabWrapTests
{
    static byte[] Mat()
    {
        var path = Path.GetTempFileName();
        using (var w = new BinaryWriter(File.Create(path)))
            foreach (var (name, rows, columns) in new[] { ("sample_rate", 1, 1), ("waveforms", 1500, 2) })
            {
                // Header: zero, rows, columns, zero and the name length counting its terminator.
                foreach (var x in new[] { 0, rows, columns, 0, name.Length + 1 })
                    w.Write(x);
                w.Write((name + "\0").ToCharArray());
                for (int i = 0; i < rows * columns; i++)
                    w.Write(rows > 1 ? i : 2500.0);
            }
        return Encoding.UTF8.GetBytes(path + "\0");
    }

    [Fact]
    public void OpensAndReleasesFile()
    {
        Assert.Equal(0, set_file_wrap(Mat()));
        Assert.Equal(2500, get_sample_rate_wrap());
        Assert.Equal(2, get_waveform_count_wrap());
        Assert.Equal(0, cleanup_wrap());
        Assert.Equal(0, get_waveform_count_wrap());
        set_file_wrap(Mat());
        // A failed open leaves no file loaded, even though one was open just before.
        Assert.NotEqual(0, set_file_wrap("missing.mat\0"u8.ToArray()));
        Assert.Equal(0, get_waveform_count_wrap());
    }

    [Fact]
    public void ReadsWaveformWhole()
    {
        set_file_wrap(Mat());
        var buffer = new double[get_waveform_n_wrap(1, null)];
        Assert.Equal(1500, get_waveform_n_wrap(1, buffer));
        // Columns are stored one after another, so waveform 1 holds 1500 through 2999.
        Assert.Equal(2999, buffer[^1]);
        Assert.Equal(-1, get_waveform_n_wrap(2, buffer));
    }

    [Fact]
    public void ReadsWaveformInChunks()
    {
        set_file_wrap(Mat());
        var buffer = new double[chunk_size_wrap()];
        Assert.Equal(1024, get_waveform_n_chunk_wrap(1, buffer));
        Assert.Equal(476, get_waveform_n_chunk_wrap(1, buffer));
        Assert.Equal(2999, buffer[475]);
        Assert.Equal(0, get_waveform_n_chunk_wrap(1, buffer));
        // After the 0 that ends a waveform, reading restarts from its start.
        Assert.Equal(1024, get_waveform_n_chunk_wrap(1, buffer));
    }
}

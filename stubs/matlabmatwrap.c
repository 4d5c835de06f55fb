/* Stand-in for the native helper matlabmatwrap.dll, reading with libmatio. */
#include <matio.h>
#include <string.h>

static matvar_t *rate, *waves;
static int last = -1, pos;

int cleanup(void)
{
    Mat_VarFree(rate);
    Mat_VarFree(waves);
    rate = waves = NULL;
    last = -1;
    return 0;
}

int set_file(const char *name)
{
    mat_t *mat = Mat_Open(name, MAT_ACC_RDONLY);
    cleanup();
    if (mat) {
        rate = Mat_VarRead(mat, "sample_rate");
        waves = Mat_VarRead(mat, "waveforms");
        Mat_Close(mat);
    }
    if (rate && waves)
        return 0;
    cleanup();
    return -1;
}

double get_sample_rate(void)
{
    return rate ? *(double *)rate->data : 0;
}

int get_waveform_count(void)
{
    return waves ? waves->dims[1] : 0;
}

int chunk_size(void)
{
    return 1024;
}

static double *wave(int n)
{
    return n < 0 || n >= get_waveform_count() ? NULL : (double *)waves->data + n * waves->dims[0];
}

int get_waveform_n(int n, double *buffer)
{
    if (!wave(n))
        return -1;
    if (buffer)
        memcpy(buffer, wave(n), waves->dims[0] * sizeof(double));
    return waves->dims[0];
}

int get_waveform_n_chunk(int n, double *buffer)
{
    int k = get_waveform_n(n, NULL);
    if (k < 0)
        return -1;
    if (n != last)
        last = n, pos = 0;
    k = k - pos < chunk_size() ? k - pos : chunk_size();
    if (!k)
        last = -1;
    memcpy(buffer, wave(n) + pos, k * sizeof(double));
    pos += k;
    return k;
}

/*
 * Stand-in for the time tagger's native driver: no device is here, so this small library plays
 * one. The device counts as connected when TIMETAG_PULSES names a readable pulse file: one pulse
 * a line, "input ticks volts", in time order. While tagging, each read returns one more pass over
 * the pulses that reach their input's threshold. Every command is echoed to stderr.
 */
#include <stdio.h>
#include <stdlib.h>

#define INPUTS 8
#define FPGA_VERSION 204
#define RESOLUTION 5e-12
#define NO_10MHZ 1
#define MAX_PULSES 4096

static int open_, use10mhz, running;
static double threshold[INPUTS + 1];
static int pulse_input[MAX_PULSES];
static long long pulse_ticks[MAX_PULSES];
static double pulse_volts[MAX_PULSES];
static int pulses;
static long long offset;
static const char *last_error = "";

static int fail(const char *message)
{
    last_error = message;
    return -1;
}

const char *tt_last_error(void) { return last_error; }

int tt_is_open(void) { return open_; }

int tt_open(int id)
{
    const char *name = getenv("TIMETAG_PULSES");
    FILE *file = name ? fopen(name, "r") : NULL;
    if (!file)
        return fail("no device connected");
    pulses = 0;
    while (pulses < MAX_PULSES && fscanf(file, "%d %lld %lf", &pulse_input[pulses],
                                         &pulse_ticks[pulses], &pulse_volts[pulses]) == 3)
        pulses++;
    fclose(file);
    open_ = 1;
    use10mhz = running = 0;
    offset = 0;
    fprintf(stderr, "timetag: open device %d\n", id);
    return 0;
}

#define NEED_OPEN if (!open_) return fail("device not open")

int tt_close(void)
{
    NEED_OPEN;
    open_ = 0;
    fprintf(stderr, "timetag: close\n");
    return 0;
}

int tt_inputs(void) { NEED_OPEN; return INPUTS; }

int tt_fpga_version(void) { NEED_OPEN; return FPGA_VERSION; }

int tt_resolution(double *seconds)
{
    NEED_OPEN;
    *seconds = RESOLUTION;
    return 0;
}

int tt_set_threshold(int input, double volts)
{
    NEED_OPEN;
    if (input < 1 || input > INPUTS)
        return fail("no such input");
    threshold[input] = volts;
    fprintf(stderr, "timetag: input %d threshold %g V\n", input, volts);
    return 0;
}

int tt_use_10mhz(int on)
{
    NEED_OPEN;
    use10mhz = on;
    fprintf(stderr, "timetag: reference %s\n", on ? "external 10 MHz" : "internal");
    return 0;
}

int tt_error_flags(void) { NEED_OPEN; return use10mhz ? NO_10MHZ : 0; }

const char *tt_error_text(int flags)
{
    return flags & NO_10MHZ ? "no 10 MHz reference" : "no errors";
}

int tt_calibrate(void)
{
    NEED_OPEN;
    fprintf(stderr, "timetag: calibrate\n");
    return 0;
}

int tt_start(void)
{
    NEED_OPEN;
    running = 1;
    fprintf(stderr, "timetag: start\n");
    return 0;
}

int tt_stop(void)
{
    NEED_OPEN;
    running = 0;
    fprintf(stderr, "timetag: stop\n");
    return 0;
}

int tt_read_tags(unsigned char *channels, long long *ticks, int max)
{
    int i, n = 0;
    NEED_OPEN;
    if (!running || pulses == 0)
        return 0;
    for (i = 0; i < pulses && n < max; i++) {
        int input = pulse_input[i];
        if (input >= 1 && input <= INPUTS && pulse_volts[i] >= threshold[input]) {
            channels[n] = (unsigned char)input;
            ticks[n++] = offset + pulse_ticks[i];
        }
    }
    offset += pulse_ticks[pulses - 1] + 1;
    return n;
}

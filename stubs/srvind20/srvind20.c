/*
 * Stand-in for srvind20.dll, the native driver of the LE-range serial scale (no scale or driver is
 * on these machines). It exports scale_open, scale_command and scale_close as 012 DllWrapper's
 * Scal_cli declares them (Ansi strings, default calling convention) and acts as the scale itself:
 * it answers the ';'-separated commands in the reply forms that Counting.Scale and MyScale.Scale
 * parse (the reply's first field echoes the command code; "ED" = the device can't do it now,
 * "EF" = command not understood).
 *
 * The load on the pan comes from outside, read again at every command:
 *   SRVIND20_WEIGHT  gross weight in unit 1 (default 0)
 *   SRVIND20_UNIT    unit 1 (default g), SRVIND20_UNIT2 unit 2 (default lb)
 *   SRVIND20_STABLE  1 = stable, 0 = moving (default 1)
 *   SRVIND20_PORT    the port the scale hangs on; opening any other port fails (default: any)
 *   SRVIND20_CAL_MS  how long a calibration runs (default 2000)
 *   SRVIND20_MODEL, SRVIND20_SERIAL, SRVIND20_FIRMWARE  what the scale reports as its model, serial
 *                    number and firmware (defaults LE4002, 0012345678, 00-30-01)
 *   SRVIND20_STATE   a file of key=value lines (weight, unit, unit2, stable, port, cal_ms, model, serial,
 *                    firmware) that
 *                    overrides the variables, so the load can be changed while a program runs.
 * Tare, the unit switch, the menu settings (working, saved and factory sets) and the intro text
 * live in the device's memory.
 *
 * Built by MSBuild (srvind20.targets): gcc -shared -fPIC -o libsrvind20.so srvind20.c
 * Under Mono, [DllImport("srvind20.dll")] loads libsrvind20.so.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_HANDLES 8
#define INTRO_MAX 18

/* One menu entry: option code, allowed values as a '0'/'1' mask (rightmost = value 1), factory value. */
typedef struct { const char *code; const char *mask; int factory; int work; int saved; } menu_t;

static menu_t menu[] = {
  { "X",  "11",         1 }, /* menu lock: 1 free, 2 locked */
  { "M",  "1111",       2 }, /* ambient */
  { "F",  "11",         1 }, /* readout */
  { "W",  "111111",     3 }, /* stability range */
  { "A",  "11",         1 }, /* auto-zero */
  { "C",  "1000000101", 1 }, /* calibration: 1 external, 3 external user, 10 locked */
  { "P",  "11",         1 }, /* toggle */
  { "U1", "11",         2 }, /* unit 1 */
  { "U2", "11",         1 }, /* unit 2 */
  { "N1", "11",         1 }, /* resolution 1 */
  { "N2", "11",         1 }, /* resolution 2 */
  { "B",  "11",         1 }, /* bargraph */
  { "Z",  "11",         1 }, /* bargraph zoom */
};
#define MENU_COUNT ((int)(sizeof(menu) / sizeof(menu[0])))

static int initialised;
static int handles[MAX_HANDLES];
static double tare;          /* in unit 1 */
static int unit_sel = 1;     /* US: 1 or 2 */
static char intro[INTRO_MAX + 1];
static double cal_end;       /* monotonic seconds; 0 = no calibration running */

typedef struct { double weight; char unit[16]; char unit2[16]; int stable; char port[64]; int cal_ms; char model[32]; char serial[32]; char firmware[32]; } load_t;

static void init_device(void)
{
  int i;
  if (initialised) return;
  for (i = 0; i < MENU_COUNT; i++) menu[i].work = menu[i].saved = menu[i].factory;
  initialised = 1;
}

static void set_key(load_t *l, const char *key, const char *val)
{
  if (!strcmp(key, "weight")) l->weight = atof(val);
  else if (!strcmp(key, "unit")) snprintf(l->unit, sizeof l->unit, "%s", val);
  else if (!strcmp(key, "unit2")) snprintf(l->unit2, sizeof l->unit2, "%s", val);
  else if (!strcmp(key, "stable")) l->stable = atoi(val);
  else if (!strcmp(key, "port")) snprintf(l->port, sizeof l->port, "%s", val);
  else if (!strcmp(key, "cal_ms")) l->cal_ms = atoi(val);
  else if (!strcmp(key, "model")) snprintf(l->model, sizeof l->model, "%s", val);
  else if (!strcmp(key, "serial")) snprintf(l->serial, sizeof l->serial, "%s", val);
  else if (!strcmp(key, "firmware")) snprintf(l->firmware, sizeof l->firmware, "%s", val);
}

/* Reads the load: defaults, then the environment, then the state file. */
static load_t read_load(void)
{
  static const char *keys[] = { "weight", "unit", "unit2", "stable", "port", "cal_ms", "model", "serial", "firmware" };
  static const char *envs[] = { "SRVIND20_WEIGHT", "SRVIND20_UNIT", "SRVIND20_UNIT2", "SRVIND20_STABLE", "SRVIND20_PORT", "SRVIND20_CAL_MS",
                                "SRVIND20_MODEL", "SRVIND20_SERIAL", "SRVIND20_FIRMWARE" };
  load_t l = { 0, "g", "lb", 1, "", 2000, "LE4002", "0012345678", "00-30-01" };
  const char *path = getenv("SRVIND20_STATE");
  int i;
  for (i = 0; i < 9; i++)
  {
    const char *v = getenv(envs[i]);
    if (v) set_key(&l, keys[i], v);
  }
  if (path && *path)
  {
    FILE *f = fopen(path, "r");
    char line[128];
    while (f && fgets(line, sizeof line, f))
    {
      char *eq = strchr(line, '=');
      if (!eq) continue;
      *eq = 0;
      line[strcspn(line, " \t")] = 0;
      eq[1 + strcspn(eq + 1, "\r\n")] = 0;
      set_key(&l, line, eq + 1);
    }
    if (f) fclose(f);
  }
  return l;
}

/* Grams per unit; an unknown unit counts as 1. */
static double unit_factor(const char *u)
{
  static const char *names[] = { "g", "kg", "mg", "ct", "lb", "oz" };
  static const double grams[] = { 1, 1000, 0.001, 0.2, 453.59237, 28.349523125 };
  int i;
  for (i = 0; i < 6; i++) if (!strcmp(u, names[i])) return grams[i];
  return 1;
}

static double now_s(void)
{
  struct timespec ts;
  clock_gettime(CLOCK_MONOTONIC, &ts);
  return ts.tv_sec + ts.tv_nsec / 1e9;
}

static menu_t *find_menu(const char *code)
{
  int i;
  for (i = 0; code && i < MENU_COUNT; i++) if (!strcmp(menu[i].code, code)) return &menu[i];
  return NULL;
}

static int allowed(const menu_t *m, int v)
{
  int n = (int)strlen(m->mask);
  return v >= 1 && v <= n && m->mask[n - v] == '1';
}

/* Builds the reply to one command into out. */
static void answer(const char *cmd, char *out, size_t size)
{
  char buf[128];
  char *f[6] = { 0 };
  int n = 0;
  char *p;
  load_t l = read_load();

  snprintf(buf, sizeof buf, "%s", cmd);
  buf[strcspn(buf, "\r\n")] = 0;
  for (p = buf; n < 6; n++)
  {
    f[n] = p;
    p = strchr(p, ';');
    if (!p) { n++; break; }
    *p++ = 0;
  }

  if (cal_end != 0 && now_s() >= cal_end) cal_end = 0;   /* calibration has run its time */

  if (!strcmp(f[0], "W") && n == 1)
  {
    const char *u = unit_sel == 1 ? l.unit : l.unit2;
    double net = (l.weight - tare) * unit_factor(l.unit) / unit_factor(u);
    snprintf(out, size, "W;%s;%c%9.3f;%s\r", l.stable ? "S" : "U", net < 0 ? '-' : '+', net < 0 ? -net : net, u);
  }
  else if (!strcmp(f[0], "T") && n == 2 && !strcmp(f[1], "S"))
  {
    if (!l.stable) { snprintf(out, size, "ED;T;1\r"); return; }   /* no tare while the load moves */
    tare = l.weight;
    snprintf(out, size, "T;T\r");
  }
  else if (!strcmp(f[0], "S") && n == 2 && !strcmp(f[1], "BC"))
  {
    snprintf(out, size, "S;BC;%d\r", cal_end != 0 ? 1 : 0);
  }
  else if ((!strcmp(f[0], "BC") && n == 1) || (!strcmp(f[0], "C") && n == 2 && !strcmp(f[1], "BC")))
  {
    if (f[0][0] == 'B')
    {
      if (find_menu("C")->work == 10) { snprintf(out, size, "ED;BC;1\r"); return; }   /* calibration locked */
      cal_end = now_s() + l.cal_ms / 1000.0;
    }
    else cal_end = 0;
    snprintf(out, size, "%s\r", cmd);
  }
  else if (!strcmp(f[0], "US") && n == 2 && !strcmp(f[1], "R"))
  {
    snprintf(out, size, "US;%d\r", unit_sel);
  }
  else if (!strcmp(f[0], "US") && n == 3 && !strcmp(f[1], "W"))
  {
    int v = atoi(f[2]);
    if (v != 1 && v != 2) { snprintf(out, size, "ED;US;2\r"); return; }
    unit_sel = v;
    snprintf(out, size, "%s\r", cmd);
  }
  else if (!strcmp(f[0], "SI") && n >= 2)
  {
    const char *v = !strcmp(f[1], "M") && n == 2 ? l.model
                  : !strcmp(f[1], "N") && n == 2 ? l.serial
                  : !strcmp(f[1], "V") && n == 3 && !strcmp(f[2], "E") ? l.firmware
                  : !strcmp(f[1], "D") && n == 2 ? "srvind20 stand-in 1.0" : NULL;
    if (!v) { snprintf(out, size, "EF;SI;1\r"); return; }
    snprintf(out, size, "SI;%s\r", v);
  }
  else if (!strcmp(f[0], "SS") && n == 3 && !strcmp(f[1], "R") && !strcmp(f[2], "I"))
  {
    snprintf(out, size, "SS;%s\r", intro);
  }
  else if (!strcmp(f[0], "SS") && n == 4 && !strcmp(f[1], "W") && !strcmp(f[2], "I"))
  {
    if (strlen(f[3]) > INTRO_MAX) { snprintf(out, size, "ED;SS;2\r"); return; }
    snprintf(intro, sizeof intro, "%s", f[3]);
    snprintf(out, size, "%s\r", cmd);
  }
  else if (!strcmp(f[0], "BS") && n >= 3 && (!strcmp(f[1], "O") || !strcmp(f[1], "R") || !strcmp(f[1], "W")))
  {
    menu_t *m = find_menu(f[2]);
    if (!m || (f[1][0] == 'W') != (n == 4) || (f[1][0] != 'W' && n != 3)) { snprintf(out, size, "EF;BS;1\r"); return; }
    if (f[1][0] == 'O') snprintf(out, size, "BS;%s\r", m->mask);
    else if (f[1][0] == 'R') snprintf(out, size, "BS;%d\r", m->work);
    else
    {
      int v = atoi(f[3]);
      if (m != find_menu("X") && find_menu("X")->work == 2) { snprintf(out, size, "ED;BS;1\r"); return; }   /* menu locked */
      if (!allowed(m, v)) { snprintf(out, size, "ED;BS;2\r"); return; }
      m->work = v;
      snprintf(out, size, "%s\r", cmd);
    }
  }
  else if (!strcmp(f[0], "SC") && n == 2 && (!strcmp(f[1], "S") || !strcmp(f[1], "R")))
  {
    int i;
    for (i = 0; i < MENU_COUNT; i++)
    {
      if (f[1][0] == 'S') menu[i].saved = menu[i].work;
      else menu[i].saved = menu[i].work = menu[i].factory;
    }
    snprintf(out, size, "%s\r", cmd);
  }
  else if (!strcmp(f[0], "SD") && n == 2 && !strcmp(f[1], "R"))
  {
    int i;
    for (i = 0; i < MENU_COUNT; i++) menu[i].work = menu[i].saved;   /* restart: unsaved changes are lost */
    cal_end = 0;
    snprintf(out, size, "%s\r", cmd);
  }
  else
  {
    snprintf(out, size, "EF;%s;1\r", f[0]);
  }
}

/* Opens the scale on a port; the leading "COMn" of a caption such as "COM3 - USB Serial Port" names it. */
int scale_open(const char *comport, const char *modus)
{
  load_t l;
  size_t len;
  int i;
  (void)modus;
  init_device();
  if (!comport || !*comport) return -3;
  l = read_load();
  len = strcspn(comport, " ");
  if (*l.port && (strlen(l.port) != len || strncmp(l.port, comport, len) != 0)) return -4;
  for (i = 0; i < MAX_HANDLES; i++)
  {
    if (!handles[i]) { handles[i] = 1; return i + 1; }
  }
  return -4;
}

/* Sends one command; returns the reply length (> 0) or -1 for a handle that is not open. */
int scale_command(int handle, const char *outdata, unsigned int outcount, char *indata, unsigned int maxdata, unsigned int *incount)
{
  char cmd[128];
  char reply[128];
  size_t n;
  *incount = 0;
  if (handle < 1 || handle > MAX_HANDLES || !handles[handle - 1]) return -1;
  n = outcount < sizeof cmd - 1 ? outcount : sizeof cmd - 1;
  memcpy(cmd, outdata, n);
  cmd[n] = 0;
  answer(cmd, reply, sizeof reply);
  n = strlen(reply);
  if (n > maxdata) n = maxdata;
  memcpy(indata, reply, n);
  indata[n] = 0;   /* the marshaller's buffer holds maxdata + 1 */
  *incount = (unsigned int)n;
  return (int)n;
}

int scale_close(int handle)
{
  if (handle < 1 || handle > MAX_HANDLES || !handles[handle - 1]) return -1;
  handles[handle - 1] = 0;
  return 0;
}

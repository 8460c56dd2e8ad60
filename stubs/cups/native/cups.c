/*
 * Stand-in for the CUPS client library (libcups.so.2), through which Mono's System.Drawing prints:
 * a printer is a device and no print server runs here. The printers are the subfolders of the
 * folder named by STANDIN_PRINTER (the first by name is the default one), each a label printer of
 * 600 dpi with one paper size; a print job, the PostScript file that Mono renders, is copied into
 * the printer's folder. Only the functions that Mono calls are here.
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { char *name; char *value; } cups_option_t;
typedef struct { char *name; char *instance; int is_default; int num_options; cups_option_t *options; } cups_dest_t;
typedef struct { int marked; char name[42]; float width, length, left, bottom, right, top; } ppd_size_t;
typedef struct ppd_option_s ppd_option_t;
typedef struct { char marked; char choice[41]; char text[81]; char *code; ppd_option_t *option; } ppd_choice_t;
struct ppd_option_s { char conflicted; char keyword[41]; char defchoice[41]; char text[81]; int ui; int section; float order; int num_choices; ppd_choice_t *choices; };
typedef struct {
    int language_level, color_device, variable_sizes, accurate_screens, contone_only, landscape, model_number, manual_copies, throughput, colorspace;
    char *patches;
    int num_emulations;
    void *emulations;
    char *jcl_begin, *jcl_ps, *jcl_end, *lang_encoding, *lang_version, *modelname, *ttrasterizer, *manufacturer, *product, *nickname, *shortnickname;
    int num_groups;
    void *groups;
    int num_sizes;
    ppd_size_t *sizes;
} ppd_file_t;

/* A4 in points, the one paper size of a stand-in printer. */
static ppd_size_t sizes[] = { { 1, "A4", 595, 842, 0, 0, 595, 842 } };
static ppd_choice_t page_sizes[] = { { 1, "A4", "A4", NULL, NULL } };
static ppd_choice_t resolutions[] = { { 1, "600dpi", "600 dpi", NULL, NULL } };
static ppd_choice_t input_slots[] = { { 1, "Auto", "Automatic", NULL, NULL } };
static ppd_option_t options[] = {
    { 0, "PageSize", "A4", "Page Size", 0, 0, 10, 1, page_sizes },
    { 0, "Resolution", "600dpi", "Resolution", 0, 0, 20, 1, resolutions },
    { 0, "InputSlot", "Auto", "Input Slot", 0, 0, 30, 1, input_slots },
};
static ppd_file_t ppd = { 3, 0, 0, 0, 0, 90, 0, 0, 1, 0, NULL, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, NULL, 1, sizes };
static char default_printer[256];
static char ppd_name[512];

static int by_name(const void *a, const void *b)
{
    return strcmp(((const cups_dest_t *)a)->name, ((const cups_dest_t *)b)->name);
}

int cupsGetDests(cups_dest_t **dests)
{
    const char *folder = getenv("STANDIN_PRINTER");
    DIR *dir = folder ? opendir(folder) : NULL;
    int count = 0;
    struct dirent *entry;
    *dests = NULL;
    if (dir == NULL)
        return 0;
    while ((entry = readdir(dir)) != NULL) {
        char path[4096];
        DIR *sub;
        if (entry->d_name[0] == '.')
            continue;
        snprintf(path, sizeof path, "%s/%s", folder, entry->d_name);
        if ((sub = opendir(path)) == NULL)
            continue;
        closedir(sub);
        *dests = realloc(*dests, (count + 1) * sizeof(cups_dest_t));
        memset(&(*dests)[count], 0, sizeof(cups_dest_t));
        (*dests)[count++].name = strdup(entry->d_name);
    }
    closedir(dir);
    if (count > 0) {
        qsort(*dests, count, sizeof(cups_dest_t), by_name);
        (*dests)[0].is_default = 1;
    }
    return count;
}

void cupsFreeDests(int num_dests, cups_dest_t *dests)
{
    for (int i = 0; i < num_dests; i++)
        free(dests[i].name);
    free(dests);
}

const char *cupsGetDefault(void)
{
    cups_dest_t *dests;
    int count = cupsGetDests(&dests);
    if (count == 0)
        return NULL;
    snprintf(default_printer, sizeof default_printer, "%s", dests[0].name);
    cupsFreeDests(count, dests);
    return default_printer;
}

int cupsTempFd(char *filename, int len)
{
    char name[] = "/tmp/standin-printjob-XXXXXX";
    int fd = mkstemp(name);
    snprintf(filename, len, "%s", name);
    return fd;
}

/* Copies the job into the printer's folder; 0 (no job) for a printer that is not there. */
int cupsPrintFile(const char *printer, const char *filename, const char *title, int num_options, cups_option_t *opts)
{
    static int job;
    const char *folder = getenv("STANDIN_PRINTER");
    char target[4096];
    char buffer[8192];
    size_t n;
    FILE *in, *out;
    (void)title; (void)num_options; (void)opts;
    if (folder == NULL || printer == NULL)
        return 0;
    snprintf(target, sizeof target, "%s/%s/job-%d-%d.ps", folder, printer, (int)getpid(), ++job);
    if ((in = fopen(filename, "rb")) == NULL)
        return 0;
    if ((out = fopen(target, "wb")) == NULL) {
        fclose(in);
        return 0;
    }
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
        fwrite(buffer, 1, n, out);
    fclose(in);
    fclose(out);
    return job;
}

/* The printer's description: every stand-in printer has the same one. */
const char *cupsGetPPD(const char *printer)
{
    snprintf(ppd_name, sizeof ppd_name, "%s.ppd", printer);
    return ppd_name;
}

ppd_file_t *ppdOpenFile(const char *filename)
{
    (void)filename;
    return &ppd;
}

ppd_option_t *ppdFindOption(ppd_file_t *file, const char *keyword)
{
    (void)file;
    for (size_t i = 0; i < sizeof options / sizeof options[0]; i++)
        if (strcmp(options[i].keyword, keyword) == 0)
            return &options[i];
    return NULL;
}

void ppdClose(ppd_file_t *file)
{
    (void)file;
}

int cupsParseOptions(const char *arg, int num_options, cups_option_t **opts)
{
    (void)arg; (void)opts;
    return num_options;
}

void cupsFreeOptions(int num_options, cups_option_t *opts)
{
    (void)num_options; (void)opts;
}

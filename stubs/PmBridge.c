/* Stand-in for PmBridge.dll, the imaging host's bridge library, which can't be had here; not a
 * rebuild of it: patients and images live in memory and exports are blank grey PGM files. */
#include <stdio.h>
#include <string.h>

enum { DONE, LINK_CLOSED, UNKNOWN_ID, ID_IN_USE, EMPTY_ID, NO_SELECTION, NO_STUDY, FILE_FAILED };
#define TEXT_SIZE 256 /* as src/Program.cs allocates */
#define REQUIRE_LINK if (!link_open) return LINK_CLOSED

typedef struct { char id[64], fields[TEXT_SIZE]; } Patient;
typedef struct { int id, patient; char diagnose[TEXT_SIZE]; } Image;

static Patient patients[100];
static Image images[1000];
static int link_open, module, patient_count, image_count, selected = -1;

static int find_patient(const char *id)
{
    for (int i = 0; i < patient_count; i++)
        if (!strcmp(patients[i].id, id)) return i;
    return -1;
}

static Image *image_by_id(int id)
{
    for (int i = 0; i < image_count; i++)
        if (images[i].id == id) return &images[i];
    return NULL;
}

static Image *image_by_index(int index) /* in the selection */
{
    for (int i = 0; i < image_count; i++)
        if (images[i].patient == selected && index-- == 0) return &images[i];
    return NULL;
}

unsigned long long DxStart(void) { link_open = 1; return DONE; }
short DxStart2(void) { return DxStart(); }
short DxExit(void) { REQUIRE_LINK; link_open = 0; return DONE; }
short DxGetDBStatus(void) { REQUIRE_LINK; return DONE; }
short DxSelectRmxModule(int nModule) { REQUIRE_LINK; module = nModule; return DONE; }
short DxSetWindowPlacement(unsigned int id) { REQUIRE_LINK; return image_by_id(id) ? DONE : UNKNOWN_ID; }

short DxUpdatePatientW_Ex(const char *id, const char *family, const char *first, const char *birth, const char *doctor, const char *gender)
{
    REQUIRE_LINK;
    int p = find_patient(id);
    if (p < 0) return UNKNOWN_ID;
    snprintf(patients[p].fields, TEXT_SIZE, "%s;%s;%s;%s;%s", family, first, birth, doctor, gender);
    return DONE;
}

short DxInsertPatientW_Ex(const char *id, const char *family, const char *first, const char *birth, const char *doctor, const char *gender)
{
    REQUIRE_LINK;
    if (!*id) return EMPTY_ID;
    if (find_patient(id) >= 0) return ID_IN_USE;
    snprintf(patients[patient_count++].id, sizeof patients[0].id, "%s", id);
    return DxUpdatePatientW_Ex(id, family, first, birth, doctor, gender);
}

short DxSelectPatient(const char *id, short *count)
{
    REQUIRE_LINK;
    int p = find_patient(id);
    if (p < 0) return UNKNOWN_ID;
    selected = p;
    *count = 0;
    for (int i = 0; i < image_count; i++) *count += images[i].patient == p;
    return DONE;
}

short DxSelectPatient_Ext(const char *id, short *count) { return DxSelectPatient(id, count); }
short DxDeselectPatient(void) { REQUIRE_LINK; selected = -1; return DONE; }

short DxCaptureImage(unsigned int id)
{
    REQUIRE_LINK;
    if (selected < 0) return NO_SELECTION;
    if (image_by_id(id)) return ID_IN_USE;
    images[image_count++] = (Image){ id, selected, "" };
    return DONE;
}

static short capture_next(short use_study, short allow_without_study)
{
    REQUIRE_LINK;
    if (use_study && !allow_without_study) return NO_STUDY;
    int id = 1;
    for (int i = 0; i < image_count; i++)
        if (images[i].id >= id) id = images[i].id + 1;
    return DxCaptureImage(id);
}

short DxCaptureImageIntra(short use, short allow) { return capture_next(use, allow); }
short DxCaptureImageProScan(short use, short allow) { return capture_next(use, allow); }
short DxCaptureImageTWAIN(short use, short allow) { return capture_next(use, allow); }

short DxInquireImage(short index, int *lParams, short *toothMask)
{
    REQUIRE_LINK;
    Image *im = image_by_index(index);
    if (!im) return UNKNOWN_ID;
    *lParams = im->id;
    *toothMask = 0;
    return DONE;
}

short DxOpenImage(short index, int id)
{
    REQUIRE_LINK;
    return (id ? image_by_id(id) : image_by_index(index)) ? DONE : UNKNOWN_ID;
}

short DxSetImageDiagnose(int id, const char *text)
{
    REQUIRE_LINK;
    Image *im = image_by_id(id);
    if (!im) return UNKNOWN_ID;
    snprintf(im->diagnose, TEXT_SIZE, "%s", text);
    return DONE;
}

short DxGetImageDiagnose(int id, char *buffer)
{
    REQUIRE_LINK;
    Image *im = image_by_id(id);
    if (!im) return UNKNOWN_ID;
    strcpy(buffer, im->diagnose);
    return DONE;
}

short DxGetClinicStatusString(char *buffer)
{
    REQUIRE_LINK;
    sprintf(buffer, "%d patients, %d images", patient_count, image_count);
    return DONE;
}

static short write_pgm(Image *im, const char *file, int side)
{
    REQUIRE_LINK;
    if (!im) return UNKNOWN_ID;
    FILE *f = fopen(file, "wb");
    if (!f) return FILE_FAILED;
    fprintf(f, "P5\n%d %d\n255\n", side, side);
    for (int i = 0; i < side * side; i++) fputc(128, f);
    fclose(f);
    return DONE;
}

short DxGetImage(short index, short to8bit, short enhance, short format, const char *file) { return write_pgm(image_by_index(index), file, 256); }
short DxGetImageByID(int id, short to8bit, short enhance, short format, const char *file) { return write_pgm(image_by_id(id), file, 256); }
short DxGetOverviewImage(short index, short format, const char *file) { return write_pgm(image_by_index(index), file, 64); }
short DxGetOverviewImageByID(int id, short format, const char *file) { return write_pgm(image_by_id(id), file, 64); }

/*
 * Stand-in for the camera device's driver, CameraAPI.DLL. There is no camera here: it keeps the state
 * that the library sets, answers from small tables of the resolutions and properties it offers, hands
 * zero-filled frames of the selected size to the registered callbacks, and writes each picture as one
 * text line saying what it received. Results are CameraAPIResult codes.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum
{
    Success = 0,
    ErrNotConnected = 1,
    ErrParameter = 3,
    ErrUnsupported = 4,
    ErrLoadEXMFile = 5,
    ErrProfile = 6
};

enum { ModeAuto = 0x0001, ModeManual = 0x0002 };

typedef void (*FrameCallback)(void *data, int64_t len, int height, int width, int stride);

static const struct { int width, height; } resolutions[] =
{
    { 640, 480 },
    { 1280, 960 },
    { 1600, 1200 },
    { 320, 240 }
};
#define RESOLUTION_COUNT ((int)(sizeof resolutions / sizeof resolutions[0]))

static struct
{
    int id, min, max, step, def, caps;
    int value, mode;
} properties[] =
{
    { 0,  0,    255,  1,   128,  ModeAuto | ModeManual },  /* Brightness */
    { 1,  0,    255,  1,   128,  ModeAuto | ModeManual },  /* Contrast */
    { 3,  0,    255,  1,   128,  ModeAuto | ModeManual },  /* Saturation */
    { 4,  0,    7,    1,   3,    ModeManual },             /* Sharpness */
    { 5,  100,  300,  10,  220,  ModeManual },             /* Gamma */
    { 6,  0,    1,    1,   1,    ModeManual },             /* ColorEnable */
    { 7,  2800, 6500, 100, 5000, ModeAuto | ModeManual },  /* WhiteBalance */
    { 12, 100,  400,  10,  100,  ModeManual },             /* Zoom */
    { 15, 0,    3,    1,   1,    ModeManual },             /* FocusMode */
    { 16, 0,    1,    1,   0,    ModeAuto | ModeManual },  /* Illumination */
    { 59, 1,    16,   1,   1,    ModeManual },             /* FocusStep */
    { 60, 0,    1023, 1,   1023, ModeManual },             /* FocusMax */
    { 61, 0,    1023, 1,   0,    ModeManual },             /* FocusMin */
    { 62, 0,    1023, 1,   512,  ModeManual },             /* FocusFixed */
};
#define PROPERTY_COUNT ((int)(sizeof properties / sizeof properties[0]))

static const int64_t cameraId = 4021109876LL;

static int connected;
static int resolution;
static FrameCallback previewCallback;
static FrameCallback stillImageCallback;
static void *eventsWindow;

static void deliverFrame(FrameCallback callback)
{
    int width = resolutions[resolution].width;
    int height = resolutions[resolution].height;
    int stride = width * 2;
    void *frame;

    if (callback == NULL)
        return;
    frame = calloc((size_t)stride * height, 1);
    callback(frame, (int64_t)stride * height, height, width, stride);
    free(frame);
}

/* Sets *index to the property with the id; answers why not where it can't be had. */
static int findProperty(int id, int *index)
{
    if (!connected)
        return ErrNotConnected;
    for (*index = 0; *index < PROPERTY_COUNT; (*index)++)
        if (properties[*index].id == id)
            return Success;
    return ErrUnsupported;
}

int camInit(void *hWnd, const char *iniFile, const char *profile)
{
    char line[256], section[256];
    int found = 0, i;
    FILE *f = fopen(iniFile, "r");

    (void)hWnd;
    if (f == NULL)
        return ErrLoadEXMFile;
    snprintf(section, sizeof section, "[%s]", profile);
    while (!found && fgets(line, sizeof line, f) != NULL)
    {
        line[strcspn(line, "\r\n")] = '\0';
        found = strcmp(line, section) == 0;
    }
    fclose(f);
    if (!found)
        return ErrProfile;

    connected = 1;
    resolution = 0;
    for (i = 0; i < PROPERTY_COUNT; i++)
    {
        properties[i].value = properties[i].def;
        properties[i].mode = ModeAuto;
    }
    return Success;
}

int camShutDown(void)
{
    if (!connected)
        return ErrNotConnected;
    connected = 0;
    return Success;
}

int camStartPreview(void)
{
    if (!connected)
        return ErrNotConnected;
    deliverFrame(previewCallback);
    return Success;
}

int camStopPreview(void)
{
    return connected ? Success : ErrNotConnected;
}

int camGetCameraID(int64_t *pCameraID)
{
    if (!connected)
        return ErrNotConnected;
    *pCameraID = cameraId;
    return Success;
}

/* Writes the picture as one text line: the quality, the selected size and what follows them. */
static int snap(const char *filename, int jpgQuality, const char *more)
{
    FILE *f;

    if (!connected)
        return ErrNotConnected;
    f = fopen(filename, "w");
    if (f == NULL)
        return ErrParameter;
    fprintf(f, "quality=%d size=%dx%d%s\n", jpgQuality,
        resolutions[resolution].width, resolutions[resolution].height, more);
    fclose(f);
    deliverFrame(stillImageCallback);
    return Success;
}

int camSnapPicture(const char *filename, int jpgQuality)
{
    return snap(filename, jpgQuality, "");
}

int camSnapPictureWithText(const char *filename, int jpgQuality, const char *caption, int length,
    int location, int color, void *font)
{
    char text[1024];
    (void)font;
    snprintf(text, sizeof text, " caption=%s length=%d location=%d color=%08x",
        caption, length, location, (unsigned)color);
    return snap(filename, jpgQuality, text);
}

int camGetPropertyRange(int prop, int *pMin, int *pMax, int *pStep, int *pDefault, int *pCapsFlags)
{
    int i, result = findProperty(prop, &i);
    if (result == Success)
    {
        *pMin = properties[i].min;
        *pMax = properties[i].max;
        *pStep = properties[i].step;
        *pDefault = properties[i].def;
        *pCapsFlags = properties[i].caps;
    }
    return result;
}

int camGetProperty(int prop, int *pValue, int *pFlags)
{
    int i, result = findProperty(prop, &i);
    if (result == Success)
    {
        *pValue = properties[i].value;
        *pFlags = properties[i].mode;
    }
    return result;
}

int camSetProperty(int prop, int value, int flags)
{
    int i, result = findProperty(prop, &i);
    if (result != Success)
        return result;
    if (value < properties[i].min || value > properties[i].max)
        return ErrParameter;
    properties[i].value = value;
    properties[i].mode = flags;
    return Success;
}

int camGetResolutionCount(int64_t *pCount)
{
    if (!connected)
        return ErrNotConnected;
    *pCount = RESOLUTION_COUNT;
    return Success;
}

int camGetResolutionDimensions(int *height, int *width, int resolutionIndex)
{
    if (!connected)
        return ErrNotConnected;
    if (resolutionIndex < 0 || resolutionIndex >= RESOLUTION_COUNT)
        return ErrParameter;
    *height = resolutions[resolutionIndex].height;
    *width = resolutions[resolutionIndex].width;
    return Success;
}

int camSetResolution(uint32_t resolutionIndex)
{
    if (!connected)
        return ErrNotConnected;
    if (resolutionIndex >= RESOLUTION_COUNT)
        return ErrParameter;
    resolution = (int)resolutionIndex;
    return Success;
}

int camRegisterPreviewCallback(FrameCallback callback)
{
    previewCallback = callback;
    return Success;
}

int camRegisterStillImageCallback(FrameCallback callback)
{
    stillImageCallback = callback;
    return Success;
}

void camSetEventsWindow(void *hWnd)
{
    eventsWindow = hWnd;
}

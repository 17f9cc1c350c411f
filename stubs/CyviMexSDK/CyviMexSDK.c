/*
 * Stand-in for the native CyviMexSDK camera library, which no registry serves (it drives real GigE
 * cameras). It exports every function that jaldalia's CyviMexSDKPINVOKE declares and keeps just
 * enough state for the wrapper's calls to mean something: two simulated cameras on loopback
 * addresses (nothing goes on the network), their feature nodes, registers and memory, an image
 * queue filled with generated frames, and one image processing algorithm ("Threshold").
 * Failing calls set the last error (GEV_STATUS codes), which GetLastError(true) clears.
 * Built with gcc into libCyviMexSDK.so beside the assemblies that load it.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))
#define STRIP(...) __VA_ARGS__

enum { NOT_IMPLEMENTED = 0x8001, INVALID_PARAMETER = 0x8002, INVALID_ADDRESS = 0x8003, WRITE_PROTECT = 0x8004,
       BAD_ALIGNMENT = 0x8005, ACCESS_DENIED = 0x8006, BUSY = 0x8007, NO_MSG = 0x800B };
enum { T_CATEGORY = 2, T_INTEGER = 3, T_ENUMERATION = 4, T_ENUMENTRY = 5, T_REGISTER = 7, T_FLOAT = 9,
       T_BOOLEAN = 0x14, T_COMMAND = 0x15, T_STRING = 0x1E };
enum { NI, NA, WO, RO, RW };
enum { CB_CONNECT = 1, CB_DISCONNECT = 2, CB_LOG = 3 };
#define MONO8 0x01080001u
#define MONO16 0x01100007u
#define RGB8 0x02180014u

typedef struct { uint32_t priority; int64_t timestamp; uint32_t messageType; uint32_t messageCode; const char *messageString; } CallbackInfo;
typedef void (*Callback)(void *api, void *device, uint32_t type, CallbackInfo *info);

struct Device;
typedef struct Node {
  const char *name, *description, *unit;
  unsigned type, access, visibility, standard;
  long long ival, imin, imax, iinc;
  double fval, fmin, fmax, finc;
  char *text; long long maxLength;
  int (*execute)(struct Device *); int done;
  unsigned address, length;
  struct Node **subs; unsigned count;
  struct Device *device;
} Node;

typedef struct { Node **nodes; unsigned count; Node *root; } Tree;

typedef struct Bitmap {
  unsigned pixelType, sizeX, sizeY, paddingX, paddingY, location, rawDataID;
  unsigned char *data; unsigned bufferSize;
  unsigned long long imageID, timestamp, cameraTimestamp; int held;
  struct Bitmap *next;
} Bitmap;

typedef struct Device {
  uint32_t ip, mask, gateway; unsigned long long mac; unsigned char ipConfig;
  const char *serial; char userName[17];
  int found, connected, acquiring;
  unsigned char memory[0x2000];
  Tree features, statistics;
  Node width, height, exposure, pixelFormat, mono8, mono16, rgb8, userID, modelName, reverseX, start, stop, scratch, root;
  Node received, dropped, statisticsRoot;
  Bitmap *queue; unsigned capacity; unsigned long long nextImageID;
} Device;

static unsigned lastError;
static int apiInitialized, procInitialized, usingSSE = 1;
static Callback callback;
static unsigned frameBuffers;
static Node heartbeat, gvcpPort, apiRoot;
static Tree apiParameters;
static unsigned short gvspPorts[4];
static Device devices[2];
static void *list[64];
static char text[256];

static int fail(unsigned error) { lastError = error; return 0; }
static unsigned long long now_ns(void) {
  struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t);
  return (unsigned long long)t.tv_sec * 1000000000ull + t.tv_nsec;
}
static void notify(Device *d, unsigned type, const char *message) {
  CallbackInfo info = { 1, (int64_t)now_ns(), 0, 0, message };
  if (callback) callback(&devices, d, type, &info);
}

/* ---- nodes ---- */
static void node(Node *n, const char *name, unsigned type, unsigned access, const char *description) {
  memset(n, 0, sizeof *n);
  n->name = name; n->type = type; n->access = access; n->description = description; n->standard = 1;
}
static void tree(Tree *t, Node *root, Node **nodes, unsigned count) {
  t->root = root; t->nodes = nodes; t->count = count;
  root->subs = nodes; root->count = count;
}
static Node *find(Tree *t, const char *name) {
  if (!t || !name) return fail(INVALID_PARAMETER), NULL;
  if (t->root && !strcmp(t->root->name, name)) return t->root;
  for (unsigned i = 0; i < t->count; i++) if (!strcmp(t->nodes[i]->name, name)) return t->nodes[i];
  return fail(INVALID_PARAMETER), NULL;
}
static unsigned access_of(Node *n) {
  if (!n) return NI;
  if (n->device && !n->device->connected) return NA;
  return n->access;
}
static int readable(Node *n, unsigned type) {
  if (!n) return fail(INVALID_PARAMETER);
  if (n->type != type && !(type == T_INTEGER && (n->type == T_ENUMERATION || n->type == T_ENUMENTRY))) return fail(NOT_IMPLEMENTED);
  if (access_of(n) != RO && access_of(n) != RW) return fail(ACCESS_DENIED);
  return 1;
}
static int writable(Node *n, unsigned type) {
  if (!n) return fail(INVALID_PARAMETER);
  if (n->type != type) return fail(NOT_IMPLEMENTED);
  if (access_of(n) == RO) return fail(WRITE_PROTECT);
  if (access_of(n) != WO && access_of(n) != RW) return fail(ACCESS_DENIED);
  return 1;
}
static int int_get(Node *n, long long *v) { if (!readable(n, T_INTEGER)) return 0; *v = n->ival; return 1; }
static int int_set(Node *n, long long v) {
  if (!writable(n, T_INTEGER)) return 0;
  if (v < n->imin || v > n->imax || (n->iinc > 1 && (v - n->imin) % n->iinc)) return fail(INVALID_PARAMETER);
  n->ival = v; return 1;
}
static int int_min(Node *n, long long *v) { if (!readable(n, T_INTEGER)) return 0; *v = n->imin; return 1; }
static int int_max(Node *n, long long *v) { if (!readable(n, T_INTEGER)) return 0; *v = n->imax; return 1; }
static int int_inc(Node *n, long long *v) { if (!readable(n, T_INTEGER)) return 0; *v = n->iinc; return 1; }
static int int_rep(Node *n, unsigned *v) { if (!readable(n, T_INTEGER)) return 0; *v = 0; return 1; }
static int float_get(Node *n, double *v) { if (!readable(n, T_FLOAT)) return 0; *v = n->fval; return 1; }
static int float_set(Node *n, double v) {
  if (!writable(n, T_FLOAT)) return 0;
  if (v < n->fmin || v > n->fmax) return fail(INVALID_PARAMETER);
  n->fval = v; return 1;
}
static int float_min(Node *n, double *v) { if (!readable(n, T_FLOAT)) return 0; *v = n->fmin; return 1; }
static int float_max(Node *n, double *v) { if (!readable(n, T_FLOAT)) return 0; *v = n->fmax; return 1; }
static int float_inc(Node *n, double *v) { if (!readable(n, T_FLOAT)) return 0; *v = n->finc; return 1; }
static int float_unit(Node *n, const char **v) { if (!readable(n, T_FLOAT)) return 0; *v = n->unit; return 1; }
static int float_rep(Node *n, unsigned *v) { if (!readable(n, T_FLOAT)) return 0; *v = 0; return 1; }
static int enum_values(Node *n, void ***values, unsigned *count) {
  *count = 0; *values = list;
  if (!readable(n, T_ENUMERATION)) return 0;
  for (unsigned i = 0; i < n->count; i++) list[i] = (void *)n->subs[i]->name;
  *count = n->count; return 1;
}
static int enum_entries(Node *n, void ***entries, unsigned *count) {
  *count = 0; *entries = list;
  if (!readable(n, T_ENUMERATION)) return 0;
  for (unsigned i = 0; i < n->count; i++) list[i] = n->subs[i];
  *count = n->count; return 1;
}
static Node *current_entry(Node *n) {
  for (unsigned i = 0; i < n->count; i++) if (n->subs[i]->ival == n->ival) return n->subs[i];
  return NULL;
}
static int string_get(Node *n, const char **v) {
  *v = NULL;
  if (n && n->type == T_ENUMERATION && readable(n, T_ENUMERATION)) { *v = current_entry(n)->name; return 1; }
  if (!readable(n, T_STRING)) return 0;
  *v = n->text; return 1;
}
static int string_set(Node *n, const char *v) {
  if (n && n->type == T_ENUMERATION) {
    if (!writable(n, T_ENUMERATION)) return 0;
    for (unsigned i = 0; i < n->count; i++) if (!strcmp(n->subs[i]->name, v)) { n->ival = n->subs[i]->ival; return 1; }
    return fail(INVALID_PARAMETER);
  }
  if (!writable(n, T_STRING)) return 0;
  if ((long long)strlen(v) > n->maxLength) return fail(INVALID_PARAMETER);
  strcpy(n->text, v); return 1;
}
static int string_max(Node *n, long long *v) { if (!readable(n, T_STRING)) return 0; *v = n->maxLength; return 1; }
static int bool_get(Node *n, int *v) { if (!readable(n, T_BOOLEAN)) return 0; *v = n->ival != 0; return 1; }
static int bool_set(Node *n, int v) { if (!writable(n, T_BOOLEAN)) return 0; n->ival = v != 0; return 1; }
static int command_execute(Node *n) {
  if (!writable(n, T_COMMAND)) return 0;
  n->done = n->execute(n->device); return n->done;
}
static int command_done(Node *n, int *v) {
  if (!n) return fail(INVALID_PARAMETER);
  if (n->type != T_COMMAND) return fail(NOT_IMPLEMENTED);
  *v = n->done; return 1;
}

/* The same node calls, by node (INode), by device feature name (IDevice) and by tree (INodeTree). */
#define NODE_OPS(X) \
  X(GetIntegerNodeValue, int_get, (long long *v), (v)) \
  X(SetIntegerNodeValue, int_set, (long long v), (v)) \
  X(GetIntegerNodeMin, int_min, (long long *v), (v)) \
  X(GetIntegerNodeMax, int_max, (long long *v), (v)) \
  X(GetIntegerNodeIncrement, int_inc, (long long *v), (v)) \
  X(GetIntegerNodeRepresentation, int_rep, (unsigned *v), (v)) \
  X(GetFloatNodeValue, float_get, (double *v), (v)) \
  X(SetFloatNodeValue, float_set, (double v), (v)) \
  X(GetFloatNodeMin, float_min, (double *v), (v)) \
  X(GetFloatNodeMax, float_max, (double *v), (v)) \
  X(GetFloatNodeIncrement, float_inc, (double *v), (v)) \
  X(GetFloatNodeUnit, float_unit, (const char **v), (v)) \
  X(GetFloatNodeRepresentation, float_rep, (unsigned *v), (v)) \
  X(GetEnumNodeValuesList, enum_values, (void ***v, unsigned *c), (v, c)) \
  X(GetEnumNodeEntriesList, enum_entries, (void ***v, unsigned *c), (v, c)) \
  X(GetStringNodeValue, string_get, (const char **v), (v)) \
  X(SetStringNodeValue, string_set, (const char *v), (v)) \
  X(GetStringNodeMaxLength, string_max, (long long *v), (v)) \
  X(GetBooleanNodeValue, bool_get, (int *v), (v)) \
  X(SetBooleanNodeValue, bool_set, (int v), (v)) \
  X(CommandNodeIsDone, command_done, (int *v), (v))
#define BY_NODE(op, fn, decl, args) EXPORT int jaldalia_INode_##op(Node *n, STRIP decl) { return fn(n, STRIP args); }
#define BY_DEVICE(op, fn, decl, args) EXPORT int jaldalia_IDevice_##op(Device *d, const char *name, STRIP decl) { return fn(find(d ? &d->features : NULL, name), STRIP args); }
#define BY_TREE(op, fn, decl, args) EXPORT int jaldalia_INodeTree_##op(Tree *t, const char *name, STRIP decl) { return fn(find(t, name), STRIP args); }
NODE_OPS(BY_NODE)
NODE_OPS(BY_DEVICE)
NODE_OPS(BY_TREE)
EXPORT int jaldalia_INode_CommandNodeExecute(Node *n) { return command_execute(n); }
EXPORT int jaldalia_IDevice_CommandNodeExecute(Device *d, const char *name) { return command_execute(find(d ? &d->features : NULL, name)); }
EXPORT int jaldalia_INodeTree_CommandNodeExecute(Tree *t, const char *name) { return command_execute(find(t, name)); }
EXPORT Node *jaldalia_INodeTree_GetNode(Tree *t, const char *name) { return find(t, name); }
EXPORT Node *jaldalia_INodeTree_GetRootNode(Tree *t) { return t ? t->root : NULL; }
EXPORT int jaldalia_INodeTree_IsImplemented(Tree *t, const char *name) { return access_of(find(t, name)) != NI; }
EXPORT int jaldalia_INodeTree_IsAvailable(Tree *t, const char *name) { unsigned a = access_of(find(t, name)); return a != NI && a != NA; }

EXPORT unsigned jaldalia_INode_GetAccessMode(Node *n) { return access_of(n); }
EXPORT const char *jaldalia_INode_GetName(Node *n, int full) {
  if (!n) return NULL;
  if (!full) return n->name;
  snprintf(text, sizeof text, "%s::%s", n->standard ? "Std" : "Cust", n->name);
  return text;
}
EXPORT unsigned jaldalia_INode_GetNameSpace(Node *n) { return n ? n->standard : 2; }
EXPORT unsigned jaldalia_INode_GetVisibility(Node *n) { return n ? n->visibility : 99; }
EXPORT void jaldalia_INode_InvalidateNode(Node *n) { (void)n; }
EXPORT int jaldalia_INode_IsCachable(Node *n) { return n && n->device && n != &n->device->received && n != &n->device->dropped; }
EXPORT unsigned jaldalia_INode_GetCachingMode(Node *n) { return jaldalia_INode_IsCachable(n) ? 1 : 0; }
EXPORT long long jaldalia_INode_GetPollingTime(Node *n) { return jaldalia_INode_IsCachable(n) ? -1 : 1000; }
EXPORT const char *jaldalia_INode_GetToolTip(Node *n) { return n ? n->description : NULL; }
EXPORT const char *jaldalia_INode_GetDescription(Node *n) { return n ? n->description : NULL; }
EXPORT const char *jaldalia_INode_GetDisplayName(Node *n) { return n ? n->name : NULL; }
EXPORT const char *jaldalia_INode_GetEventID(Node *n) { return n ? "" : NULL; }
EXPORT int jaldalia_INode_IsStreamable(Node *n) { return n && n->type != T_CATEGORY && n->type != T_COMMAND; }
static const char *propertyNames[] = { "Name", "DisplayName", "Description", "Visibility" };
EXPORT void jaldalia_INode_GetPropertyNames(Node *n, void ***names, unsigned *count) {
  *names = (void **)propertyNames; *count = n ? 4 : 0;
}
EXPORT int jaldalia_INode_GetProperty(Node *n, const char *property, const char **value, const char **attribute) {
  *value = *attribute = NULL;
  if (!n) return fail(INVALID_PARAMETER);
  if (!strcmp(property, "Name") || !strcmp(property, "DisplayName")) *value = n->name;
  else if (!strcmp(property, "Description")) *value = n->description;
  else if (!strcmp(property, "Visibility")) { snprintf(text, sizeof text, "%u", n->visibility); *value = text; }
  else return fail(INVALID_PARAMETER);
  *attribute = "";
  return 1;
}
EXPORT void jaldalia_INode_ImposeAccessMode(Node *n, unsigned mode) {
  if (n) n->access = mode > RW ? NA : (mode < n->access ? mode : n->access);
}
EXPORT void jaldalia_INode_ImposeVisibility(Node *n, unsigned visibility) { if (n) n->visibility = visibility; }
EXPORT Node *jaldalia_INode_GetAlias(Node *n) { (void)n; return NULL; }
EXPORT unsigned jaldalia_INode_GetNodeType(Node *n) { return n ? n->type : 0; }
EXPORT void jaldalia_INode_GetSubFeatures(Node *n, void ***features, unsigned *count) {
  *features = list; *count = 0;
  if (n && n->type == T_CATEGORY)
    for (unsigned i = 0; i < n->count; i++) {
      unsigned a = access_of(n->subs[i]);
      if (a != NI && a != NA) list[(*count)++] = n->subs[i];
    }
}
EXPORT int jaldalia_INode_IsSelector(Node *n) { (void)n; return 0; }
EXPORT void jaldalia_INode_GetSelectedFeatures(Node *n, void ***features, unsigned *count) { (void)n; *features = list; *count = 0; }
EXPORT void jaldalia_INode_GetSelectingFeatures(Node *n, void ***features, unsigned *count) { (void)n; *features = list; *count = 0; }
EXPORT int jaldalia_INode_SetRegisterNodeValue(Node *n, const unsigned char *buffer, unsigned long long length) {
  if (!writable(n, T_REGISTER)) return 0;
  if (length > n->length) return fail(INVALID_PARAMETER);
  memcpy(n->device->memory + n->address, buffer, length); return 1;
}
EXPORT int jaldalia_INode_GetRegisterNodeValue(Node *n, unsigned char *buffer, unsigned long long length) {
  if (!readable(n, T_REGISTER)) return 0;
  if (length > n->length) return fail(INVALID_PARAMETER);
  memcpy(buffer, n->device->memory + n->address, length); return 1;
}
EXPORT int jaldalia_INode_GetRegisterNodeLength(Node *n, unsigned long long *v) { if (!n || n->type != T_REGISTER) return fail(INVALID_PARAMETER); *v = n->length; return 1; }
EXPORT int jaldalia_INode_GetRegisterNodeAddress(Node *n, unsigned long long *v) { if (!n || n->type != T_REGISTER) return fail(INVALID_PARAMETER); *v = n->address; return 1; }

/* ---- bitmaps ---- */
static unsigned bytes_per_pixel(unsigned pixelType) { return (((pixelType >> 16) & 0xFF) + 7) / 8; }
static unsigned line_size(Bitmap *b) { return b->sizeX * bytes_per_pixel(b->pixelType) + b->paddingX; }
static int resize(Bitmap *b, unsigned pixelType, unsigned x, unsigned y, unsigned px, unsigned py, unsigned location) {
  if (!b) return fail(INVALID_PARAMETER);
  if (location != 0) return fail(NOT_IMPLEMENTED);
  unsigned size = (x * bytes_per_pixel(pixelType) + px) * y + py;
  if (size > b->bufferSize) { b->data = realloc(b->data, size); b->bufferSize = size; }
  b->pixelType = pixelType; b->sizeX = x; b->sizeY = y; b->paddingX = px; b->paddingY = py;
  return 1;
}
EXPORT unsigned short jaldalia_IImageBitmap_GetRawDataType(Bitmap *b) { return b ? 1 : 0; }
EXPORT unsigned jaldalia_IImageBitmap_GetRawDataLoc(Bitmap *b) { return b ? b->location : 0; }
EXPORT unsigned jaldalia_IImageBitmap_GetRawDataID(Bitmap *b) { return b ? b->rawDataID : 0; }
EXPORT void *jaldalia_IImageBitmap_GetRawData(Bitmap *b, unsigned line) {
  return b && line < b->sizeY ? b->data + line * line_size(b) : NULL;
}
EXPORT unsigned jaldalia_IImageBitmap_GetRawDataSize(Bitmap *b) { return b ? line_size(b) * b->sizeY + b->paddingY : 0; }
EXPORT unsigned jaldalia_IImageBitmap_GetRawBufferSize(Bitmap *b) { return b ? b->bufferSize : 0; }
EXPORT unsigned jaldalia_IImageBitmap_GetLineSize(Bitmap *b) { return b ? line_size(b) : 0; }
EXPORT int jaldalia_IImageBitmap_GetSize(Bitmap *b, unsigned *x, unsigned *y) {
  if (!b) return fail(INVALID_PARAMETER);
  *x = b->sizeX; *y = b->sizeY; return 1;
}
EXPORT int jaldalia_IImageBitmap_GetPadding(Bitmap *b, unsigned *x, unsigned *y) {
  if (!b) return fail(INVALID_PARAMETER);
  *x = b->paddingX; *y = b->paddingY; return 1;
}
EXPORT int jaldalia_IImageBitmap_GetPixelType(Bitmap *b, unsigned *p) { if (!b) return fail(INVALID_PARAMETER); *p = b->pixelType; return 1; }
EXPORT int jaldalia_IImageBitmap_Resize(Bitmap *b, unsigned p, unsigned x, unsigned y, unsigned px, unsigned py, unsigned l) { return resize(b, p, x, y, px, py, l); }
EXPORT void jaldalia_IImageBitmap_Reset(Bitmap *b) {
  if (!b) return;
  free(b->data); b->data = NULL;
  b->bufferSize = b->sizeX = b->sizeY = b->paddingX = b->paddingY = b->pixelType = 0;
}
EXPORT void jaldalia_IImageBitmap_IncRawDataID(Bitmap *b) { if (b) b->rawDataID++; }
EXPORT unsigned long long jaldalia_IImageInfo_GetTimestamp(Bitmap *b) { return b ? b->timestamp : 0; }
EXPORT unsigned long long jaldalia_IImageInfo_GetCameraTimestamp(Bitmap *b) { return b ? b->cameraTimestamp : 0; }
EXPORT int jaldalia_IImageInfo_GetOffset(Bitmap *b, unsigned *x, unsigned *y) { if (!b) return fail(INVALID_PARAMETER); *x = *y = 0; return 1; }
EXPORT unsigned short jaldalia_IImageInfo_GetStreamID(Bitmap *b) { (void)b; return 0; }
EXPORT unsigned long long jaldalia_IImageInfo_GetImageID(Bitmap *b) { return b ? b->imageID : 0; }
EXPORT unsigned jaldalia_IImageInfo_GetMissingPackets(Bitmap *b) { (void)b; return 0; }
/* The simulated cameras send no chunk data. */
EXPORT Node *jaldalia_IImageInfo_GetChunkNode(Bitmap *b, const char *name) { (void)b; (void)name; return fail(NOT_IMPLEMENTED), NULL; }
EXPORT Node *jaldalia_IImageInfo_GetChunkRootNode(Bitmap *b) { (void)b; return fail(NOT_IMPLEMENTED), NULL; }
EXPORT int jaldalia_IImageInfo_IsReadable(Bitmap *b, const char *name) { (void)b; (void)name; return 0; }

/* ---- cameras ---- */
static int start_acquisition(Device *d) { d->acquiring = 1; return 1; }
static int stop_acquisition(Device *d) { d->acquiring = 0; return 1; }

static void make_device(Device *d, int index) {
  static Node *features[2][10], *statistics[2][2];
  memset(d, 0, sizeof *d);
  d->ip = 0x7F00000Bu + index; d->mask = 0xFF000000u; d->mac = 0x020000000001ull + index;
  d->ipConfig = 0x5; d->serial = index ? "SIM0002" : "SIM0001"; d->capacity = 4; d->nextImageID = 1;
  node(&d->width, "Width", T_INTEGER, RW, "Width of the image in pixels");
  d->width.ival = 640; d->width.imin = 16; d->width.imax = 1280; d->width.iinc = 16;
  node(&d->height, "Height", T_INTEGER, RW, "Height of the image in lines");
  d->height.ival = 480; d->height.imin = 16; d->height.imax = 1024; d->height.iinc = 2;
  node(&d->exposure, "ExposureTime", T_FLOAT, RW, "Exposure time");
  d->exposure.fval = 1000; d->exposure.fmin = 10; d->exposure.fmax = 1000000; d->exposure.finc = 1; d->exposure.unit = "us";
  node(&d->pixelFormat, "PixelFormat", T_ENUMERATION, RW, "Format of the pixels");
  static Node *entries[2][3];
  node(&d->mono8, "Mono8", T_ENUMENTRY, RO, "8 bit mono"); d->mono8.ival = MONO8;
  node(&d->mono16, "Mono16", T_ENUMENTRY, RO, "16 bit mono"); d->mono16.ival = MONO16;
  node(&d->rgb8, "RGB8Packed", T_ENUMENTRY, RO, "24 bit RGB"); d->rgb8.ival = RGB8;
  entries[index][0] = &d->mono8; entries[index][1] = &d->mono16; entries[index][2] = &d->rgb8;
  d->pixelFormat.subs = entries[index]; d->pixelFormat.count = 3; d->pixelFormat.ival = MONO8;
  node(&d->userID, "DeviceUserID", T_STRING, RW, "User-defined name"); d->userID.text = d->userName; d->userID.maxLength = 16;
  node(&d->modelName, "DeviceModelName", T_STRING, RO, "Model of the camera"); d->modelName.text = "Simulated GigE camera";
  node(&d->reverseX, "ReverseX", T_BOOLEAN, RW, "Mirrors the image horizontally");
  node(&d->start, "AcquisitionStart", T_COMMAND, WO, "Starts the acquisition"); d->start.execute = start_acquisition;
  node(&d->stop, "AcquisitionStop", T_COMMAND, WO, "Stops the acquisition"); d->stop.execute = stop_acquisition;
  node(&d->scratch, "DeviceScratch", T_REGISTER, RW, "Free register"); d->scratch.address = 0x1000; d->scratch.length = 8;
  d->scratch.standard = 0;
  node(&d->root, "Root", T_CATEGORY, RO, "All features");
  Node *all[] = { &d->width, &d->height, &d->exposure, &d->pixelFormat, &d->userID, &d->modelName, &d->reverseX,
                  &d->start, &d->stop, &d->scratch };
  memcpy(features[index], all, sizeof all);
  tree(&d->features, &d->root, features[index], 10);
  node(&d->received, "ImagesReceived", T_INTEGER, RO, "Images received"); d->received.imax = 1ll << 62;
  node(&d->dropped, "ImagesDropped", T_INTEGER, RO, "Images dropped because the buffer was full"); d->dropped.imax = 1ll << 62;
  node(&d->statisticsRoot, "Statistics", T_CATEGORY, RO, "Stream statistics");
  statistics[index][0] = &d->received; statistics[index][1] = &d->dropped;
  tree(&d->statistics, &d->statisticsRoot, statistics[index], 2);
  for (unsigned i = 0; i < 10; i++) all[i]->device = d;
  d->root.device = d->received.device = d->dropped.device = d->statisticsRoot.device = d;
}

static void clear_queue(Device *d) {
  while (d->queue) { Bitmap *b = d->queue; d->queue = b->next; free(b->data); free(b); }
}
static unsigned queued(Device *d, int pendingOnly) {
  unsigned n = 0;
  for (Bitmap *b = d->queue; b; b = b->next) if (!pendingOnly || !b->held) n++;
  return n;
}
static void disconnect(Device *d) {
  if (!d->connected) return;
  d->connected = d->acquiring = 0; clear_queue(d);
  notify(d, CB_DISCONNECT, "disconnected");
  notify(d, CB_LOG, "Device disconnected");
}

EXPORT unsigned long long jaldalia_IDevice_GetAddress(Device *d) { return d ? d->ip : 0; }
EXPORT unsigned jaldalia_IDevice_GetSubnetMask(Device *d) { return d ? d->mask : 0; }
EXPORT unsigned jaldalia_IDevice_GetGateway(Device *d) { return d ? d->gateway : 0; }
EXPORT unsigned long long jaldalia_IDevice_GetMacAddress(Device *d) { return d ? d->mac : 0; }
EXPORT unsigned jaldalia_IDevice_GetVisionVersion(Device *d) { return d ? 0x00020000u : 0; }
EXPORT const char *jaldalia_IDevice_GetDriverVersion(Device *d) { return d ? "stand-in 1.0" : NULL; }
EXPORT int jaldalia_IDevice_IsBigEndianDevice(Device *d) { return d != NULL; }
EXPORT unsigned jaldalia_IDevice_GetCharacterSet(Device *d) { return d ? 1 : 0; }
EXPORT unsigned char jaldalia_IDevice_GetSupportedIpConfiguration(Device *d) { return d ? 0x7 : 0; }
EXPORT unsigned char jaldalia_IDevice_GetEnabledIpConfiguration(Device *d) { return d ? d->ipConfig : 0; }
EXPORT int jaldalia_IDevice_SetIpConfiguration(Device *d, unsigned char config) {
  if (!d || (config & ~0x7)) return fail(INVALID_PARAMETER);
  d->ipConfig = config; return 1;
}
EXPORT const char *jaldalia_IDevice_GetManufacturerName(Device *d) { return d ? "Stand-in Cameras" : NULL; }
EXPORT const char *jaldalia_IDevice_GetModelName(Device *d) { return d ? d->modelName.text : NULL; }
EXPORT const char *jaldalia_IDevice_GetDeviceVersion(Device *d) { return d ? "1.0" : NULL; }
EXPORT const char *jaldalia_IDevice_GetManufacturerSpecificInfo(Device *d) { return d ? "simulated, no network" : NULL; }
EXPORT const char *jaldalia_IDevice_GetSerialNumber(Device *d) { return d ? d->serial : NULL; }
EXPORT const char *jaldalia_IDevice_GetUserDefinedName(Device *d) { return d ? d->userName : NULL; }
EXPORT int jaldalia_IDevice_SetUserDefinedName(Device *d, const char *name) {
  if (!d || !name || strlen(name) > 16) return fail(INVALID_PARAMETER);
  strcpy(d->userName, name); return 1;
}
EXPORT int jaldalia_IDevice_ForceIpAddress(Device *d, unsigned ip, unsigned mask, unsigned gateway, unsigned *status, double wait, unsigned flags) {
  (void)wait; (void)flags;
  *status = !d || !d->found ? NO_MSG : d->connected ? ACCESS_DENIED : 0;
  if (*status) return fail(*status);
  d->ip = ip; d->mask = mask; d->gateway = gateway; return 1;
}
EXPORT int jaldalia_IDevice_Connect(Device *d) {
  if (!d || !d->found) return fail(NO_MSG);
  if (d->connected) return fail(ACCESS_DENIED);
  d->connected = 1; frameBuffers++;
  notify(d, CB_LOG, "Device connected");
  return 1;
}
EXPORT void jaldalia_IDevice_Disconnect(Device *d) { if (d) disconnect(d); }
EXPORT int jaldalia_IDevice_IsConnected(Device *d) { return d && d->connected; }
EXPORT int jaldalia_IDevice_IsConnectable(Device *d) { return d && d->found && !d->connected; }
EXPORT int jaldalia_IDevice_IsOnNetwork(Device *d) { return d && d->found; }
static int memory_range(Device *d, unsigned address, unsigned length, unsigned *status) {
  *status = !d || !d->found ? NO_MSG : address % 4 ? BAD_ALIGNMENT : address + length > sizeof d->memory ? INVALID_ADDRESS : 0;
  return *status ? fail(*status) : 1;
}
EXPORT int jaldalia_IDevice_SetRegister(Device *d, unsigned address, unsigned value, unsigned *status, double wait, unsigned flags) {
  (void)wait; (void)flags;
  if (!memory_range(d, address, 4, status)) return 0;
  for (int i = 0; i < 4; i++) d->memory[address + i] = value >> (24 - 8 * i);
  return 1;
}
EXPORT int jaldalia_IDevice_GetRegister(Device *d, unsigned address, unsigned *value, unsigned *status, double wait, unsigned flags) {
  (void)wait; (void)flags;
  *value = 0;
  if (!memory_range(d, address, 4, status)) return 0;
  for (int i = 0; i < 4; i++) *value = *value << 8 | d->memory[address + i];
  return 1;
}
EXPORT int jaldalia_IDevice_GetMemory(Device *d, unsigned address, unsigned short length, unsigned char *buffer, unsigned *status, double wait, unsigned flags) {
  (void)wait; (void)flags;
  if (!memory_range(d, address, length, status)) return 0;
  memcpy(buffer, d->memory + address, length); return 1;
}
EXPORT int jaldalia_IDevice_SetMemory(Device *d, unsigned address, unsigned short length, const unsigned char *buffer, unsigned *status, double wait, unsigned flags) {
  (void)wait; (void)flags;
  if (!memory_range(d, address, length, status)) return 0;
  memcpy(d->memory + address, buffer, length); return 1;
}

/* Takes one frame of the current Width, Height and PixelFormat into the image queue. */
EXPORT int jaldalia_IDevice_WaitForImage(Device *d, double wait) {
  (void)wait;
  if (!d || !d->connected || !d->acquiring) return fail(ACCESS_DENIED);
  if (queued(d, 0) >= d->capacity) { d->dropped.ival++; return fail(BUSY); }
  Bitmap *b = calloc(1, sizeof *b), **last = &d->queue;
  resize(b, (unsigned)d->pixelFormat.ival, (unsigned)d->width.ival, (unsigned)d->height.ival, 0, 0, 0);
  b->imageID = d->nextImageID++; b->timestamp = now_ns(); b->cameraTimestamp = b->timestamp / 1000;
  for (unsigned i = 0; i < b->bufferSize; i++) b->data[i] = (unsigned char)(i + b->imageID);
  while (*last) last = &(*last)->next;
  *last = b; d->received.ival++;
  return 1;
}
EXPORT int jaldalia_IDevice_GetImageInfo(Device *d, Bitmap **info) {
  *info = NULL;
  if (!d) return fail(INVALID_PARAMETER);
  for (Bitmap *b = d->queue; b; b = b->next) if (!b->held) { *info = b; return 1; }
  return fail(NO_MSG);
}
EXPORT int jaldalia_IDevice_PopImage(Device *d, Bitmap *info) {
  for (Bitmap **b = d ? &d->queue : NULL; b && *b; b = &(*b)->next)
    if (*b == info) { *b = info->next; free(info->data); free(info); return 1; }
  return fail(INVALID_PARAMETER);
}
EXPORT int jaldalia_IDevice_HoldImage(Device *d, Bitmap *info) {
  for (Bitmap *b = d ? d->queue : NULL; b; b = b->next) if (b == info) { b->held = 1; return 1; }
  return fail(INVALID_PARAMETER);
}
EXPORT void jaldalia_IDevice_ClearImageBuffer(Device *d) { if (d) clear_queue(d); }
EXPORT int jaldalia_IDevice_IsBufferEmpty(Device *d) { return !d || !d->queue; }
EXPORT int jaldalia_IDevice_IsBufferFull(Device *d) { return d && queued(d, 0) >= d->capacity; }
EXPORT int jaldalia_IDevice_SetImageBufferFrameCount(Device *d, unsigned count) {
  if (!d || count == 0 || count < queued(d, 0)) return fail(INVALID_PARAMETER);
  d->capacity = count; return 1;
}
EXPORT unsigned jaldalia_IDevice_GetImageBufferFrameCount(Device *d) { return d ? d->capacity : 0; }
EXPORT unsigned jaldalia_IDevice_GetPendingImagesCount(Device *d) { return d ? queued(d, 1) : 0; }
EXPORT Node *jaldalia_IDevice_GetNode(Device *d, const char *name) { return find(d ? &d->features : NULL, name); }
EXPORT Node *jaldalia_IDevice_GetRootNode(Device *d) { return d ? &d->root : NULL; }
EXPORT int jaldalia_IDevice_IsImplemented(Device *d, const char *name) { return access_of(jaldalia_IDevice_GetNode(d, name)) != NI; }
EXPORT int jaldalia_IDevice_IsAvailable(Device *d, const char *name) { unsigned a = access_of(jaldalia_IDevice_GetNode(d, name)); return a != NI && a != NA; }
EXPORT Node *jaldalia_IDevice_GetStatisticsNode(Device *d, const char *name) { return find(d ? &d->statistics : NULL, name); }
EXPORT Node *jaldalia_IDevice_GetRootStatisticsNode(Device *d) { return d ? &d->statisticsRoot : NULL; }
EXPORT void jaldalia_IDevice_ResetImageQueue(Device *d) { if (d) { clear_queue(d); d->nextImageID = 1; } }
EXPORT int jaldalia_IDevice_InitKernelImageQueue(Device *d, unsigned count) { return jaldalia_IDevice_SetImageBufferFrameCount(d, count); }
/* The stand-in keeps every frame in its own memory, so user buffers are checked and not used. */
EXPORT int jaldalia_IDevice_InitUserImageQueue(Device *d, unsigned count) { return jaldalia_IDevice_SetImageBufferFrameCount(d, count); }
EXPORT unsigned jaldalia_IDevice_GetMinUserImageSize(Device *d) {
  return d ? (unsigned)(d->width.imax * d->height.imax) * bytes_per_pixel(RGB8) : 0;
}
EXPORT int jaldalia_IDevice_AddToUserImageQueue(Device *d, void *buffer, unsigned size) {
  if (!d || !buffer || size < jaldalia_IDevice_GetMinUserImageSize(d)) return fail(INVALID_PARAMETER);
  return 1;
}

/* ---- API ---- */
EXPORT void jaldalia_InitCyviMexAPI(void) {
  static Node *parameters[2];
  if (apiInitialized) return;
  apiInitialized = 1; lastError = 0; frameBuffers = 0;
  for (int i = 0; i < 2; i++) make_device(&devices[i], i);
  node(&heartbeat, "HeartbeatTime", T_FLOAT, RW, "Heartbeat time");
  heartbeat.fval = 0.5; heartbeat.fmin = 0.1; heartbeat.fmax = 60; heartbeat.finc = 0.1; heartbeat.unit = "s";
  node(&gvcpPort, "GVCPPort", T_INTEGER, RW, "GigE GVCP port");
  gvcpPort.ival = 3956; gvcpPort.imin = 1; gvcpPort.imax = 65535; gvcpPort.iinc = 1;
  node(&apiRoot, "ApiParameters", T_CATEGORY, RO, "API parameters");
  parameters[0] = &heartbeat; parameters[1] = &gvcpPort;
  tree(&apiParameters, &apiRoot, parameters, 2);
  for (int i = 0; i < 4; i++) gvspPorts[i] = (unsigned short)(20202 + i);
}
EXPORT void jaldalia_ExitCyviMexAPI(void) {
  for (int i = 0; i < 2; i++) disconnect(&devices[i]);
  apiInitialized = 0; callback = NULL;
}
EXPORT void *jaldalia_GetCyviMexAPI(void) { return apiInitialized ? (void *)&devices : NULL; }
static int api_ready(void *api) { return api && apiInitialized ? 1 : fail(ACCESS_DENIED); }
static void discover(Device *d) {
  if (d->found) return;
  d->found = 1;
  notify(d, CB_CONNECT, "found");
}
EXPORT void jaldalia_ICyviMexAPI_FindDevice(void *api, unsigned deviceClass, unsigned long long address, double wait) {
  (void)deviceClass; (void)wait;
  if (!api_ready(api)) return;
  for (int i = 0; i < 2; i++) if (devices[i].ip == address) { discover(&devices[i]); return; }
  fail(NO_MSG);
}
EXPORT void jaldalia_ICyviMexAPI_FindAllDevices(void *api, double wait, unsigned char flags) {
  (void)wait; (void)flags;
  if (api_ready(api)) for (int i = 0; i < 2; i++) discover(&devices[i]);
}
static void devices_where(unsigned long long address, int any, void ***result, unsigned *count) {
  *result = list; *count = 0;
  for (int i = 0; i < 2; i++) if (devices[i].found && (any || devices[i].ip == address)) list[(*count)++] = &devices[i];
}
EXPORT void jaldalia_ICyviMexAPI_GetAllDevices(void *api, void ***result, unsigned *count) {
  devices_where(0, 1, result, count);
  if (!api_ready(api)) *count = 0;
}
EXPORT void jaldalia_ICyviMexAPI_GetDeviceByAddress(void *api, unsigned deviceClass, unsigned long long address, void ***result, unsigned *count) {
  (void)deviceClass;
  devices_where(address, 0, result, count);
  if (!api_ready(api)) *count = 0;
}
EXPORT void jaldalia_ICyviMexAPI_SetHeartbeatTime(void *api, double time) { if (api_ready(api)) float_set(&heartbeat, time); }
EXPORT double jaldalia_ICyviMexAPI_GetHeartbeatTime(void *api) { return api ? heartbeat.fval : 0; }
EXPORT int jaldalia_ICyviMexAPI_RegisterCallback(void *api, Callback function) {
  if (!api_ready(api)) return 0;
  if (callback) return fail(BUSY);
  callback = function; return 1;
}
EXPORT int jaldalia_ICyviMexAPI_UnregisterCallback(void *api, Callback function) {
  if (!api_ready(api)) return 0;
  if (callback != function) return fail(INVALID_PARAMETER);
  callback = NULL; return 1;
}
EXPORT int jaldalia_ICyviMexAPI_IsUsingGEVKernelDriver(void *api) { (void)api; return 0; }
EXPORT unsigned jaldalia_ICyviMexAPI_GetLastError(void *api, int clear) {
  (void)api;
  unsigned error = lastError;
  if (clear) lastError = 0;
  return error;
}
EXPORT const char *jaldalia_ICyviMexAPI_GetAPIVersion(void *api) { return api ? "1.0.0 (stand-in)" : NULL; }
EXPORT unsigned jaldalia_ICyviMexAPI_GetFrameBufferCount(void *api) { return api ? frameBuffers : 0; }
EXPORT const char *jaldalia_ICyviMexAPI_GetGEVDriverVersion(void *api) { return api ? "none" : NULL; }
EXPORT Node *jaldalia_ICyviMexAPI_GetApiParametersNode(void *api, const char *name) {
  if (!api_ready(api)) return NULL;
  return find(&apiParameters, name && *name ? name : "ApiParameters");
}
EXPORT Node *jaldalia_ICyviMexAPI_GetApiRootParametersNode(void *api) { return api_ready(api) ? &apiRoot : NULL; }
EXPORT unsigned short jaldalia_ICyviMexAPI_GetGVCPPort(void *api) { return api ? (unsigned short)gvcpPort.ival : 0; }
EXPORT void jaldalia_ICyviMexAPI_SetGVCPPort(void *api, unsigned short port) { if (api_ready(api)) int_set(&gvcpPort, port); }
EXPORT unsigned short jaldalia_ICyviMexAPI_GetGVSPPort(void *api, unsigned char stream) {
  if (!api_ready(api) || stream >= 4) return fail(INVALID_PARAMETER);
  return gvspPorts[stream];
}
EXPORT void jaldalia_ICyviMexAPI_SetGVSPPort(void *api, unsigned char stream, unsigned short port) {
  if (!api_ready(api)) return;
  if (stream >= 4 || port == 0) { fail(INVALID_PARAMETER); return; }
  gvspPorts[stream] = port;
}

/* ---- image processing: one algorithm, Threshold, on Mono8 bitmaps ---- */
typedef struct { Tree tree; Node root, value[2]; Node *nodes[2]; } Set;
static char algorithmName[] = "Threshold";
EXPORT void jaldalia_InitImageProcAPI(void) { procInitialized = 1; }
EXPORT void jaldalia_ExitImageProcAPI(void) { procInitialized = 0; }
EXPORT void *jaldalia_GetImageProcAPI(void) { return procInitialized ? (void *)&procInitialized : NULL; }
EXPORT void jaldalia_IImageProcAPI_CreateBitmap(void *api, Bitmap **b) { *b = api ? calloc(1, sizeof **b) : NULL; }
EXPORT void jaldalia_IImageProcAPI_DestroyBitmap(void *api, Bitmap *b) { (void)api; if (b) { free(b->data); free(b); } }
EXPORT void jaldalia_IImageProcAPI_GetAllAlgorithms(void *api, void ***result, unsigned *count) {
  list[0] = algorithmName; *result = list; *count = api ? 1 : 0;
}
EXPORT unsigned jaldalia_IImageProcAPI_GetAlgorithmCount(void *api) { return api ? 1 : 0; }
EXPORT void *jaldalia_IImageProcAPI_GetAlgorithmByIndex(void *api, unsigned index) {
  return api && index == 0 ? algorithmName : (fail(INVALID_PARAMETER), NULL);
}
EXPORT void *jaldalia_IImageProcAPI_GetAlgorithmByName(void *api, const char *name) {
  return api && name && !strcmp(name, algorithmName) ? algorithmName : (fail(INVALID_PARAMETER), NULL);
}
EXPORT int jaldalia_IImageProcAPI_ExecuteAlgorithm(void *api, void *algorithm, Bitmap *in, Bitmap *out, Set *parameters, Set *results) {
  if (!api || algorithm != algorithmName || !in || !out || !parameters || !results) return fail(INVALID_PARAMETER);
  if (in->pixelType != MONO8) return fail(NOT_IMPLEMENTED);
  resize(out, MONO8, in->sizeX, in->sizeY, 0, 0, 0);
  long long above = 0; double sum = 0;
  for (unsigned y = 0; y < in->sizeY; y++)
    for (unsigned x = 0; x < in->sizeX; x++) {
      unsigned char v = in->data[y * line_size(in) + x];
      out->data[y * in->sizeX + x] = v >= parameters->value[0].ival ? 255 : 0;
      above += v >= parameters->value[0].ival; sum += v;
    }
  results->value[0].ival = above;
  results->value[1].fval = in->sizeX && in->sizeY ? sum / (in->sizeX * in->sizeY) : 0;
  return 1;
}
EXPORT int jaldalia_IImageProcAPI_IsUsingSSE(void *api) { return api && usingSSE; }
EXPORT void jaldalia_IImageProcAPI_SetUsingSSE(void *api, int use) { if (api) usingSSE = use != 0; }
EXPORT int jaldalia_IImageProcAPI_IsCUDACapable(void *api) { (void)api; return 0; }
EXPORT int jaldalia_IImageProcAPI_IsUsingCUDA(void *api) { (void)api; return 0; }
EXPORT void jaldalia_IImageProcAPI_SetUsingCUDA(void *api, int use) { (void)api; if (use) fail(NOT_IMPLEMENTED); }
EXPORT const char *jaldalia_IAlgorithm_GetName(void *a) { return a == algorithmName ? algorithmName : NULL; }
EXPORT const char *jaldalia_IAlgorithm_GetDescription(void *a) {
  return a == algorithmName ? "Sets Mono8 pixels at or above Threshold to 255 and the others to 0" : NULL;
}
EXPORT unsigned jaldalia_IAlgorithm_GetClass(void *a) { return a == algorithmName; }
static Set *new_set(const char *rootName) {
  Set *s = calloc(1, sizeof *s);
  node(&s->root, rootName, T_CATEGORY, RO, rootName);
  s->nodes[0] = &s->value[0]; s->nodes[1] = &s->value[1];
  tree(&s->tree, &s->root, s->nodes, 2);
  return s;
}
EXPORT int jaldalia_IAlgorithm_CreateParams(void *a, Set **p) {
  *p = NULL;
  if (a != algorithmName) return fail(INVALID_PARAMETER);
  Set *s = *p = new_set("Parameters");
  node(&s->value[0], "Threshold", T_INTEGER, RW, "Lowest value that becomes 255");
  s->value[0].ival = 128; s->value[0].imax = 255; s->value[0].iinc = 1;
  node(&s->value[1], "Invert", T_BOOLEAN, NI, "Not implemented");
  return 1;
}
EXPORT int jaldalia_IAlgorithm_CreateResults(void *a, Set **r) {
  *r = NULL;
  if (a != algorithmName) return fail(INVALID_PARAMETER);
  Set *s = *r = new_set("Results");
  node(&s->value[0], "PixelsAbove", T_INTEGER, RO, "Pixels at or above the threshold");
  s->value[0].imax = 1ll << 62;
  node(&s->value[1], "MeanValue", T_FLOAT, RO, "Mean value of the input"); s->value[1].fmax = 255;
  return 1;
}
EXPORT int jaldalia_IAlgorithm_DestroyParams(void *a, Set *p) { (void)a; if (!p) return fail(INVALID_PARAMETER); free(p); return 1; }
EXPORT int jaldalia_IAlgorithm_DestroyResults(void *a, Set *r) { (void)a; if (!r) return fail(INVALID_PARAMETER); free(r); return 1; }
EXPORT int jaldalia_IAlgorithm_IsUsingSSE(void *a) { return a == algorithmName && usingSSE; }
EXPORT int jaldalia_IAlgorithm_IsUsingCUDA(void *a) { (void)a; return 0; }
EXPORT void jaldalia_IParams_GetINodeTreeHandle(Set *p, Tree **t) { *t = p ? &p->tree : NULL; }
EXPORT void jaldalia_IResults_GetINodeTreeHandle(Set *r, Tree **t) { *t = r ? &r->tree : NULL; }

/* Stands in for the user32.dll and shcore.dll functions the app declares with DllImport (window
   focus, monitors, DPI). There is one display, 1920x1080 at 96 DPI, as DisplayArea says in
   Microsoft.UI.Windowing.cs; no window is raised. WinUI.csproj builds this file as user32.dll and
   shcore.dll, which the runtime then finds beside the app. */
#include <stdint.h>

typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;

#define MONITOR_DEFAULTTONULL 0
#define DISPLAY ((void *)1)

static void *monitor_for(int32_t left, int32_t top, int32_t right, int32_t bottom, uint32_t flags)
{
    int on_display = left < 1920 && top < 1080 && right > 0 && bottom > 0;
    return on_display || flags != MONITOR_DEFAULTTONULL ? DISPLAY : 0;
}

void *MonitorFromPoint(POINT pt, uint32_t flags) { return monitor_for(pt.x, pt.y, pt.x + 1, pt.y + 1, flags); }
void *MonitorFromRect(const RECT *rect, uint32_t flags) { return monitor_for(rect->left, rect->top, rect->right, rect->bottom, flags); }
void *MonitorFromWindow(void *hwnd, uint32_t flags) { return DISPLAY; }

int32_t GetDpiForMonitor(void *monitor, int32_t dpiType, uint32_t *dpiX, uint32_t *dpiY)
{
    *dpiX = *dpiY = 96;
    return 0;
}

int32_t SetForegroundWindow(void *hwnd) { return 1; }
void *GetForegroundWindow(void) { return 0; }

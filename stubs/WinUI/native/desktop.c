/* Stands in for the user32.dll, shcore.dll and shell32.dll functions the app declares with
   DllImport (window focus and visibility, monitors, DPI, the tray icon's message window, its popup
   menu and Shell_NotifyIcon, the message box), and for Microsoft.WindowsAppRuntime.dll's
   WindowsAppRuntime_EnsureIsLoaded, which the Windows App SDK's auto-initializer calls. There is one display, 1920x1080 at 96 DPI, as
   DisplayArea says in Microsoft.UI.Windowing.cs. Nothing is drawn: windows, menus and the tray
   icon are kept as state, messages go straight to a window's procedure, and the Desktop* functions
   at the end let the host (stubs/Host) read the tray icon and the menu it shows. WinUI.csproj
   builds this file as user32.dll, shcore.dll, shell32.dll and Microsoft.WindowsAppRuntime.dll,
   which the runtime finds beside the app. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef intptr_t (*WNDPROC)(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam);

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

/* UTF-16 strings as the app passes them (CharSet.Unicode). */
static void copy16(uint16_t *to, const uint16_t *from, int size)
{
    int i = 0;
    for (; from && from[i] && i < size - 1; i++) to[i] = from[i];
    to[i] = 0;
}

static int equal16(const uint16_t *a, const uint16_t *b)
{
    while (*a && *a == *b) a++, b++;
    return *a == *b;
}

static void print16(const uint16_t *text)
{
    for (; text && *text; text++)
    {
        uint32_t c = *text;
        if (c < 0x80) putchar((int)c);
        else if (c < 0x800) putchar(0xC0 | (c >> 6)), putchar(0x80 | (c & 0x3F));
        else putchar(0xE0 | (c >> 12)), putchar(0x80 | ((c >> 6) & 0x3F)), putchar(0x80 | (c & 0x3F));
    }
}

/* Windows: the message windows the app creates (their procedure) and every window shown, hidden or
   brought to the foreground (the WinUI windows' handles come from WinRT.Interop.WindowNative). */
#define MAX_WINDOWS 64
#define SW_HIDE 0
#define SW_MINIMIZE 6
static struct { void *hwnd; WNDPROC proc; int visible, minimized; } windows[MAX_WINDOWS];
static struct { uint16_t name[128]; WNDPROC proc; } classes[16];
static uint16_t messages[16][64];
static intptr_t next_hwnd = 0x7F0000;
static void *foreground;

static int window_index(void *hwnd, int create)
{
    int free_slot = -1;
    for (int i = 0; i < MAX_WINDOWS; i++)
    {
        if (hwnd && windows[i].hwnd == hwnd) return i;
        if (!windows[i].hwnd && free_slot < 0) free_slot = i;
    }
    if (!create || free_slot < 0) return -1;
    memset(&windows[free_slot], 0, sizeof windows[free_slot]);
    windows[free_slot].hwnd = hwnd;
    return free_slot;
}

typedef struct
{
    uint32_t style; WNDPROC proc; int32_t classExtra, windowExtra;
    void *instance, *icon, *cursor, *background;
    const uint16_t *menuName, *className;
} WNDCLASSW;

int16_t RegisterClassW(const WNDCLASSW *windowClass)
{
    for (int i = 0; i < 16; i++)
        if (!classes[i].name[0])
        {
            copy16(classes[i].name, windowClass->className, 128);
            classes[i].proc = windowClass->proc;
            return (int16_t)(0xC000 + i);
        }
    return 0;
}

uint32_t RegisterWindowMessageW(const uint16_t *name)
{
    for (int i = 0; i < 16; i++)
    {
        if (!messages[i][0]) copy16(messages[i], name, 64);
        if (equal16(messages[i], name)) return 0xC100 + i;
    }
    return 0;
}

void *CreateWindowExW(uint32_t exStyle, const uint16_t *className, const uint16_t *windowName, uint32_t style,
    int32_t x, int32_t y, int32_t width, int32_t height, void *parent, void *menu, void *instance, void *param)
{
    for (int i = 0; i < 16; i++)
        if (classes[i].name[0] && equal16(classes[i].name, className))
        {
            void *hwnd = (void *)(next_hwnd += 0x10);
            int slot = window_index(hwnd, 1);
            if (slot < 0) return 0;
            windows[slot].proc = classes[i].proc;
            return hwnd;
        }
    return 0;
}

int32_t DestroyWindow(void *hwnd)
{
    int i = window_index(hwnd, 0);
    if (i < 0) return 0;
    windows[i].hwnd = 0;
    return 1;
}

intptr_t DefWindowProcW(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam) { return 0; }

/* Delivers a message to the window's procedure at once, as SendMessage does. */
intptr_t SendMessageW(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    int i = window_index(hwnd, 0);
    return i >= 0 && windows[i].proc ? windows[i].proc(hwnd, msg, wParam, lParam) : 0;
}

int32_t ShowWindow(void *hwnd, int32_t command)
{
    int i = hwnd ? window_index(hwnd, 1) : -1;
    if (i < 0) return 0;
    int was_visible = windows[i].visible;
    windows[i].visible = command != SW_HIDE;
    if (command != SW_HIDE) windows[i].minimized = command == SW_MINIMIZE;
    return was_visible;
}

int32_t IsWindowVisible(void *hwnd)
{
    int i = window_index(hwnd, 0);
    return i >= 0 && windows[i].visible;
}

int32_t SetForegroundWindow(void *hwnd)
{
    foreground = hwnd;
    return 1;
}

void *GetForegroundWindow(void) { return foreground; }

/* The pointer rests over the tray, at the display's bottom right. */
int32_t GetCursorPos(POINT *point)
{
    point->x = 1880;
    point->y = 1060;
    return 1;
}

/* An icon loads from a file that exists; its handle is 1 + its number. */
void *LoadImageW(void *instance, const uint16_t *name, uint32_t type, int32_t cx, int32_t cy, uint32_t flags)
{
    static intptr_t icons;
    char path[512];
    int i = 0;
    for (; name && name[i] && i < 511; i++) path[i] = name[i] < 0x80 ? (char)name[i] : '_';
    path[i] = 0;
    FILE *file = fopen(path, "rb");
    if (!file) return 0;
    fclose(file);
    return (void *)++icons;
}

/* Popup menus: their items, and the one TrackPopupMenuEx has shown until an item is chosen. */
#define MAX_MENUS 8
#define MAX_ITEMS 16
static struct { int used, count; struct { uintptr_t id; uint16_t text[64]; } items[MAX_ITEMS]; } menus[MAX_MENUS];
static intptr_t shown_menu;
static void *shown_owner;

void *CreatePopupMenu(void)
{
    for (int i = 0; i < MAX_MENUS; i++)
        if (!menus[i].used)
        {
            memset(&menus[i], 0, sizeof menus[i]);
            menus[i].used = 1;
            return (void *)(intptr_t)(i + 1);
        }
    return 0;
}

static int menu_index(void *menu)
{
    intptr_t i = (intptr_t)menu - 1;
    return i >= 0 && i < MAX_MENUS && menus[i].used ? (int)i : -1;
}

int32_t AppendMenu(void *menu, uint32_t flags, uintptr_t id, const uint16_t *text)
{
    int m = menu_index(menu);
    if (m < 0 || menus[m].count == MAX_ITEMS) return 0;
    menus[m].items[menus[m].count].id = id;
    copy16(menus[m].items[menus[m].count++].text, text, 64);
    return 1;
}

int32_t DestroyMenu(void *menu)
{
    int m = menu_index(menu);
    if (m < 0) return 0;
    menus[m].used = 0;
    if (shown_menu == m + 1) shown_menu = 0;
    return 1;
}

/* Shows the menu; the item the user picks comes to the owner window as WM_COMMAND. */
int32_t TrackPopupMenuEx(void *menu, uint32_t flags, int32_t x, int32_t y, void *owner, void *params)
{
    if (menu_index(menu) < 0) return 0;
    shown_menu = (intptr_t)menu;
    shown_owner = owner;
    return 1;
}

int32_t GetMenuItemCount(void *menu)
{
    int m = menu_index(menu);
    return m < 0 ? -1 : menus[m].count;
}

uint32_t GetMenuItemID(void *menu, int32_t position)
{
    int m = menu_index(menu);
    return m < 0 || position < 0 || position >= menus[m].count ? (uint32_t)-1 : (uint32_t)menus[m].items[position].id;
}

/* By position (MF_BYPOSITION), as the host reads the shown menu. */
int32_t GetMenuStringW(void *menu, uint32_t position, uint16_t *text, int32_t size, uint32_t flags)
{
    int m = menu_index(menu);
    if (m < 0 || position >= (uint32_t)menus[m].count || size <= 0) return 0;
    copy16(text, menus[m].items[position].text, size);
    int length = 0;
    while (text[length]) length++;
    return length;
}

/* Writes the box to the output and answers as its OK button would (IDOK). */
int32_t MessageBox(void *hwnd, const uint16_t *text, const uint16_t *caption, uint32_t type)
{
    fputs("(message box) ", stdout);
    print16(caption);
    fputs(": ", stdout);
    print16(text);
    putchar('\n');
    fflush(stdout);
    return 1;
}

/* The tray: the icons added with Shell_NotifyIcon (NOTIFYICONDATAW up to its tool tip). */
typedef struct
{
    uint32_t size; void *hwnd; uint32_t id, flags, callbackMessage; void *icon; uint16_t tip[128];
} NOTIFYICONDATAW;

#define NIM_ADD 0
#define NIM_MODIFY 1
#define NIM_DELETE 2
#define NIF_MESSAGE 1
#define NIF_ICON 2
#define NIF_TIP 4
static struct { int used; void *hwnd; uint32_t id, callbackMessage; void *icon; uint16_t tip[128]; } tray[4];

int32_t Shell_NotifyIcon(uint32_t command, const NOTIFYICONDATAW *data)
{
    int found = -1, free_slot = -1;
    for (int i = 0; i < 4; i++)
    {
        if (tray[i].used && tray[i].hwnd == data->hwnd && tray[i].id == data->id) found = i;
        if (!tray[i].used && free_slot < 0) free_slot = i;
    }
    if (command == NIM_ADD)
    {
        if (found >= 0 || free_slot < 0) return 0;
        found = free_slot;
        memset(&tray[found], 0, sizeof tray[found]);
        tray[found].used = 1;
        tray[found].hwnd = data->hwnd;
        tray[found].id = data->id;
    }
    else if (found < 0)
        return 0;
    if (command == NIM_DELETE)
    {
        tray[found].used = 0;
        return 1;
    }
    if (command == NIM_ADD || command == NIM_MODIFY)
    {
        if (data->flags & NIF_MESSAGE) tray[found].callbackMessage = data->callbackMessage;
        if (data->flags & NIF_ICON) tray[found].icon = data->icon;
        if (data->flags & NIF_TIP) copy16(tray[found].tip, data->tip, 128);
    }
    return 1;
}

/* For the host: the tray icon (its window, callback message, icon and tool tip), 0 when none. */
int32_t DesktopTrayIcon(void **hwnd, uint32_t *callbackMessage, void **icon, uint16_t *tip)
{
    for (int i = 0; i < 4; i++)
        if (tray[i].used)
        {
            *hwnd = tray[i].hwnd;
            *callbackMessage = tray[i].callbackMessage;
            *icon = tray[i].icon;
            copy16(tip, tray[i].tip, 128);
            return 1;
        }
    return 0;
}

/* For the host: the menu shown and its owner window; closing it (close != 0) forgets it, as a
   click on an item or outside the menu does. */
void *DesktopShownMenu(void **owner, int32_t close)
{
    intptr_t menu = shown_menu;
    *owner = shown_owner;
    if (close) shown_menu = 0, shown_owner = 0;
    return (void *)menu;
}

/* Microsoft.WindowsAppRuntime.dll: the Windows App SDK's auto-initializer (003's src/Microsoft)
   makes sure the runtime is loaded when the app's module starts; this one is, so it answers S_OK. */
int32_t WindowsAppRuntime_EnsureIsLoaded(void) { return 0; }

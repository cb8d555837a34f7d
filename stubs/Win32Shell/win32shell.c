/*
 * Stand-in for the Windows user32 and Shell32 entry points that 008_SeltanoToolLib calls, for
 * running under Mono, where those DLLs do not exist. Mono loads it in their place through
 * SeltanoToolLib.dll.config, which Win32Shell.targets writes. There is no window manager message
 * queue to post to here: SendMessage handles nothing. There is no icon art either: for an index of
 * 0 or more, ExtractIconEx hands back blank (transparent) placeholder icons, 32x32 in the large
 * array and 16x16 in the small one. Under Mono an icon handle is a GDI+ bitmap, so they are made
 * with libgdiplus, and DestroyIcon frees them there. A negative index (a resource id) finds none.
 */
#include <stdint.h>

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipDisposeImage(void *image);

intptr_t SendMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

static void *PlaceholderIcon(int size)
{
    void *bitmap = 0;
    return GdipCreateBitmapFromScan0(size, size, 0, PIXEL_FORMAT_32BPP_ARGB, 0, &bitmap) == 0 ? bitmap : 0;
}

int ExtractIconEx(const void *file, int index, void **large, void **small, int count)
{
    (void)file;
    if (index < 0)
        return 0;
    for (int i = 0; i < count; i++)
    {
        if (large)
            large[i] = PlaceholderIcon(32);
        if (small)
            small[i] = PlaceholderIcon(16);
    }
    return count;
}

int DestroyIcon(void *hIcon)
{
    return GdipDisposeImage(hIcon) == 0;
}

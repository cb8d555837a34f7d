/*
 * Stand-in for the Windows user32 and Shell32 entry points that 008_SeltanoToolLib calls, for
 * running under Mono, where those DLLs do not exist. Mono loads it in their place through
 * SeltanoToolLib.dll.config, which Win32Shell.targets writes. There is no window manager message queue to post to and no icon
 * resources to extract here: SendMessage handles nothing and ExtractIconEx finds no icons.
 */
#include <stdint.h>

intptr_t SendMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}

int ExtractIconEx(const void *file, int index, void **large, void **small, int count)
{
    (void)file; (void)index; (void)large; (void)small; (void)count;
    return 0;
}

int DestroyIcon(void *hIcon)
{
    (void)hIcon;
    return 1;
}

/* Stand-in for coredll.dll, the Windows Mobile device's system library, with the three functions
   that ShortenMobile's NativeMethods calls. Built into libcoredll.so beside ShortenMobile.exe,
   where Mono finds it for DllImport("coredll.dll"). */
#include <stdio.h>
#include <string.h>

/* There is no device window to minimize; the app's own code blanks the title. */
int ShowWindow(void *hWnd, int nCmdShow)
{
    return 1;
}

/* Writes a shortcut file in the device's form "LENGTH#TARGET"; returns 0 when it can't. */
int SHCreateShortcut(const char *szShortcut, const char *szTarget)
{
    FILE *file = fopen(szShortcut, "w");
    if (file == NULL)
        return 0;
    fprintf(file, "%d#%s", (int)strlen(szTarget), szTarget);
    fclose(file);
    return 1;
}

/* The stand-in device's screen has 96 dpi (index 88 is LOGPIXELSX). */
int GetDeviceCaps(void *hdc, int nIndex)
{
    return nIndex == 88 ? 96 : 0;
}

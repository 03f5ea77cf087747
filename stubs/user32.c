/* A plain stand-in for SystemParametersInfo of Windows' user32.dll: Linux has no Windows desktop to set
   the wallpaper on, so this prints the action and the path that it was handed and reports success.
   Built with gcc into libuser32.so, which Mono finds beside the program for "user32.dll". */
#include <stdio.h>

int SystemParametersInfo(int action, int param, const char *value, int flags)
{
	printf("SystemParametersInfo: action %d, path %s\n", action, value ? value : "");
	fflush(stdout);
	return 1;
}

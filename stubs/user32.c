/* Stand-in for the Windows desktop's user32.dll: SystemParametersInfo only prints
   what the program asks the desktop to show (action 20 sets the wallpaper). */
#include <stdio.h>

int SystemParametersInfo(int action, int param, const char *path, int flags)
{
	printf("SystemParametersInfo %d %s\n", action, path ? path : "");
	fflush(stdout);
	return 1;
}

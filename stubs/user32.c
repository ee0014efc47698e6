/* Stand-in for the one call ChessBoard makes into Windows' user32.dll, built into libuser32.so
   for Mono. It plays no sound: MessageBeep writes a BEL to standard error and reports success. */
#include <stdio.h>

int MessageBeep(int type)
{
	fputc('\a', stderr);
	return 1;
}

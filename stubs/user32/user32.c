/* Stand-in for the desktop's user32.dll: MessageBeep writes the BEL character to standard
   output and returns nonzero. */
#include <unistd.h>

int MessageBeep(unsigned int uType)
{
	return write(1, "\a", 1) == 1;
}

/* Stand-in for ITCImager.DLL, the imager's native library: it holds the illumination level,
   which the Imager stand-in writes and the form reads back through ITCGetIllumLevel. */

static int s_IllumLevel = 7;

void ITCGetIllumLevel(int *iLevel)
{
	*iLevel = s_IllumLevel;
}

void ITCSetIllumLevel(int iLevel)
{
	s_IllumLevel = iLevel;
}

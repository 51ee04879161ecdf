/* Stand-in for DXC, the native renderer, sound and input library that the client calls through
   [DllImport("DXC")] (001_Tribes/src/ClientGUI1.DXC.cs). The real library is not rebuilt.
   This one keeps the video size InitDX is given and then answers ready; sound, tiles and input
   do nothing and no key is ever down. TribesClient.csproj builds it into libDXC.so.
   C# bool is marshalled as a 4-byte BOOL, hence int. */

static volatile int width, height, ready;

void InitDX(int hwnd, int hwnd2, int w, int h, int fullscreen, int adapter)
{
	width = w;
	height = h;
	ready = 1;
}

int GetReady(void) { return ready; }
int GetVideoWidth(void) { return width; }
int GetVideoHeight(void) { return height; }

void InitDirectSound(int hwnd) {}
void FreeDirectSound(void) {}
void PlayLobbySound(int nr) {}
void PlayCSound(int nr, int freq, int pan, int volume, int loop) {}

void ClearTiles(void) {}
void AddTile(float x, float y, float z, int tile, int w, int h, int step48, float zoom) {}
void FlushTiles(int flag, float zoom, int mix, int mix2, int mix3) {}

void InitializeInputDevices(void) {}
void ReadImmediateData(void) {}
int CheckKey(int dik) { return 0; }
void FreeDirectInput(void) {}
void CloseDX(void) {}

using System.Runtime.InteropServices;

namespace Tribes
{
	public partial class ClientGUI1
	{
		[DllImport("DXC")]
		public static extern void InitDX(int hwnd, int hwnd2, int width, int height, bool fullscreen, int adapter);
		[DllImport("DXC")]
		public static extern bool GetReady();
		[DllImport("DXC")]
		public static extern void InitDirectSound(int hwnd);
		[DllImport("DXC")]
		public static extern void FreeDirectSound();
		[DllImport("DXC")]
		public static extern void PlayCSound(int nr, int freq, int pan, int volume, bool loop);
		[DllImport("DXC")]
		public static extern int GetVideoWidth();
		[DllImport("DXC")]
		public static extern int GetVideoHeight();
		[DllImport("DXC")]
		public static extern void ClearTiles();
		[DllImport("DXC")]
		public static extern void AddTile(float x, float y, float z, int tile, int w, int h, bool step48, float zoom);
		[DllImport("DXC")]
		public static extern void FlushTiles(bool flag, float zoom, int mix, int mix2, int mix3);
		[DllImport("DXC")]
		public static extern void ReadImmediateData();
		[DllImport("DXC")]
		public static extern bool CheckKey(int dik);
		[DllImport("DXC")]
		public static extern void InitializeInputDevices();
		[DllImport("DXC")]
		public static extern void FreeDirectInput();
		[DllImport("DXC", EntryPoint = "CloseDX")]
		private static extern void DXCloseDX();

		public void CloseDX()
		{
			DXCloseDX();
		}
	}
}

// Stand-in for the game's servers: framing through the project's own GameSocket helpers (12-byte header).
using System.IO;

namespace GameServer
{
	public static class Wire
	{
		public static byte[] Frame(int id, ByteBuffer body) { return GameSocket.Frame(id, body); }

		public static bool Read(Stream s, out int id, out ByteBuffer[] body)
		{
			byte[] bytes;
			body = null;
			if (!GameSocket.ReadFrame(s, out id, out bytes)) return false;
			var b = new ByteBuffer();
			b.put(bytes, 0, bytes.Length);
			body = new[] { b };
			return true;
		}
	}
}

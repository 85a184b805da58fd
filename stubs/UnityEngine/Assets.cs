// Stand-in for the Unity engine's asset types (audio clips, sprites, textures, animator controllers, asset bundles): blank assets that keep their values.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object { }

    public class Texture : Object {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture {
        byte[] rgba;

        public Texture2D() : this(8, 8) { }
        public Texture2D(int width, int height) { base.width = width; base.height = height; }

        public override int width { get { return base.width; } set { } }
        public override int height { get { return base.height; } set { } }

        byte[] Pixels { get { return rgba ?? (rgba = new byte[Math.Max(0, width) * Math.Max(0, height) * 4]); } }

        // Nothing is drawn, so the screen reads as opaque black.
        public void ReadPixels(Rect source, int destX, int destY) {
            byte[] p = Pixels;
            int w = (int)source.width, h = (int)source.height;
            for (int y = destY; y < destY + h && y < height; y++)
                for (int x = destX; x < destX + w && x < width; x++) {
                    if (x < 0 || y < 0) continue;
                    int i = (y * width + x) * 4;
                    p[i] = 0; p[i + 1] = 0; p[i + 2] = 0; p[i + 3] = 255;
                }
        }
        /// <summary>
        /// Uploads nothing here; in Unity it sends the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
        public bool Resize(int width, int height) { base.width = width; base.height = height; rgba = null; return true; }

        // A real PNG (8-bit RGBA) of the pixel buffer.
        public byte[] EncodeToPNG() {
            var raw = new MemoryStream();
            byte[] p = Pixels;
            for (int y = height - 1; y >= 0; y--) {
                raw.WriteByte(0);
                raw.Write(p, y * width * 4, width * 4);
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);

            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            WriteInt(ihdr, 0, width); WriteInt(ihdr, 4, height);
            ihdr[8] = 8; ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Takes the size from PNG data; the pixels stay blank. Other data leaves the texture unchanged and returns false.
        public bool LoadImage(byte[] data) {
            // Only a PNG signature is accepted, and the size is read from its IHDR header at bytes
            // 16 and 20; Unity also decodes JPEG data.
            if (data == null || data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
            Resize(ReadInt(data, 16), ReadInt(data, 20));
            return true;
        }

        static void WriteInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static int ReadInt(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }

        static void WriteChunk(Stream s, string type, byte[] data) {
            var head = new byte[4];
            WriteInt(head, 0, data.Length);
            s.Write(head, 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = Crc(Crc(0xFFFFFFFFu, typeBytes), data) ^ 0xFFFFFFFFu;
            WriteInt(head, 0, (int)crc);
            s.Write(head, 0, 4);
        }

        static uint[] crcTable;
        static uint Crc(uint crc, byte[] data) {
            if (crcTable == null) {
                var t = new uint[256];
                for (uint n = 0; n < 256; n++) {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                crcTable = t;
            }
            foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc;
        }
    }

    public class Sprite : Object {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
            return new Sprite {
                texture = texture,
                rect = rect,
                pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y),
                pixelsPerUnit = pixelsPerUnit,
                name = texture != null ? texture.name : ""
            };
        }
    }
}

namespace UnityEngine {
    // A downloaded art bundle: art is blank here, so a bundle file that exists loads with no assets in it.
    public class AssetBundle : Object {
        public static AssetBundle LoadFromFile(string path) {
            // Any existing file counts as a bundle here, where Unity returns null for a file that
            // isn't a valid bundle.
            return System.IO.File.Exists(path) ? new AssetBundle { name = System.IO.Path.GetFileName(path) } : null;
        }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
    }
}

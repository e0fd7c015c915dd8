// Stand-in for the game's server (not a rebuild of it): the client's byte format.
// A packet is [int32 big-endian length][body]. Inside a body numbers are little-endian and a
// string is [int32 LE byte length][UTF-8 bytes][00 00] (NetManager.cs DataReader/DataWriter,
// UnitySocket.cs).
using System;
using System.IO;
using System.Text;

namespace GameServerStandIn
{
    /// <summary>Reads a body the way the client's DataWriter wrote it.</summary>
    public class BodyReader
    {
        private readonly byte[] buf;
        private int off;

        public BodyReader(byte[] body) { buf = body; }

        public bool AtEnd { get { return off >= buf.Length; } }

        public int ReadByte()
        {
            Need(1);
            return buf[off++];
        }

        public short ReadInt16()
        {
            Need(2);
            short v = (short)(buf[off] | (buf[off + 1] << 8));
            off += 2;
            return v;
        }

        public int ReadInt32()
        {
            Need(4);
            int v = buf[off] | (buf[off + 1] << 8) | (buf[off + 2] << 16) | (buf[off + 3] << 24);
            off += 4;
            return v;
        }

        /// <summary>[int32 LE length][UTF-8][two bytes, skipped].</summary>
        public string ReadString()
        {
            int len = ReadInt32();
            if (len < 0) throw new InvalidDataException("negative string length " + len);
            Need(len);
            string s = Encoding.UTF8.GetString(buf, off, len);
            off += len;
            off = Math.Min(buf.Length, off + 2);
            return s;
        }

        private void Need(int n)
        {
            if (off + n > buf.Length) throw new InvalidDataException("body too short");
        }
    }

    /// <summary>Builds a body the way the client's DataReader reads it.</summary>
    public class BodyWriter
    {
        private readonly MemoryStream ms = new MemoryStream();

        public BodyWriter Byte(int v) { ms.WriteByte((byte)(v & 0xFF)); return this; }

        public BodyWriter Int16(short v)
        {
            ms.WriteByte((byte)(v & 0xFF));
            ms.WriteByte((byte)((v >> 8) & 0xFF));
            return this;
        }

        public BodyWriter Int32(int v)
        {
            for (int i = 0; i < 4; i++) ms.WriteByte((byte)((v >> (8 * i)) & 0xFF));
            return this;
        }

        public BodyWriter String(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? string.Empty);
            Int32(b.Length);
            ms.Write(b, 0, b.Length);
            ms.WriteByte(0);
            ms.WriteByte(0);
            return this;
        }

        public byte[] ToArray() { return ms.ToArray(); }
    }

    public static class Framing
    {
        /// <summary>Reads one packet body; null when the peer closed the connection.</summary>
        public static byte[] ReadPacket(Stream s)
        {
            byte[] head = ReadExactly(s, 4);
            if (head == null) return null;
            int len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            if (len <= 0 || len > 16 * 1024 * 1024) throw new InvalidDataException("bad packet length " + len);
            byte[] body = ReadExactly(s, len);
            if (body == null) throw new EndOfStreamException("connection closed inside a packet");
            return body;
        }

        /// <summary>Writes [int32 BE length][body] in one write.</summary>
        public static void WritePacket(Stream s, byte[] body)
        {
            byte[] p = new byte[body.Length + 4];
            p[0] = (byte)(body.Length >> 24);
            p[1] = (byte)(body.Length >> 16);
            p[2] = (byte)(body.Length >> 8);
            p[3] = (byte)body.Length;
            Array.Copy(body, 0, p, 4, body.Length);
            s.Write(p, 0, p.Length);
            s.Flush();
        }

        private static byte[] ReadExactly(Stream s, int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0)
                {
                    if (got == 0) return null;
                    throw new EndOfStreamException("connection closed inside a packet");
                }
                got += r;
            }
            return b;
        }
    }
}

// Stand-in for the marshallers of the Ixvera.Proglibs.Ipc2 runtime, which is outside code and not
// in this repository. Each SizeOf gives exactly the bytes its Encode writes, in little-endian
// order; a string is an int byte count (-1 for null) followed by its UTF-8 bytes.
namespace Ixvera.Proglibs.Ipc2
{
    using System.IO;
    using System.Text;

    public static class IntMarshaller
    {
        public static int SizeOf(int value) { return sizeof(int); }
        public static void Encode(BinaryWriter toSend, int value, ConnectionHandler ch) { toSend.Write(value); }
        public static int Decode(BinaryReader data, ConnectionHandler ch) { return data.ReadInt32(); }
    }

    public static class ByteMarshaller
    {
        public static int SizeOf(byte value) { return sizeof(byte); }
        public static void Encode(BinaryWriter toSend, byte value, ConnectionHandler ch) { toSend.Write(value); }
        public static byte Decode(BinaryReader data, ConnectionHandler ch) { return data.ReadByte(); }
    }

    public static class LongMarshaller
    {
        public static int SizeOf(long value) { return sizeof(long); }
        public static void Encode(BinaryWriter toSend, long value, ConnectionHandler ch) { toSend.Write(value); }
        public static long Decode(BinaryReader data, ConnectionHandler ch) { return data.ReadInt64(); }
    }

    public static class DoubleMarshaller
    {
        public static int SizeOf(double value) { return sizeof(double); }
        public static void Encode(BinaryWriter toSend, double value, ConnectionHandler ch) { toSend.Write(value); }
        public static double Decode(BinaryReader data, ConnectionHandler ch) { return data.ReadDouble(); }
    }

    public static class StringMarshaller
    {
        public static int SizeOf(string value)
        {
            return sizeof(int) + (value == null ? 0 : Encoding.UTF8.GetByteCount(value));
        }

        public static void Encode(BinaryWriter toSend, string value, ConnectionHandler ch)
        {
            if (value == null)
            {
                toSend.Write(-1);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            toSend.Write(bytes.Length);
            toSend.Write(bytes);
        }

        public static string Decode(BinaryReader data, ConnectionHandler ch)
        {
            int length = data.ReadInt32();
            if (length < 0)
            {
                return null;
            }
            byte[] bytes = data.ReadBytes(length);
            if (bytes.Length < length)
            {
                throw new EndOfStreamException("String runs past the end of the message");
            }
            return Encoding.UTF8.GetString(bytes);
        }
    }
}

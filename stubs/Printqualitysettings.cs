// Stand-in for the Printqualitysettings interface binding, which is outside code and not in this
// repository. It has only what Flogi uses: the brokers interface that Flogi's extends, and the
// enums Flogi's log calls carry, each with a marshaller that sends it as an int.
namespace Ixvera.IFace.Printqualitysettings
{
    using System.IO;
    using Ixvera.Proglibs.Ipc2;

    public interface IInterfaceBrokers
    {
    }

    public enum RenderingIntent { Perceptual, RelativeColorimetric, Saturation, AbsoluteColorimetric };

    public enum OverruleEmbeddedProfileIntent { No, Yes };

    public enum ForceBlackOverprint { Off, On };

    public enum ImageMoireReduction { Off, On };

    public enum BlackpointCompensation { Off, On };

    public static class RenderingIntentMarshaller
    {
        public static int SizeOf(RenderingIntent value) { return sizeof(int); }
        public static void Encode(BinaryWriter toSend, RenderingIntent value, ConnectionHandler ch) { toSend.Write((int) value); }
        public static RenderingIntent Decode(BinaryReader data, ConnectionHandler ch) { return (RenderingIntent) data.ReadInt32(); }
    }

    public static class OverruleEmbeddedProfileIntentMarshaller
    {
        public static int SizeOf(OverruleEmbeddedProfileIntent value) { return sizeof(int); }
        public static void Encode(BinaryWriter toSend, OverruleEmbeddedProfileIntent value, ConnectionHandler ch) { toSend.Write((int) value); }
        public static OverruleEmbeddedProfileIntent Decode(BinaryReader data, ConnectionHandler ch) { return (OverruleEmbeddedProfileIntent) data.ReadInt32(); }
    }

    public static class ForceBlackOverprintMarshaller
    {
        public static int SizeOf(ForceBlackOverprint value) { return sizeof(int); }
        public static void Encode(BinaryWriter toSend, ForceBlackOverprint value, ConnectionHandler ch) { toSend.Write((int) value); }
        public static ForceBlackOverprint Decode(BinaryReader data, ConnectionHandler ch) { return (ForceBlackOverprint) data.ReadInt32(); }
    }

    public static class ImageMoireReductionMarshaller
    {
        public static int SizeOf(ImageMoireReduction value) { return sizeof(int); }
        public static void Encode(BinaryWriter toSend, ImageMoireReduction value, ConnectionHandler ch) { toSend.Write((int) value); }
        public static ImageMoireReduction Decode(BinaryReader data, ConnectionHandler ch) { return (ImageMoireReduction) data.ReadInt32(); }
    }

    public static class BlackpointCompensationMarshaller
    {
        public static int SizeOf(BlackpointCompensation value) { return sizeof(int); }
        public static void Encode(BinaryWriter toSend, BlackpointCompensation value, ConnectionHandler ch) { toSend.Write((int) value); }
        public static BlackpointCompensation Decode(BinaryReader data, ConnectionHandler ch) { return (BlackpointCompensation) data.ReadInt32(); }
    }
}

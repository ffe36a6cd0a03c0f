// Stand-in for the Ixvera.Proglibs.Dus diagnostics library, which is outside code and not in this
// repository. It has only the members that Flogi calls: a failed Assert and Fatal throw an
// exception that carries the message.
namespace Ixvera.Proglibs.Dus
{
    using System;

    public static class Dus
    {
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }

        public static void Assert(bool condition, string message, string category, string file, int line, string function)
        {
            Assert(condition, message + " (" + category + ", " + function + ")");
        }

        public static void Fatal(string message)
        {
            throw new InvalidOperationException(message);
        }
    }
}

// The library's start. `server` registers an IFlog that prints every call and hands it on to the
// registered callback, until its input ends. `client [host]` connects, registers a callback that
// prints what comes back, and turns each line of its input into the IFlog call it names.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Ixvera.IFace.Flogi;

namespace Flogi.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                if (args.Length == 1 && args[0] == "server")
                {
                    FlogConnector.RegisterServer(DispatchProxy.Create<IFlog, Printer>());
                    Console.WriteLine("FLOGI server registered; it stops when its input ends.");
                    while (Console.ReadLine() != null)
                    {
                    }
                    FlogConnector.UnregisterServer();
                    return 0;
                }
                if (args.Length >= 1 && args.Length <= 2 && args[0] == "client")
                {
                    IFlog flog = FlogConnector.Connect(args.Length == 2 ? args[1] : null);
                    flog.RegisterCallback(DispatchProxy.Create<IFlogCallback, Printer>());
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        try
                        {
                            Call(flog, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
                        }
                    }
                    flog.UnregisterCallback();
                    FlogConnector.Disconnect(flog);
                    return 0;
                }
                Console.Error.WriteLine("usage: Example server | Example client [host]");
                return 2;
            }
            catch (Exception e)
            {
                // No server answers, the server went away, or the server's port is taken.
                Console.Error.WriteLine("error: " + e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Makes the IFlog call that words name: the method, then one word for each argument.
        /// </summary>
        static void Call(IFlog flog, string[] words)
        {
            if (words.Length == 0)
            {
                return;
            }
            MethodInfo method = typeof(IFlog).GetMethod(words[0]);
            if (method == null)
            {
                throw new ArgumentException("no IFlog call named " + words[0]);
            }
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length != words.Length - 1)
            {
                throw new ArgumentException(method.Name + " takes " + parameters.Length + " arguments: " +
                    string.Join(" ", parameters.Select(p => p.ParameterType.Name + ":" + p.Name)));
            }
            method.Invoke(flog, parameters.Select((p, i) => Parse(p.ParameterType, words[i + 1])).ToArray());
        }

        static object Parse(Type type, string word)
        {
            if (type.IsEnum)
            {
                if (!Enum.IsDefined(type, word))
                {
                    throw new FormatException(word + " is not one of " + type.Name + ": " + string.Join(" ", Enum.GetNames(type)));
                }
                return Enum.Parse(type, word);
            }
            return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Prints every call it gets. As the server's IFlog it keeps the callback that RegisterCallback
    /// hands it and hands each log call on to that callback's matching CallbackLog* method.
    /// </summary>
    public class Printer : DispatchProxy
    {
        IFlogCallback mCallback;

        protected override object Invoke(MethodInfo method, object[] args)
        {
            Console.WriteLine(method.Name + "(" + string.Join(", ", args) + ")");
            if (method.Name == nameof(IFlog.RegisterCallback))
            {
                mCallback = (IFlogCallback) args[0];
            }
            else if (method.Name == nameof(IFlog.UnregisterCallback))
            {
                mCallback = null;
            }
            else if (mCallback != null)
            {
                typeof(IFlogCallback).GetMethod("Callback" + method.Name).Invoke(mCallback, args);
            }
            return null;
        }
    }
}

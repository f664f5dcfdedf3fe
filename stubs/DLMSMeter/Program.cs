// Stand-in for a DLMS meter reached over TCP/IP (the TCP wrapper, as the add-meter dialog connects on port 4059):
// listens on 127.0.0.1:4059 and answers from the objects of its data file, keeping what it is sent (SET);
// each request and its answer are shown, one line each.
//   DLMSMeter.exe [data file]      (default Prometer100.txt beside the program)
// The data file, one entry a line ('#' starts a comment):
//   password <hex>                           a low-level password it accepts (one line each)
//   key <client address> <hex>               the high-level key (AES-128) of the association of that client
//                                            address, i.e. of one access level (one line each)
//   <OBIS> <class> <attribute> <hex>         an object's attribute, its value A-XDR encoded (type tag first)
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace DLMSMeter
{
    public static class Program
    {
        private const int Port = 4059;

        private static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : "Prometer100.txt";
            if (!File.Exists(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            MeterResponder meter = Start(file, Port);
            meter.Log = Console.Out;
            Console.WriteLine("DLMS meter stand-in on 127.0.0.1:{0}, {1} objects from {2}", Port, meter.Objects.Count, file);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>A meter on 127.0.0.1:aPort (a free port when 0) with the passwords, keys and objects of aFile.</summary>
        public static MeterResponder Start(string aFile, int aPort)
        {
            string[][] lines = File.ReadAllLines(aFile).Select(l => l.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(f => f.Length > 0).ToArray();
            byte[][] passwords = lines.Where(f => f[0] == "password").Select(f => Hex(f[1])).ToArray();

            MeterResponder meter = new MeterResponder(false, passwords[0], new byte[0], aPort);
            meter.Passwords.AddRange(passwords.Skip(1));
            foreach (string[] fields in lines.Where(f => f[0] == "key"))
                meter.Keys[int.Parse(fields[1])] = Hex(fields[2]);
            foreach (string[] fields in lines.Where(f => f.Length == 4))
                meter.Objects[fields[1] + "/" + fields[0] + "/" + fields[2]] = Hex(fields[3]);
            return meter;
        }

        private static byte[] Hex(string aText)
        {
            return Enumerable.Range(0, aText.Length / 2).Select(i => byte.Parse(aText.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
        }
    }
}

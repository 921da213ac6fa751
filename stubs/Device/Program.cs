// Stand-in for the phone: starts the app and takes one command a line on standard input,
// printing the screen after each (README: "The device stand-in").
using System;

namespace FenmeVia.Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var phone = new Phone();
            Console.WriteLine(phone.Start());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                if (line == "quit") break;
                Console.WriteLine(phone.Execute(line));
            }
            return 0;
        }
    }
}

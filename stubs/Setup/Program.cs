// Stand-in for Setup.exe, the product's installer, which SGXLauncher starts from its own folder
// and which can't be had here: prints each argument it receives, then waits for Enter.
using System;

class Program
{
    static void Main(string[] args)
    {
        foreach (string arg in args)
        {
            Console.WriteLine("[" + arg + "]");
        }
        Console.ReadLine();
    }
}

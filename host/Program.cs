/*
 * Loads the scene named by the first argument, or Main by default, then runs stdin lines until
 * input ends or a quit command arrives.
 */
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "Main");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}

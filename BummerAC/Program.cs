/*
 * Program entry point: control passes to Startup.Start from the Core namespace whatever
 * command-line arguments arrive.
 */
using BummerAC.Core;
using System;

namespace BummerAC
{
    class Program
    {
        /// <summary>
        /// The arguments are read only for their count and are never passed on to Startup.Start.
        /// </summary>
        public static void Main(string[] args)
        {
            if(args.Length == 2)
            {
                var x = Guid.NewGuid();
                string y = Guid.NewGuid().ToString().ToLower();
            }

            // Runs for any argument count, including none.
            Startup.Start();
        }
    }
}

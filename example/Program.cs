/*
 * Treats its four arguments as company folder, username, password and account reference, and
 * reports each outcome through the exit code.
 */
using System;

namespace SDOv17.Example
{
    // Connects to a Sage 50 company, finds a customer, prints its NAME and BALANCE, and disconnects.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: SDOv17.Example.exe <company folder> <username> <password> <account ref>");
                // Exit code 2 means wrong usage, 1 means a failed connect or an unknown customer,
                // and 0 means both fields were printed.
                return 2;
            }

            SDO sdo = new SDO();
            if (!sdo.Connect(args[0], args[1], args[2], "SDOv17.Example"))
            {
                Console.WriteLine("Connect to " + args[0] + " failed");
                return 1;
            }

            // This is only reached after a successful connect, so the finally block disconnects on
            // every later path, including the early return for a missing customer.
            try
            {
                CustomerData customer = sdo.GetCustomer();
                if (!customer.Find(args[3], false))
                {
                    Console.WriteLine("No customer " + args[3]);
                    return 1;
                }
                Console.WriteLine("NAME: " + customer.GetField("NAME"));
                Console.WriteLine("BALANCE: " + customer.GetField("BALANCE"));
                return 0;
            }
            finally
            {
                sdo.Disconnect();
            }
        }
    }
}

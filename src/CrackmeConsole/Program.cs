/*
 * Prompts for a key, checks it with validate.validateKey and prints the verdict, then waits for a
 * keypress before exiting.
 */
using System;

namespace crackme
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.Write("Insert key: ");
            // At end of input this is null, which validateKey rejects because null never equals
            // the literal.
            string key = Console.ReadLine();
            validate va = new validate();
            if (va.validateKey(key))
            {
                Console.WriteLine("You can validate using this password");
                Console.ReadKey();
            }
            else
            {
                Console.WriteLine("Invalid password");
                Console.ReadKey();
            }
            
            
        }
    }
}

/*
 * Parses the command line, runs either a test or one of four launcher actions, and turns the
 * boolean outcome into the process exit code. The first argument picks the mode. For every mode
 * except -test, the second and third arguments are stored in shared system variables before any
 * launcher is created. Exceptions from the work are written to standard output, to standard error
 * and to the trace log. The manager is then stopped in its own guarded block, so a failure there
 * still reaches the exit call.
 */
using System;

namespace IPSxConsole
{
    class Program
    {
        static int Main(string[] args)
        {
            // Stays false unless a mode ran and reported success, so usage output, unmatched
            // argument lists and exceptions all end with exit code 1.
            bool res = false;

            try
            {
                if (args.Length > 0 && args[0] == "-test") // -test [-v] [Nom du projet]
                {
                    string name = null;
                    bool verbose = false;

                    // Options after -test are scanned in any order. Every -v, matched
                    // case-insensitively, turns on verbose output, and the first other argument
                    // becomes the name; further extra arguments are ignored. For example, -test
                    // Foo -v gives name Foo with verbose on.
                    for (int i = 1; i < args.Length; i++)
                    {
                        if (args[i].Equals("-v", StringComparison.InvariantCultureIgnoreCase))
                        {
                            verbose = true;
                        }
                        else if (name == null)
                        {
                            name = args[i];
                        }
                    }

                    var tester = new Tester(verbose);

                    res = tester.Test(name);
                }
                else if (args.Length < 4)
                {
                    Console.WriteLine("IPSxConsole");
                }
                else
                {
                    IPSxCore.SystemVariables.ApplicationName = args[1];
                    IPSxCore.SystemVariables.AppRootDir = args[2];

                    // Importing office documents is turned on only for these exact, case-sensitive
                    // root directory or application name values.
                    if ((IPSxCore.SystemVariables.AppRootDir == "IPS12") || (IPSxCore.SystemVariables.AppRootDir == "beltaRix Capture") || (IPSxCore.SystemVariables.ApplicationName == "IRISPowerscan 12 Server"))
                    {
                        IPSxCore.SystemVariables.ImportOffice = true;
                    }

                    // Each mode needs an exact argument count, so a known switch with the wrong
                    // count falls through to the next test.
                    if (args.Length == 4 && args[0] == "-capture") // -capture "<application name>" "<root directory>" "<project id>"
                    {
                        var launcher = new Launcher();

                        res = launcher.AutoCapture(args[3]);
                    }
                    else if (args.Length == 5 && args[0] == "-exec") // -exec "<application name>" "<root directory>" "<config file>" "<plug-in factory>"
                    {
                        var launcher = new Launcher();

                        res = launcher.Exec(args[3], args[4]);
                    }
                    else if (args.Length == 5 && args[0] == "-export") // -export "<application name>" "<root directory>" "<project id>" "<batch id>"
                    {
                        var launcher = new Launcher();

                        res = launcher.Export(args[3], args[4]);
                    }
                    else if (args.Length == 5 && args[0] == "-validate") // -validate "<application name>" "<root directory>" "<project id>" "<batch id>"
                    {
                        var launcher = new Launcher();

                        res = launcher.Validate(args[3], args[4]);
                    }
                    else if (args.Length > 6)
                    {
                        throw new Exception("invalid arguments");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Console.Error.Write(ex.Message);
                IPSxCore.Log.TraceException(ex);
            }

            // Runs after every path, including usage and failure. It sits in a separate try so
            // that its own exception is logged instead of skipping the exit.
            try
            {
                CyvaTixApi.Manager.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                Console.Error.Write(ex.Message);
                IPSxCore.Log.TraceException(ex);
            }

            // Ends the process with 0 on success or 1 otherwise.
            Environment.Exit(res ? 0 : 1);

            return res ? 0 : 1;
        }
    }
}

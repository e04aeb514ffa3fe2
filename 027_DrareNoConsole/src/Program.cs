/*
 * Reads command-line switches, loads a connector through DrareNo.Api.Output, and then sets its
 * unit-test flag, registers it, runs its setup, executes one input path, or polls a folder for
 * files to execute. Main checks the output object's last error after each call and turns a failure
 * into a negative exit code, which ErrorCode prints and can also write to a file. With /ids the
 * input is read as XML instead: Parse walks the tree, label sections fill the static BtcIndexes
 * and DocIndexes lists, and index items reach SetField under a numeric key and, when a matching
 * label exists, a label key. Labels are looked up as each index item is read, so label sections
 * must come before index sections in the document. WatchedFile records file lengths so that Watch
 * executes a file only once its length stops changing between polls.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using DrareNo;

namespace DrareNo.Console
{
    /// <summary>
    /// Holds the last seen length of one file so Watch can tell when the file has stopped growing.
    /// </summary>
    internal class WatchedFile
    {
        public string Path { get; }

        /// <summary>
        /// Starts at 0, so the first positive length read is recorded, not treated as stable.
        /// </summary>
        private long _size;

        public WatchedFile(string path)
        {
            Path = path;
            _size = 0;
        }

        /// <summary>
        /// Returns true only when the length is positive and equal to the length recorded on the
        /// previous call; otherwise it stores the new length and returns false. Example: reads of
        /// 100, 250, 250 give false, false, true. An empty file or a caught ICException returns
        /// false and leaves _size unchanged.
        /// </summary>
        public bool IsReady()
        {
            try
            {
                var info = new FileInfo(Path);
                var size = info.Length;
                
                if (size > 0)
                {
                    if (_size - size != 0)
                    {
                        _size = size;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (ICException)
            {
            }

            return false;
        }
    }

    class Program
    {
        private static readonly int ERROR_INVALID_CALL           = -1;
        private static readonly int ERROR_MISSING_CONFIG_FILE    = -2;
        private static readonly int ERROR_OUTPUT_LOAD_TARGET     = -3;
        private static readonly int ERROR_OUTPUT_REGISTER        = -4;
        private static readonly int ERROR_OUTPUT_INITIALIZE      = -5;
        private static readonly int ERROR_OUTPUT_SETUP           = -6;
        private static readonly int ERROR_OUTPUT_EXECUTE         = -7;
        private static readonly int ERROR_OUTPUT_SET_TEST        = -8;
        private static readonly int ERROR_PARSE                  = -9;

        private static readonly List<string> BtcIndexes = new List<string>();
        private static readonly List<string> DocIndexes = new List<string>();

        private static string _docName = "";

        private static string _docType = "document";

        /// <summary>
        /// Scans the folder every two seconds with no exit from the loop, so it ends only by an
        /// exception. A file needs at least three scans before it runs: one to start tracking it,
        /// one to record its length, and one to see that length again.
        /// </summary>
        private static void Watch(string input, DrareNo.Api.Output output)
        {
            var files = new List<WatchedFile>();

            string wild = "*";

            // Splits an optional ":pattern" suffix from the folder. A colon at index 1 followed by
            // a slash or backslash is a drive letter, so "C:\in" keeps the pattern "*", while
            // "C:\in:*.xml" becomes the folder "C:\in" with the pattern "*.xml". A colon at index
            // 0 is never treated as a separator.
            var sep = input.LastIndexOf(':');
            if (sep > 0 && !(sep == 1 && input.Length > 2 && (input[2] == '\\' || input[2] == '/')))
            {
                wild = input.Substring(sep + 1);
                input = input.Substring(0, sep);
            }

            for (; ;)
            {
                var di = new DirectoryInfo(input);
                var fiArr = di.GetFiles(wild);

                foreach (FileInfo file in fiArr)
                {
                    // Skips ".", ".." and thumbs.db, compared without regard to case.
                    if (String.Compare(".", file.Name, StringComparison.OrdinalIgnoreCase) != 0 && String.Compare("..", file.Name, StringComparison.OrdinalIgnoreCase) != 0 && String.Compare("thumbs.db", file.Name, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        bool found = false;

                        // Finds the tracked entry by exact, case-sensitive full path.
                        for (var i = 0; i < files.Count; ++i)
                        {
                            var f = files[i];
                            if (f.Path.Equals(file.FullName))
                            {
                                if (f.IsReady())
                                {
                                    // The file is deleted and dropped from tracking whatever
                                    // Execute returns. An exception from Execute or Delete leaves
                                    // Watch.
                                    output.Execute(file.FullName);
                                    file.Delete();
                                    // Removing inside the index loop is fine because the break
                                    // below ends the loop at once.
                                    files.RemoveAt(i);
                                }

                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            // A newly seen file is only added on this scan, with length 0; IsReady
                            // first runs on it during the next scan.
                            files.Add(new WatchedFile(file.FullName));
                        }
                    }
                }

                // This pause sets how long a file's length must stay unchanged before it counts as
                // ready.
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Loads the file as an XML fragment, skipping whitespace and comments, and hands the root
        /// element to the node walker. The walker's result is discarded, so this returns true
        /// whenever nothing throws, and false after printing any exception from loading or walking.
        /// </summary>
        public static bool Parse(string path, DrareNo.Api.Output output)
        {
            System.Console.WriteLine("Execute: {0}", path);

            try
            {
                var settings = new XmlReaderSettings()
                {
                    ConformanceLevel = ConformanceLevel.Fragment,
                    IgnoreWhitespace = true,
                    IgnoreComments = true
                };

                var reader = XmlReader.Create(path, settings);

                var xml = new XmlDocument();
                xml.Load(reader);
                Parse(xml.DocumentElement, output);

                reader.Close();
            }
            catch (Exception exception)
            {
                System.Console.WriteLine("Error: {0}", exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dispatches on the element name, compared without regard to case. Known section names
        /// send each child element to their item handler. Any other element recurses into its
        /// children, so sections may sit at any depth. All stops at the first child that returns
        /// false.
        /// </summary>
        private static bool Parse(XmlNode xml, DrareNo.Api.Output output)
        {
            if (String.Compare(xml.Name, "doc", StringComparison.OrdinalIgnoreCase) == 0)
            {
                System.Console.WriteLine("doc");
                return ParseDoc(xml, output);
            }
            else if (String.Compare(xml.Name, "btc_index_label", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return xml.ChildNodes.Cast<XmlNode>().Where(node => node.NodeType == XmlNodeType.Element).All(node => ParseBtcIndexLabel(node, output));
            }
            else if (String.Compare(xml.Name, "doc_index_label", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return xml.ChildNodes.Cast<XmlNode>().Where(node => node.NodeType == XmlNodeType.Element).All(node => ParseDocIndexLabel(node, output));
            }
            else if (String.Compare(xml.Name, "btc_index", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return xml.ChildNodes.Cast<XmlNode>().Where(node => node.NodeType == XmlNodeType.Element).All(node => ParseBtcIndex(node, output));
            }
            else if (String.Compare(xml.Name, "doc_index", StringComparison.OrdinalIgnoreCase) == 0)
            {
                System.Console.WriteLine("doc_index");
                return xml.ChildNodes.Cast<XmlNode>().Where(node => node.NodeType == XmlNodeType.Element).All(node => ParseDocIndex(node, output));
            }
            else
            {
                return xml.ChildNodes.Cast<XmlNode>().Where(node => node.NodeType == XmlNodeType.Element).All(node => Parse(node, output));
            }
        }

        /// <summary>
        /// Stores DocNumber in _docName, then handles the doc_index, output and barcodes children
        /// in document order. If every index item succeeds, it registers one object that carries
        /// the collected file paths. A missing DocNumber or FilePath attribute makes the indexer
        /// return null and the .Value access throw, which the outer Parse catches and reports as
        /// false.
        /// </summary>
        private static bool ParseDoc(XmlNode xml, DrareNo.Api.Output output)
        {
            if (xml.Attributes != null)
            {
                _docName = xml.Attributes["DocNumber"].Value;

                var outputs = new List<string>();

                foreach (XmlNode node in xml.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        if (String.Compare(node.Name, "doc_index", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            System.Console.WriteLine("doc_index");
                            // Any stops at the first item that fails, and returning here skips
                            // AddObject for this doc.
                            if (node.ChildNodes.Cast<XmlNode>().Where(child => child.NodeType == XmlNodeType.Element).Any(child => !ParseDocIndex(child, output)))
                            {
                                return false;
                            }
                        }

                        if (String.Compare(node.Name, "output", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (node.Attributes != null)
                            {
                                // Paths are kept in document order and passed together to
                                // AddObject.
                                var value = node.Attributes["FilePath"].Value;
                                outputs.Add(value); 
                                System.Console.WriteLine("output: {0}", value);
                            }
                        }

                        if (String.Compare(node.Name, "barcodes", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            System.Console.WriteLine("barcodes");
                            // ParseBarcode always returns true, so its result is not needed here.
                            ParseBarcode(node, output);
                        }
                    }
                }
                // _docType is assigned only at its declaration, so the object type sent is
                // "document".
                output.AddObject(_docType, _docName, outputs);

            }
            return true;
        }

        /// <summary>
        /// Numbers barcode child elements from 0 in document order and sets "barcodes[0]",
        /// "barcodes[1]" and so on to their inner text. Other child elements do not use up an
        /// index.
        /// </summary>
        private static bool ParseBarcode(XmlNode xml, DrareNo.Api.Output output)
        {
            var index = 0;
            foreach (XmlNode node in xml.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && String.Compare(node.Name, "barcode", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    output.SetField(String.Format("barcodes[{0}]", index++), node.InnerText);
                }
            }

            return true;
        }

        /// <summary>
        /// Appends the item's text to BtcIndexes. Its list position plus one is what later
        /// btc_index items match against; the ItemNumber attribute does not affect the match.
        /// </summary>
        private static bool ParseBtcIndexLabel(XmlNode xml, DrareNo.Api.Output output)
        {
            if (String.Compare(xml.Name, "item", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (xml.Attributes != null)
                {
                    var index = xml.Attributes["ItemNumber"].Value;

                }
                var value = xml.InnerText;
                BtcIndexes.Add(value);
            }

            return true;
        }

        /// <summary>
        /// Appends the item's text to DocIndexes. Its list position plus one is what later
        /// doc_index items match against, as in ParseBtcIndexLabel.
        /// </summary>
        private static bool ParseDocIndexLabel(XmlNode xml, DrareNo.Api.Output output)
        {
            if (String.Compare(xml.Name, "item", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (xml.Attributes != null)
                {
                    var index = xml.Attributes["ItemNumber"].Value;

                }
                var value = xml.InnerText;
                DocIndexes.Add(value);
            }

            return true;
        }

        /// <summary>
        /// Sets "btc_index[n]" from the ItemNumber attribute, with n set to 0 when ItemNumber is
        /// not an integer. When 1 &lt;= n &lt;= the label count, it also sets btc_index["label"]
        /// from label n-1. Example: with labels Date and Amount, ItemNumber="2" and text "15" set
        /// btc_index[2] and btc_index["Amount"] to 15, while ItemNumber="3" sets only btc_index[3].
        /// </summary>
        private static bool ParseBtcIndex(XmlNode xml, DrareNo.Api.Output output)
        {
            if (String.Compare(xml.Name, "item", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (xml.Attributes != null)
                {
                    var index = xml.Attributes["ItemNumber"].Value;
                    var value = xml.InnerText;

                    if (!Int32.TryParse(index, out var number))
                    {
                        number = 0;
                    }

                    var key = String.Format("btc_index[{0}]", number);
                    output.SetField(key, value);
                    System.Console.WriteLine("SetField: {0} {1}", key, value);

                    if (number > 0 && number < (BtcIndexes.Count + 1))
                    {
                        // The index variable is reused here to hold the label-based key.
                        index = String.Format("btc_index[\"{0}\"]", BtcIndexes[number - 1]);
                        output.SetField(index, value);
                        System.Console.WriteLine("SetField: {0} {1}", index, value);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Works like ParseBtcIndex on the doc_index keys and the DocIndexes labels.
        /// </summary>
        private static bool ParseDocIndex(XmlNode xml, DrareNo.Api.Output output)
        {
            if (String.Compare(xml.Name, "item", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (xml.Attributes != null)
                {
                    var index = xml.Attributes["ItemNumber"].Value;
                    var value = xml.InnerText;

                    if (!Int32.TryParse(index, out var number))
                    {
                        number = 0;
                    }

                    var key = String.Format("doc_index[{0}]", number);
                    output.SetField(key, value);
                    System.Console.WriteLine("SetField: {0} {1}", key, value);

                    if (number > 0 && number < (DocIndexes.Count + 1))
                    {
                        index = String.Format("doc_index[\"{0}\"]", DocIndexes[number - 1]);
                        output.SetField(index, value);
                        System.Console.WriteLine("SetField: {0} {1}", index, value);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prints "Error &lt;code&gt;", adds a detail line when errorMessage has a non-zero Code,
        /// and, if file is given, writes the message joined to the details with "::". Example: code
        /// -3 with no details writes just "Error -3". Exceptions while printing or writing are
        /// traced, so the code is always returned and becomes the process exit code.
        /// </summary>
        private static int ErrorCode(int code, string file, DrareNo.ErrorMessage errorMessage)
        {
            try
            {
                string message = String.Format("Error {0}", code);
                string text = "";

                if (errorMessage != null && errorMessage.Code != 0)
                {
                    text += String.Format("({0}::{1}::{2}", errorMessage.Code, errorMessage.Message, errorMessage.Text);
                }

                System.Console.WriteLine(message);

                if (!String.IsNullOrEmpty(text))
                {
                    System.Console.WriteLine(text);
                }

                if (file != null)
                {
                    System.IO.File.WriteAllText(file, String.IsNullOrEmpty(text) ? message : message + "::" + text);
                }
            }
            catch (Exception exception)
            {
                DrareNo.Logger.TraceException(exception);
            }

            return code;
        }

        /// <summary>
        /// Runs in this order: load the target, then unit test or register, both of which return
        /// without needing a config. Otherwise it requires the config, initializes, then runs the
        /// optional setup, watch and execute steps. Each failing step returns its own negative
        /// code.
        /// </summary>
        static int Main(string[] args)
        {
            var useIDS = false;
            var setup = false;
            var watch = false;
            var register = false;
            var execute = false;
            var interactive = false;
            var target = "";
            string config = null;
            string logfile = "";
            string trcfile = "";
            string input = "";
            string errFile = null;
            bool unitTest = false;

            DrareNo.Api.Output output = new DrareNo.Api.Output();

            DrareNo.Logger.TraceVerbose("Console.Program.Main:: start");

            // Switches must match exactly, case included. The first argument that is not a switch
            // becomes the config, and any later one becomes the input and turns on execute.
            // /watch:, /execute: and extra arguments all write input, so the last one given wins.
            for (int i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                if (arg.Equals("/ids"))
                {
                    useIDS = true;
                }
                else if (arg.Equals("/test"))
                {
                    unitTest = true;
                }
                else if (arg.Equals("/setup"))
                {
                    setup = true;
                }
                else if (arg.Equals("/interactive"))
                {
                    interactive = true;
                }
                else if (arg.StartsWith("/watch:"))
                {
                    input = arg.Substring(7);
                    watch = true;
                }
                else if (arg.StartsWith("/target:"))
                {
                    target = arg.Substring(8);
                }
                else if (arg.Equals("/register"))
                {
                    register = true;
                }
                else if (arg.StartsWith("/execute:"))
                {
                    input = arg.Substring(9);
                    execute = true;
                }
                else if (arg.StartsWith("/logfile:"))
                {
                    logfile = arg.Substring(9);
                }
                else if (arg.StartsWith("/trcfile:"))
                {
                    trcfile = arg.Substring(9);
                }
                else if (arg.StartsWith("/error:"))
                {
                    errFile = arg.Substring(7);
                }
                else if (config == null)
                {
                    config = arg;
                }
                else
                {
                    input = arg;
                    execute = true;
                }
            }

            // Needs at least one action switch and a non-empty /target; without them the usage
            // text is printed and -1 returned.
            if (!(setup || watch || execute || register || unitTest) || String.IsNullOrEmpty(target))
            {
                System.Console.WriteLine("Syntax: DrareNo [ConfigFile] [Options]");
                System.Console.WriteLine("Options:");
                System.Console.WriteLine();
                System.Console.WriteLine("  /target:path           Specify the connector that will be used");
                System.Console.WriteLine();
                System.Console.WriteLine("  /register              Register the connector");
                System.Console.WriteLine();
                System.Console.WriteLine("  /setup                 Display the configuration dialog");
                System.Console.WriteLine("  /execute:path          Execute a script with the specified input path");
                System.Console.WriteLine("  /watch:path[:pattern]  Execute a script with the watched input files");
                System.Console.WriteLine();
                System.Console.WriteLine("  /logfile:path          Generate a log file with the specified path");
                System.Console.WriteLine("  /trcfile:path          Generate a trc file with the specified path");
                System.Console.WriteLine("  /error:path            Generate a file containing the last error");

                return ErrorCode(ERROR_INVALID_CALL, errFile, null);
            }

            // A call counts as successful only if it returns true and the last error is null or
            // has code 0 and an empty message. The same test follows every connector call below.
            if (!output.Load(target) || (output.GetLastError() != null && (output.GetLastError().GetCode() != 0 || !String.IsNullOrEmpty(output.GetLastError().GetMessage()))))
            {
                return ErrorCode(ERROR_OUTPUT_LOAD_TARGET, errFile, output.GetLastError());
            }

            // Checked before register, so when both /test and /register are given only the
            // unit-test parameter is set.
            if (unitTest)
            {
                if (!output.SetParameter("unitTest", "true") || (output.GetLastError() != null && (output.GetLastError().GetCode() != 0 || !String.IsNullOrEmpty(output.GetLastError().GetMessage()))))
                {
                    return ErrorCode(ERROR_OUTPUT_SET_TEST, errFile, output.GetLastError());
                }

                return 0;
            }
            if (register)
            {
                if (!output.Register() || (output.GetLastError() != null && (output.GetLastError().GetCode() != 0 || !String.IsNullOrEmpty(output.GetLastError().GetMessage()))))
                {
                    return ErrorCode(ERROR_OUTPUT_REGISTER, errFile, output.GetLastError());
                }

                return 0;
            }

            // The config file is needed only for initialize and the steps after it.
            if (String.IsNullOrEmpty(config))
            {
                return ErrorCode(ERROR_MISSING_CONFIG_FILE, errFile, null);
            }
            
            if (!output.Initialize(config, logfile, trcfile) || (output.GetLastError() != null && (output.GetLastError().GetCode() != 0 || !String.IsNullOrEmpty(output.GetLastError().GetMessage()))))
            {
                return ErrorCode(ERROR_OUTPUT_INITIALIZE, errFile, output.GetLastError());
            }

            // A successful setup falls through, so with no watch or execute the program ends with
            // 0 after setup alone.
            if (setup)
            {
                if (!output.Setup() || (output.GetLastError() != null && (output.GetLastError().GetCode() != 0 || !String.IsNullOrEmpty(output.GetLastError().GetMessage()))))
                {
                    return ErrorCode(ERROR_OUTPUT_SETUP, errFile, output.GetLastError());
                }
            }

            if (watch)
            {
                // Watch does not return normally, and this call is outside the try below, so the
                // execute step runs only when /watch is absent.
                Watch(input, output);
            }

            try
            {
                if (execute)
                {


                    //File contains XML-BTC
                    if (useIDS)
                    {
                        // With /ids the input is parsed as XML, and fields reach the output object
                        // through SetField and AddObject; output.Execute is not called on this
                        // path.
                        if (!Parse(input, output))
                        {
                            return ErrorCode(ERROR_PARSE, errFile, output.GetLastError());
                        }
                    }
                    else
                    {
                        // The flag is sent as bool.ToString text, "True" or "False".
                        output.SetParameter("interactive", interactive.ToString());
                        if (!output.Execute(input))
                        {
                            return ErrorCode(ERROR_OUTPUT_EXECUTE, errFile, output.GetLastError());
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                // Exceptions here are traced, and the process exits with the execute error code.
                DrareNo.Logger.TraceException(exception);
                return ErrorCode(ERROR_OUTPUT_EXECUTE, errFile, output.GetLastError());
            }

            DrareNo.Logger.TraceVerbose("Console.Program.Main:: done");

            return 0;
        }
    }
}

using System.Diagnostics;
using System.Windows;
using System;
using WinForms = System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace SGXLauncher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            Process proc = new Process();
            proc.StartInfo.FileName = WinForms.Application.StartupPath + "\\Setup.exe";

            // Element 0 is this program's path, so the first passed-on argument is element 1; with
            // no arguments Setup is never started.
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                string[] splitargs = new string[Environment.GetCommandLineArgs().Length - 1];

                for (int i = 0; i < splitargs.Length; i++)
                {
                    splitargs[i] = Environment.GetCommandLineArgs()[i + 1];
                }

                if (splitargs.Length > 0)
                {
                    try // to make sure directories exist
                    {
                        foreach (string str in splitargs)
                        {
                            if (str.ToLowerInvariant().StartsWith("--output="))
                            {
                                // Drops the first nine characters, the length of "--output=". This
                                // only matches the argument if it begins with that prefix;
                                // StartsWith makes sure that it does.
                                string filepath = str.Remove(0, 9);
                                FileInfo f = new FileInfo(filepath);
                                // A bare file name still gets the current directory here.
                                if (!f.Directory.Exists)
                                {
                                    Directory.CreateDirectory(f.Directory.FullName);
                                }
                            }
                        }
                    }
                    catch { }

                    string newargs = "";
                    foreach (string str in splitargs)
                    {
                        newargs += QuoteArgument(str) + " ";
                    }
                    proc.StartInfo.Arguments = newargs;
                }

                proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                proc.Start();
                proc.WaitForExit();
            }
            // Exits before any window from StartupUri is shown.
            Environment.Exit(0);
        }

        private static string QuoteArgument(string arg)
        {
            // Blank-free arguments pass unquoted; an empty one is quoted so that it stays on the
            // command line.
            if (!string.IsNullOrEmpty(arg) && (arg.IndexOf(' ') < 0 && arg.IndexOf('\t') < 0 && arg.IndexOf('"') < 0))
            {
                return arg;
            }
            // Doubles each run of backslashes before a quote, and a trailing run but for its last
            // backslash, which the check below doubles, so that none escapes a quote.
            arg = Regex.Replace(arg, "\\\\+(?=\"|\\\\\\z)", m => m.Value + m.Value);
            string escaped = arg.Replace("\"", "\\\"");
            // Doubles a trailing backslash so it cannot escape the closing quote.
            if (escaped.EndsWith("\\"))
            {
                escaped += "\\";
            }
            return "\"" + escaped + "\"";
        }
    }
}

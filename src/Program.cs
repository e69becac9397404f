/*
 * Entry point that parses command-line arguments and then runs the proxy in one of three ways: as
 * a Windows service, in the console until Enter is pressed, or as a Windows Forms window. Mode
 * flags are recognised by the uppercase MD5 hex digest of an argument's ASCII bytes. The key=value
 * options override stored settings only when the whole argument set is valid. Invalid or
 * conflicting input, or /help, prints usage to the parent console instead. The service and console
 * modes both drive the same OnStart/OnStop pair, which creates a DaltaNex host and starts or stops
 * it. The installer class registers the service to run as LocalSystem and start automatically.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.IO;
using System.Diagnostics;
using System.Configuration.Install;  // needed for installer

namespace DaltaNex
{
    class Program : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Passed to AttachConsole so output goes to the console of the process that launched this
        /// one.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;

        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]

        // The main entry point for the application.
        static void Main(string[] args)
        {
            Program service = new Program();
            try
            {
                bool startAsGui = false;
                bool dotNetServiceFlag = false;
                bool basicGuiFlag = false;
                bool advancedGuiFlag = false;
                bool interGuiFlag = false;
                bool askForHelp = false;
                bool multiFlag = false;

                // Null means the option was not given. False means it was given but did not parse
                // or was not in the allowed list, which later forces the help path.
                bool? validUpstrPort = null;
                bool? validUpstrEncoding = null;
                bool? validLocalPort = null;

                ushort newUpstrPort = 0;
                ushort newLocalPort = 0;
                string newUpstrURL = null;
                string newUpstrEncoding = null;

                foreach (string arg in args)
                {

                    // The digest is computed for every argument, including /help and key=value
                    // options, but only the five fixed digests below set flags.
                    string md5 = CalculateMD5Hash(arg);
                    if (arg == "/help")
                    {
                        askForHelp = true;
                        continue;
                    }

                    switch (md5)
                    {
                        case "BF720623A85A294E52A16A1ABA465F6D": dotNetServiceFlag = true;
                            break;
                        case "CDC0AF8A9C8D0FBACF9B0F3FC9D8ECD7": basicGuiFlag = true;
                            break;
                        case "0AC0A59F00A2F367939BE4709425B784": advancedGuiFlag = true;
                            break;
                        case "34F54ECF72641EE4C0B559B806EFD4C0": interGuiFlag = true;
                            break;
                        case "7F81C139B31D71615DF1E20407D8CD2F": multiFlag = true;
                            break;
                        default:
                            // Prefix matching is case-sensitive, and each Substring offset equals
                            // its prefix length: "/remotehost=" and "/remoteport=" are 12
                            // characters, "/encoding=" is 10 and "/localport=" is 11.
                            if (arg.StartsWith("/remotehost="))
                            {
                                newUpstrURL = arg.Substring(12);
                            }
                            else if (arg.StartsWith("/remoteport="))
                            {
                                // UInt16.TryParse limits ports to 0..65535, so "70000" or "abc"
                                // gives false and leads to help.
                                validUpstrPort = UInt16.TryParse(arg.Substring(12), out newUpstrPort);
                            }
                            else if (arg.StartsWith("/encoding="))
                            {
                                newUpstrEncoding = arg.Substring(10);
                                // The match is exact and case-sensitive, so "utf8" is rejected.
                                validUpstrEncoding = new List<string> { "ASCII", "UTF7", "UTF8", "GB18030", "Unicode", "UTF32" }.Contains(newUpstrEncoding);
                            }
                            else if (arg.StartsWith("/localport="))
                            {
                                validLocalPort = UInt16.TryParse(arg.Substring(11), out newLocalPort);
                            }
                            else
                            {
                                // Any other unrecognised argument turns on help.
                                askForHelp = true; 
                            }
                            break;
                    }
                }

                // Window mode is chosen unless dotNetServiceFlag or basicGuiFlag is set;
                // advancedGuiFlag, interGuiFlag and multiFlag are only allowed in window mode.
                startAsGui = !(dotNetServiceFlag | basicGuiFlag);

                // check validity of flags
                if (askForHelp ||
                    (dotNetServiceFlag && basicGuiFlag) ||
                    ((!startAsGui) && (multiFlag | advancedGuiFlag | interGuiFlag)) ||
                    ((!validUpstrPort.GetValueOrDefault(true)) || (!validUpstrEncoding.GetValueOrDefault(true)) || (!validLocalPort.GetValueOrDefault(true)) || (newUpstrURL == String.Empty))
                    )
                {
                    // Cases that land here include both mode flags together, a window-only flag
                    // with a non-window mode, "/remoteport=abc", or "/remotehost=" with nothing
                    // after it. An option that was never given stays null and passes through
                    // GetValueOrDefault(true).
                    askForHelp = true;
                    dotNetServiceFlag = false;
                    basicGuiFlag = true; // so we can then display the console help information...
                    startAsGui = false;
                }
                else
                {
                    // The settings change only in memory here, and nothing in this method calls
                    // Save.
                    if (newUpstrURL != null) Properties.Settings.Default.UpstreamURL = newUpstrURL;
                    // GetValueOrDefault(false) applies a value only when its option was both given
                    // and valid.
                    if (validUpstrPort.GetValueOrDefault(false)) Properties.Settings.Default.UpstreamPort = newUpstrPort;
                    if (validLocalPort.GetValueOrDefault(false)) Properties.Settings.Default.LocalPort = newLocalPort;
                    if (validUpstrEncoding.GetValueOrDefault(false)) Properties.Settings.Default.UpstreamEncoding = newUpstrEncoding;
                }

                if (!startAsGui)
                {
                    // Help is tested first, so a forced help run never starts the proxy.
                    if (askForHelp)
                    {
                            NativeMethods.AttachConsole(ATTACH_PARENT_PROCESS);
                            Console.WriteLine("");
                            Console.WriteLine("");
                            Console.WriteLine("Command Line Options:");
                            Console.WriteLine("");
                            Console.WriteLine("\t/help\tShows this information. No other options may be specified.");
                            Console.WriteLine("");
                            Console.WriteLine("To control mode of operation use one or neither of: -");
                            Console.WriteLine("\t/service\trun as a service");
                            Console.WriteLine("\t/console\trun as a console app");
                            Console.WriteLine("");
                            Console.WriteLine("If neither is specified, then run as a Windows program - in which case: -");
                            Console.WriteLine("\t/multi\tallow multiple GUI instances to run");
                            Console.WriteLine("");
                            Console.WriteLine("Optionally, to overwrite information contained in the settings file: =");
                            Console.WriteLine("\t/remotehost=ssss\tURL of remote host");
                            Console.WriteLine("\t/remoteport=nnnn\tFSD port of remote host");
                            Console.WriteLine("\t/localport=nnnn\t\tproxy port on local host");
                            Console.WriteLine("\t/encoding=ssss\t\tencoding for transfer - one of ASCII, UTF7, UTF8, Unicode or UTF32");
                    }
                    else if (dotNetServiceFlag)
                    {
                        // This is set before Run so that a failed OnStart writes to the event log
                        // and stops the service. Run blocks until the service stops.
                        service.runningAsService = true;
                        System.ServiceProcess.ServiceBase.Run(service);
                    }
                    else if (basicGuiFlag)
                    {
                        NativeMethods.AttachConsole(ATTACH_PARENT_PROCESS);
                        // OnStart is called directly with null arguments, and it sets
                        // startedSuccessfully only if the proxy started.
                        service.OnStart(null);
                        if (service.startedSuccessfully)
                        {
                            Console.WriteLine("Press \"Enter\" to terminate");
                            Console.ReadLine();
                        }
                        else
                        {
                            Console.WriteLine("Unable to attach to port " + Properties.Settings.Default.LocalPort + " for listening.");

                        }
                        // Runs whether or not the start succeeded; proxyHost exists because
                        // OnStart created it.
                        service.OnStop();
                    }
                }
                else
                {
                    // test to see if we are not allowing multiple GUI instances; an instance without a
                    // window (the service or the console program) is no GUI instance
                    int currentProcessId = Process.GetCurrentProcess().Id;
                    // Processes are matched by the entry assembly's file name without its
                    // extension. The filter keeps the current process even before its window
                    // exists.
                    Process[] pArray = Array.FindAll(Process.GetProcessesByName(
                        Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location)),
                        p => p.Id == currentProcessId || p.MainWindowHandle != IntPtr.Zero);
                    // If another window already exists and multiFlag is not set, that window is
                    // brought forward and this process ends without opening one.
                    if (!multiFlag && (pArray.Length > 1))
                    {
                        Process currentProcess = Process.GetCurrentProcess();
                        int arrayElementToUse = 0;
                        // The current process may be at either index, so index 1 is used when it
                        // sits at 0. Either way the chosen entry is another process.
                        if (pArray[0].Id == currentProcess.Id)
                        {
                            arrayElementToUse = 1;
                        }

                        IntPtr hWnd = pArray[arrayElementToUse].MainWindowHandle;

                        // A minimised window is restored before SetForegroundWindow so that it
                        // becomes visible.
                        if (NativeMethods.IsIconic(hWnd))
                        {
                            NativeMethods.ShowWindowAsync(hWnd, SW_RESTORE);
                        }

                        NativeMethods.SetForegroundWindow(hWnd);
                    }
                    else
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        // advancedGuiFlag wins when both window flags are set; with neither, the
                        // normal layout is used.
                        DaltaNexMain.DaltaNexGui selection = DaltaNexMain.DaltaNexGui.GUI_NORMAL;

                        if (advancedGuiFlag)
                        {
                            selection = DaltaNexMain.DaltaNexGui.GUI_ADVANCED;
                        }
                        else if (interGuiFlag)
                        {
                            selection = DaltaNexMain.DaltaNexGui.GUI_INTER;
                        }
                        else 
                        {
                            selection = DaltaNexMain.DaltaNexGui.GUI_NORMAL;
                        }
                        
                        // Blocks until the main form closes.
                        Application.Run(new DaltaNexMain(selection));
                    }
                }
            }
            finally
            {
                // Runs on every path, including after ServiceBase.Run returns.
                service.Dispose();
            }
        }

        /// <summary>
        /// Returns the uppercase hex MD5 of the input's ASCII bytes. Each of the 16 hash bytes
        /// becomes two digits, for example 10 gives "0A", so the result is 32 characters. Non-ASCII
        /// characters become '?' before hashing.
        /// </summary>
        private static string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            md5.Dispose();

            // step 2, convert byte array to hex string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the assembly title when one is present and not empty. Otherwise it returns the
        /// executing assembly's file name without extension, taken from its CodeBase URI.
        /// </summary>
        internal static string AssemblyName()
        {
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes
                                    (typeof(System.Reflection.AssemblyTitleAttribute), false);
            if (attributes.Length > 0)
            {
                System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
                if (titleAttribute.Title != "")
                {
                    return titleAttribute.Title;
                }
            }
            System.String codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            return Path.GetFileNameWithoutExtension(codeBase);
        }

        public Program()
        {
            // The same name the installer below registers.
            this.ServiceName = "BFSGFSDProxyService";
        }

        protected override void OnStart(string[] args)
        {
            // Event log entries go to the Application log, using the service name as their source.
            this.EventLog.Source = this.ServiceName;
            this.EventLog.Log = "Application";

            base.OnStart(args);

            // A new host is created on each start and given MaximumConnections from the settings.
            proxyHost = new DaltaNex();

            try
            {
                proxyHost.startProxy(Properties.Settings.Default.MaximumConnections);
                startedSuccessfully = true;
            }
            catch 
            {
                // Any exception from startProxy is reported as a failed bind. In console mode it
                // is swallowed and startedSuccessfully stays false, which Main then reports.
                if (runningAsService)
                {
                    this.EventLog.WriteEntry("Unable to bind to port " + Properties.Settings.Default.LocalPort +
                            " for listening. Shutting down.", System.Diagnostics.EventLogEntryType.Error);
                    // Asks the service control manager to stop the service, which leads to OnStop.
                    this.Stop();
                }
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Relies on OnStart having set proxyHost first.
            proxyHost.stopProxy();
        }

        private bool runningAsService = false;
        private bool startedSuccessfully = false;
        private DaltaNex proxyHost = null;
    }

    [System.ComponentModel.RunInstaller(true)]
    public class BFSGFSDProxyServiceInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Registers the process to run under LocalSystem and the service to start automatically,
        /// under the name the Program constructor uses.
        /// </summary>
        public BFSGFSDProxyServiceInstaller()
        {
            // Instantiate the installer that will install the process. 
            this.InitializeComponent();

            ServiceProcessInstaller spInstaller = null;
            ServiceInstaller serviceInstaller = null;
            try
            {
                spInstaller = new ServiceProcessInstaller();
                serviceInstaller = new ServiceInstaller();

                // The process will run with the security context of user specified here.
                spInstaller.Account = ServiceAccount.LocalSystem;
                serviceInstaller.DisplayName = "BRILATOR FSD Proxy Service";
                serviceInstaller.Description = "A configurable proxy which sits between a client and server which communicate with different dialects of the FSD protocol.";
                serviceInstaller.StartType = ServiceStartMode.Automatic;
                serviceInstaller.ServiceName = "BFSGFSDProxyService";

                // Add the relevent installers to collection of installers for this process
                this.Installers.Add(spInstaller);
                this.Installers.Add(serviceInstaller);
            }
            finally
            {
                if (serviceInstaller != null) serviceInstaller.Dispose();
                if (spInstaller != null) spInstaller.Dispose();
            }
        }

        /// <summary>
        /// Disposes the designer container, which stays null here because InitializeComponent
        /// creates nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // BFSGFSDProxyServiceInstaller
            // 
        }

        #endregion
    }
}

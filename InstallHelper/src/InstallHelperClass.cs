/*
 * Extends the setup framework's Installer so extra Visual Studio setup work runs during install
 * and uninstall. Install runs the base step, then reruns devenv /setup behind a wait window, then
 * opens a readme web page. Uninstall runs the base step, deletes template folders, reruns devenv
 * /setup, calls a Disable routine and opens a survey page. Each extra step has its own empty
 * catch, and an outer empty catch covers the whole method, so no failure here is reported to the
 * installer.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;

namespace InstallHelper
{
    /// <summary>
    /// With RunInstallerAttribute set to true, installer tools that scan the assembly create this
    /// class and call Install and Uninstall.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class InstallHelperClass : Installer
    {
        /// <summary>
        /// Created by InitializeComponent and released by Dispose.
        /// </summary>
        private IContainer components;

        public InstallHelperClass()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the container; a finalizer call, where disposing
            // is false, goes straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

        public override void Install(IDictionary stateSaver)
        {
            try
            {
                // If the base step throws, the outer catch takes it and every later step is
                // skipped.
                base.Install(stateSaver);

                #region RunDevenvSetup

                try
                {
                    // Any exception from the devenv run is dropped so the readme page still opens.
                    RunDevenvSetup();
                }
                catch
                {
                }
                #endregion

                #region Show Readme
                // False selects the readme page.
                ShowSurveyOrReadme(false);

                #endregion
            }
            catch 
            {
            }
        }
        public override void Uninstall(IDictionary savedState)
        {
            try
            {

                base.Uninstall(savedState);
                #region CopyTemplates

                try
                {
                    // True selects the deleting branch of CopyTemplates.
                    CopyTemplates(true);
                }
                catch (Exception ex) 
                {
                }
                #endregion

                #region RunDevenvSetup

                try
                {
                    RunDevenvSetup();
                }
                catch
                {
                }
                #endregion
                #region Disable toolstrip
                try
                {
                    // Failures from this call are ignored so the survey still opens.
                    dorbevo.Common.VisualStudioChecks.Disable();

                }
                catch 
                {
                }

                #endregion
                #region Show Survey
                // True selects the survey page.
                ShowSurveyOrReadme(true);

                #endregion
            }
            catch {
            }
        }

        /// <summary>
        /// Reads the install folder from the registry and runs devenv.com /setup there, keeping a
        /// wait window up while it runs.
        /// </summary>
        private void RunDevenvSetup()
        {
            // These registry reads sit outside the inner try, so a missing key or value throws to
            // the caller, whose catch swallows it.
            Microsoft.Win32.RegistryKey objRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            objRegistryKey = objRegistryKey.OpenSubKey("SOFTWARE\\Microsoft\\VisualStudio\\9.0");
            string installDir = Conversions.ToString(objRegistryKey.GetValue("InstallDir"));

            try
            {
                string output;
                Process process;
                // The InstallDir value is concatenated directly, so it is expected to end with a
                // path separator.
                ProcessStartInfo shInfo = new ProcessStartInfo(installDir + "devenv.com" , "/setup") ;
                shInfo.WorkingDirectory = installDir;
                shInfo.CreateNoWindow = true;
                shInfo.WindowStyle = ProcessWindowStyle.Hidden;
                shInfo.UseShellExecute = false;
                shInfo.RedirectStandardOutput = true;
                WaitWindow _waitWind;
                _waitWind = new WaitWindow();
                _waitWind.TopLevel = true;
                _waitWind.TopMost = true;
                _waitWind.Show();

                // Pumping messages once lets the wait window paint before the blocking read below.
                System.Windows.Forms.Application.DoEvents();
                shInfo.WorkingDirectory = installDir;
                process = Process.Start(shInfo);


                // Reading the redirected output to its end drains the pipe, so the child process
                // cannot stall on a full output buffer.
                output = process.StandardOutput.ReadToEnd();

                // Polls every 100 ms and keeps pumping messages so the wait window stays
                // responsive until devenv exits.
                while(!process.HasExited)
                {
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
                _waitWind.Hide();
            }
            catch (Exception x)
            {
                // Failures from starting or reading the process land here and tell the user to run
                // the command by hand.
                System.Windows.Forms.MessageBox.Show("Error configuring Visual Studio - please run '" + installDir + "devenv.com /setup' from the commandline manually.");
                System.Windows.Forms.MessageBox.Show("Details on previous error:- " + x.ToString());
            }
        }

        /// <summary>
        /// With delete set, removes two template folders. Otherwise, copies bundled zip templates
        /// from each language's 1033 folder into that language's other locale folders.
        /// </summary>
        private void CopyTemplates(bool delete)
        {
            string path = null;

            try
            {
                Microsoft.Win32.RegistryKey visualStudioKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\VisualStudio\\\\9.0");
                if (visualStudioKey != null)
                {
                    path = Conversions.ToString(visualStudioKey.GetValue("InstallDir"));
                }
                if (path != null)
                {

                    if (delete)
                    {
                        // Directory.Delete without the recursive flag needs the folder to have no
                        // files or subfolders left, so the files are removed first. Any failure
                        // jumps to the outer catch and skips the remaining folder.
                        foreach (string file in System.IO.Directory.GetFiles(path + "ItemTemplates\\dorbevo T4 Editor", "*" , System.IO.SearchOption.AllDirectories))
                        {
                            System.IO.File.Delete(file);
                        }
                        
                        System.IO.Directory.Delete(path + "ItemTemplates\\dorbevo T4 Editor");
                        foreach (string file in System.IO.Directory.GetFiles(path + "ItemTemplates\\dorbevo modeling tools", "*", System.IO.SearchOption.AllDirectories))
                        {
                            System.IO.File.Delete(file);
                        }
                        
                        System.IO.Directory.Delete(path + "ItemTemplates\\dorbevo modeling tools");
                    }
                    else
                    {
                        // For the entry Web\CSharp, languageDir becomes InstallDir +
                        // ItemTemplates\Web\CSharp and sourceDir adds \1033.
                        string languageNames = "CSharp|VisualBasic|Web\\CSharp|Web\\VisualBasic";
                        foreach (string language in languageNames.Split('|'))
                        {
                            string languageDir;
                            string sourceDir;

                            languageDir = path + "ItemTemplates\\" + language;
                            sourceDir = path + "ItemTemplates\\" + language + "\\1033";

                            try
                            {
                                
                                // Builds six full zip paths by joining them with '|' and splitting
                                // again.
                                string[] templatePaths = 
                                (sourceDir + "\\Activity.zip|" + sourceDir + "\\ClassDiagrams.zip|" + sourceDir + "\\ComponentsDesigner.zip|" + sourceDir + "\\StateDiagrams.zip|" + sourceDir + "\\dratenix.zip|" + sourceDir + "\\UseCases.zip").Split('|');

                                // Each zip goes into every sibling locale folder except 1033.
                                // File.Copy is called without overwrite, so a copy that throws for
                                // any reason, such as the file already existing, is skipped alone.
                                foreach (string templatePath in templatePaths)
                                {
                                    //for each folder within the current language folder
                                    foreach (string folder in System.IO.Directory.GetDirectories(languageDir))
                                    {
                                        //for all but the 1033 folder
                                        if (System.IO.Path.GetFileName(folder) != "1033")
                                        {
                                            try
                                            {
                                                System.IO.File.Copy(templatePath, path + "ItemTemplates\\" + language + "\\" + System.IO.Path.GetFileName(folder) + "\\" + System.IO.Path.GetFileName(templatePath));
                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With UseShellExecute set, Process.Start hands the URL to the shell, which opens it in
        /// the default browser. The fixed SKU is passed as a query parameter.
        /// </summary>
        private void ShowSurveyOrReadme(bool showSurvey)
        {
            string sku = "FMT";
            if (showSurvey)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("http://t4editor.vendor.example/survey.aspx?SKU=" + sku);
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
            else
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("http://t4editor.vendor.example/readme.aspx?SKU=" + sku);
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
        }
    }
}

using System;
using EnvDTE;
using EnvDTE80;
using System.Runtime.InteropServices;
using System.IO;

namespace InstallHelper
{
    #region IOleMessageFilter Interface
    /// <summary>
    /// COM message filter interface; the GUID and method order must match the system interface,
    /// because calls are bound by vtable order under InterfaceIsIUnknown.
    /// </summary>
    [ComImport(), Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleMessageFilter
    {
        [PreserveSig()]
        int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);
        [PreserveSig()]
        int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);
        [PreserveSig()]
        int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
    }
    #endregion

    #region ToolBoxItemHelper Class
    /// <summary>
    /// Install and uninstall support for new toolbox items into the toolbox
    /// </summary>
    public class ToolBoxItemHelper
        : IDisposable, IOleMessageFilter
    {
        /// <summary>
        /// Sets the message filter for the calling thread only, and only on an STA thread;
        /// oldFilter receives the filter it replaces.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "CoRegisterMessageFilter")]
        public static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, ref IOleMessageFilter oldFilter);

        #region IOleMessageFilter Interface Methods
        /// <summary>
        /// 0 is SERVERCALL_ISHANDLED: every incoming call is accepted.
        /// </summary>
        public int HandleInComingCall(int dwCallType, System.IntPtr hTaskCaller, int dwTickCount, System.IntPtr lpInterfaceInfo)
        {
            return 0;
        }
        /// <summary>
        /// Reject type 2 is SERVERCALL_RETRYLATER, sent while the IDE is busy. Returning 50 retries
        /// after 50 ms; -1 cancels, so the call fails with an error.
        /// </summary>
        public int RetryRejectedCall(System.IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            if (dwRejectType == 2)
                return (50);
            else
                return (-1);
        }
        /// <summary>
        /// 2 is PENDINGMSG_WAITDEFPROCESS: pending messages get default handling while an outgoing
        /// call waits.
        /// </summary>
        public int MessagePending(System.IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            return (2);
        }
        #endregion

        private DTE DesignTimeEnvironment;

        /// <summary>
        /// CSharpWinApp is 0, so a default ProjectType selects the Windows application template.
        /// </summary>
        public enum ProjectType
        {
            CSharpWinApp = 0,
            CSharpWebApp
        }

        /// <summary>
        /// default constructor
        /// </summary>
        /// <exception cref="">
        /// No exception
        /// </exception>
        public ToolBoxItemHelper()
        {
            System.Type objClassType;

            // Starts a separate IDE instance driven over COM. GetTypeFromProgID returns null when
            // the ProgID is not registered, and CreateInstance then throws.
            objClassType = System.Type.GetTypeFromProgID("VisualStudio.DTE.9.0");
            DesignTimeEnvironment = (DTE)System.Activator.CreateInstance(objClassType, true);
        }

        /// <summary>
        /// Initialize function. Use new the developing tool's message filter instaed of the
        /// default one provided by Windows.
        /// </summary>
        /// <exception cref="">
        /// No exception
        /// </exception>
        public void Initialize()
        {
            // Call this on the thread that uses DesignTimeEnvironment, before Install or
            // Uninstall, so calls the busy IDE rejects are retried. The previous filter is not
            // kept.
            IOleMessageFilter formerMessageFilter = null;
            CoRegisterMessageFilter(this, ref formerMessageFilter);
        }

        /// <summary>
        /// Dispose function. Clear up all the temporary variables and restore the default Windows' 
        /// message filter.
        /// </summary>
        /// <exception cref="">
        /// No exception
        /// </exception>
        public void Dispose()
        {
            try
            {
                // Closes the temporary solution without saving and releases the IDE. The filter is
                // removed last, so the close call still gets retries. Passing null removes the
                // filter. Any exception is swallowed.
                GC.SuppressFinalize(this);
                DesignTimeEnvironment.Solution.Close(false);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(DesignTimeEnvironment);

                IOleMessageFilter spareMessageFilter = null;
                CoRegisterMessageFilter(null, ref spareMessageFilter);
            }
            catch
            { 
            }  
        }

        /// <summary>
        /// installation function
        /// </summary>
        /// <param name="projectType" type="ProjectType">
        ///     <para>
        /// development environment settings, just simply select 
        /// a windows application in CSharp
        /// </para>
        /// </param>
        /// <param name="assemblyPath" type="string">
        ///     <para>
        /// assembly path
        /// </para>
        /// </param>
        /// <param name="toolboxTabName" type="string">
        ///     <para>
        /// Name of tabpage to create in toolbox
        /// </para>
        /// </param>
        /// <exception cref="">
        /// General Exception during the process
        /// </exception>
        public void Install(ProjectType projectType, string assemblyPath, string toolboxTabName)
        {
            ToolBoxTab selectedToolBoxPage;
            Project tempProject;

            // Create a project using the control's assembly
            string tempFileName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
            // GetTempFileName creates an empty file on disk, and only its name is used, to get a
            // unique project name. E.g. "tmp1A2.tmp" gives "tmp1A2", and tempPath becomes "<temp
            // dir>\tmp1A2", since GetTempPath ends with a separator.
            string tempPath = string.Format("{0}{1}", Path.GetTempPath(), tempFileName);

            // Create project
            Solution2 soln = (Solution2)DesignTimeEnvironment.Solution;

            string template = "";
            switch (projectType)
            {
                case ProjectType.CSharpWebApp:
                    template = soln.GetProjectTemplate("WebApplication.zip", @"Web\CSharp");
                    break;
                case ProjectType.CSharpWinApp:
                    template = soln.GetProjectTemplate("WindowsApplication.zip", @"CSharp");
                    break;
            }

            // The project stays open until Dispose closes the solution without saving.
            tempProject = soln.AddFromTemplate(template, tempPath, tempFileName, false);

            // Put the control on the toolbox
            EnvDTE.ToolBox TheToolBox;
            EnvDTE.Window toolboxWindow = DesignTimeEnvironment.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox);
            TheToolBox = ((EnvDTE.ToolBox)toolboxWindow.Object);
            selectedToolBoxPage = null;
            // The loop does not stop at a match, so with duplicate names the last tab wins. A new
            // tab is added only when no tab matches.
            foreach (ToolBoxTab toolPage in TheToolBox.ToolBoxTabs)
            {
                if (toolPage.Name == toolboxTabName)
                {
                    selectedToolBoxPage = toolPage;
                }
            }

            if (selectedToolBoxPage == null)
            {
                selectedToolBoxPage = TheToolBox.ToolBoxTabs.Add(toolboxTabName);
            }

            selectedToolBoxPage.Activate();

            // The DotNETComponent format adds the components found in the assembly at
            // assemblyPath.
            selectedToolBoxPage.ToolBoxItems.Add("MyUserControl", assemblyPath, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
        }

        /// <summary>
        /// Uninstall function
        /// </summary>
        /// <param name="toolboxTabName" type="string">
        ///     <para>
        /// The name of toolbox tabpage. If the toolbox tabpage exists,
        /// and it is empyt under this situation, delete it; 
        /// otherwise, leave the toolbox tabpage.
        /// </para>
        /// </param>
        /// <exception cref="">
        /// General exception
        /// </exception>
        public void Uninstall(string toolboxTabName)
        {
            ToolBoxTab selectedToolBoxPage;

            EnvDTE.ToolBox TheToolBox;
            EnvDTE.Window toolboxWindow = DesignTimeEnvironment.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox);
            TheToolBox = ((EnvDTE.ToolBox)toolboxWindow.Object);
            selectedToolBoxPage = null;
            foreach (ToolBoxTab toolPage in TheToolBox.ToolBoxTabs)
            {
                if (toolPage.Name == toolboxTabName)
                {
                    selectedToolBoxPage = toolPage;
                }
            }

            // The tab is deleted together with all items it holds. When no tab matches, nothing
            // happens and no error is raised.
            if (selectedToolBoxPage != null)
            {
                selectedToolBoxPage.Activate();
                selectedToolBoxPage.Delete();
            }
        }
    }

    #endregion
}

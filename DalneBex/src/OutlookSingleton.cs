/*
 * Holds one Outlook Application COM object for the add-in, checks that a held reference still
 * works before reusing it, and attaches an event sink helper to each newly obtained object.
 * InitOutlook is the main entry point: it probes any existing reference with TestInstance, which
 * clears the field on failure, then calls InitObjects to attach to a running Outlook or start one,
 * and finally connects the event helper. The static outlookIsRunning flag records whether the
 * object came from a running instance or was newly created, and it is shared by all instances.
 * Dispose disconnects the events and releases the COM object.
 */
namespace DalneBex
{
    using System;
    using Outlook = Microsoft.Office.Interop.Outlook;
    using OfficeUtils;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Forms;

    internal class OutlookSingleton 
    {
        /// <summary>
        /// Static, so every instance reads and writes the same value. It becomes true after
        /// attaching via GetActiveObject, and false after creating a new instance or after Dispose.
        /// InitObjects reads it to decide whether to open the Inbox.
        /// </summary>
        private static bool outlookIsRunning;

        /// <summary>
        /// Null means no object is held. TestInstance sets it back to null when a probe fails, and
        /// Dispose does so on release.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application outlookApp = null;

        /// <summary>
        /// helper to handle Outlook Events
        /// </summary>
        private OfficeUtils.OlApplicationEvents_11_SinkHelper applicationEvents;

        public OutlookSingleton()
        {
        }

        /// <summary>
        /// Only checks that a reference is held and does not probe it, so a stale reference still
        /// reports true.
        /// </summary>
        public bool OutlookAppIsNotNull
        {
            get
            {
                return (!(this.outlookApp == null));
            }
        }

        /// <summary>
        /// Returns the field as it is, possibly null, and never initializes it; callers that need a
        /// working object go through InitOutlook.
        /// </summary>
        public Microsoft.Office.Interop.Outlook.Application OutlookApp
        {
            get
            {
                if (this.outlookApp == null)
                {
                    Trace.WriteLine("@@@ return outlookApp == null");
                }
                return this.outlookApp;
            }
        }

        /// <summary>
        /// Probes the object by reading Version and opening the default Contacts folder through the
        /// MAPI namespace. Any exception in these calls is taken to mean the reference is unusable,
        /// so it is released and cleared.
        /// </summary>
        private void TestInstance()
        {
            Trace.WriteLine("@@@ OutlookSingleton TestInstance");

            try
            {
                string version = outlookApp.Version;
                Trace.WriteLine("@@@ 1: " + version);

                // Declared outside the inner try so that the finally block can release it even
                // when GetDefaultFolder throws.
                Outlook.NameSpace nameSpace = null;

                try
                {
                    nameSpace = outlookApp.GetNamespace("MAPI");
                    if (nameSpace != null)
                    {
                        Trace.WriteLine("@@@ ns != null ");
                        Outlook.MAPIFolder contacts = nameSpace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                        if (contacts != null)
                        {
                            Trace.WriteLine("@@@ contacts != null ");
                            // The folder is only fetched to prove access, so it is released at
                            // once.
                            Marshal.ReleaseComObject(contacts);
                            contacts = null;
                        }
                    }
                }
                finally
                {
                    if (nameSpace != null)
                    {
                        Marshal.ReleaseComObject(nameSpace);
                        nameSpace = null;
                    }
                }
            }
            catch (Exception )
            {
                Trace.WriteLine("@@@ TestInstance: outlookApp = null");
                // The release has its own try because the object may already be unreachable; the
                // field is cleared either way.
                try
                {
                    Marshal.ReleaseComObject(outlookApp);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("@@@ Release.Exeption " + ex.Message);
                }
                this.outlookApp = null;
            }
        }

        public Microsoft.Office.Interop.Outlook.Application InitOutlook()
        {
            try
            {
                // If a reference is already held, it is probed first, and a failed probe leaves
                // the field null.
                if (outlookApp != null)
                {
                    TestInstance();
                }

                // Kept as a separate check rather than an else, so that it also catches a
                // reference that TestInstance has just cleared.
                if (outlookApp == null)
                {
                    InitObjects();

                    //Add event handlers to te Office application
                    if (this.outlookApp != null)
                    {
                        // The version is read by late-bound reflection and passed to the helper's
                        // constructor before ConnectTo is called. Events are wired only when the
                        // object was obtained in this call.
                        TestInstance();
                        System.String strVersion = System.Convert.ToString(
                                outlookApp.GetType().InvokeMember(
                                 "Version",
                                 BindingFlags.GetProperty,
                                 null,
                                 outlookApp,
                                 new Object[] { }));

                        /// Initializes new application events_ helper
                        this.applicationEvents = new DalneBex.OfficeUtils.OlApplicationEvents_11_SinkHelper(strVersion);
                        this.applicationEvents.ConnectTo(this.outlookApp);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets whatever the field holds,
                // which may be null.
                System.Diagnostics.Trace.WriteLine("InitOutlook Error: " + ex.Message);
            }

            return this.outlookApp;
        }

        private void InitObjects()
        {
            Trace.WriteLine("@@@ InitObjects: Set outlookApp new Outlook.Application");

            // When the host major version is 11, it tries to attach first and then to create.
            // Every failure is caught and logged, so the field can stay null.
            if(AddinModule.CurrentInstance.HostMajorVersion == 11)
            {
                try
                {
                    // With throwOnError false, this returns null when the ProgID is not
                    // registered; both attempts are then skipped.
                    Type officeType = Type.GetTypeFromProgID("Outlook.Application", false);
                    if(officeType != null)
                        {
                            try
                            {
                                // GetActiveObject throws when nothing is running. The catch leaves
                                // the field null, so the next block creates an instance.
                                this.outlookApp = Marshal.GetActiveObject("Outlook.Application") as Outlook.Application;
                                
                                if (this.outlookApp != null)
                                {
                                    Trace.WriteLine("@@@ outlookIsRunning");
                                    OutlookSingleton.outlookIsRunning = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine("@@@ InitObjects: outlook Is not Running Error: " + ex.Message);
                            }

                            try
                            {
                                if (this.outlookApp == null)
                                {
                                    Trace.WriteLine("@@@ InitObjects: New outlookApp");
                                    this.outlookApp = (Outlook.Application)Activator.CreateInstance(System.Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));
                                    OutlookSingleton.outlookIsRunning = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine("@@@ InitObjects: New outlookApp Error: " + ex.Message);
                            }

                        }

                    if (this.outlookApp != null)
                    {
                        // Only for a freshly created instance: the Inbox is fetched and displayed,
                        // then the namespace and folder are released.
                        if(!OutlookSingleton.outlookIsRunning)
                        {
                            Outlook.NameSpace nameSpace = this.outlookApp.GetNamespace("MAPI");
                            Outlook.MAPIFolder inbox = nameSpace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
                            Trace.WriteLine("@@@ Inbox Display");
                            inbox.Display();

                            Marshal.ReleaseComObject(nameSpace);
                            Marshal.ReleaseComObject(inbox);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Trace.WriteLine("@@@ InitObjects Error: " + ex.Message);
                }

            }
            else
            {
                // On this path there is no attach attempt, and a new instance is always created
                // from the fixed CLSID. Exceptions propagate: InitOutlook catches them, but
                // GetOutlookNameSpace does not.
                Trace.WriteLine("@@@ new Outlook.Application");
                // Without Outlook Windows throws "class not registered" here; Mono would abort the process.
                if (!Utils.IsOutlookInstalled()) throw new COMException("Class not registered", unchecked((int)0x80040154));
                this.outlookApp = (Outlook.Application)Activator.CreateInstance(System.Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));
                OutlookSingleton.outlookIsRunning = false;
            }

            // Pumps pending window messages after either path before returning.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// A static helper that does not touch the instance field or the event helper. It tries to
        /// attach and then to create from the ProgID type, and swallows every exception. It returns
        /// null if the ProgID is missing or both attempts fail. It sets the shared flag to true on
        /// attach but does not clear it when it creates an instance.
        /// </summary>
        public static Microsoft.Office.Interop.Outlook.Application GetOutlook()
        {

            Microsoft.Office.Interop.Outlook.Application app = null;
            Type officeType = Type.GetTypeFromProgID("Outlook.Application", false);
            if (officeType != null)
            {
                try
                {
                    app = Marshal.GetActiveObject("Outlook.Application") as Outlook.Application;
                    if (app != null)
                    {
                        OutlookSingleton.outlookIsRunning = true;
                    }
                }
                catch { }

                try
                {
                    if (app == null)
                    {
                        app = Activator.CreateInstance(officeType) as Outlook.Application;
                    }
                }
                catch { }
            }
            return app;
        }

        public Outlook.NameSpace GetOutlookNameSpace()
        {
            Trace.WriteLine("@@@ OutlookSingleton GetOutlookNameSpace");
            // Initializes lazily, but only when the field is null: it neither probes the object
            // nor wires events.
            if (this.outlookApp == null)
            {
                InitObjects();
            }
            // Each call gets a namespace from GetNamespace, and this method never releases it.
            return this.outlookApp.GetNamespace("MAPI"); 
        }

        public void Dispose()
        {
            Trace.WriteLine("@@@ OutlookSingleton.Dispose");
            // Does nothing when no object is held, even if an event helper exists.
            if (this.outlookApp != null)
            {
                if (this.applicationEvents != null)
                {
                    // The events are disconnected and disposed before the application object is
                    // released.
                    applicationEvents.RemoveConnection();
                    applicationEvents.Dispose();
                    applicationEvents = null;
                }
                Trace.WriteLine("@@@ OutlookSingleton.Dispose Marshal.ReleaseComObject(outlookApp)");
                // Release the outlook object.
                Marshal.ReleaseComObject(outlookApp);
                Trace.WriteLine("@@@ OutlookSingleton.Dispose outlookApp = null");
                outlookApp = null;
                // Clears the shared static flag, which the other instances also see.
                OutlookSingleton.outlookIsRunning = false;
            }
        }


    }
}

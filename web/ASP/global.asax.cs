/*
 * Handles ASP.NET application and session lifecycle events, but only session start does any work:
 * the first session to begin creates a single ManagedIIS instance and stores it in application
 * state, where all later sessions share it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace ASP
{
    public partial class global_asax : System.Web.HttpApplication
    {
        void Application_Start(Object sender, EventArgs e)
        {
            // Code that runs on application startup
        }

        void Application_End(Object sender, EventArgs e)
        {
            //  Code that runs on application shutdown
        }

        void Application_Error(Object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs
        }

        void Session_Start(Object sender, EventArgs e)
        {
            // The null check means only the first session stores an instance; every later session
            // leaves the existing one in place.
            if (this.Application["managed-iis"] == null)
                this.Application["managed-iis"] = new ManagedIIS();
        }

        void Session_End(Object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
        }
    }
}

/*
 * Empty application start handler; the site runs no startup code.
 */
using System;

namespace esrifeatureservicetester1
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {

        }
    }
}

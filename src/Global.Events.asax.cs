/*
 * Holds the ASP.NET application-start and per-request begin handlers, which ASP.NET binds by name;
 * both bodies are empty.
 */
using System;
using System.Web;

namespace Melreza.WebStore.Services.Host.Web
{
  public partial class Global : HttpApplication
  {
    private void Application_Start(object sender, EventArgs e)
    {
    }

    private void Application_BeginRequest(object sender, EventArgs e)
    {
    }
  }
}

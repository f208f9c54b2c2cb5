/*
 * Subclasses HttpApplication without overriding or handling any application events.
 */
#region Using Directives

using System.Web;
using System.Web.Routing;
using System.Web.Security;

#endregion

namespace Melreza.WebStore.Services.Host.Web
{
    public partial class Global : HttpApplication
    {
        /// <summary>
        /// Empty body, so only the base HttpApplication constructor runs.
        /// </summary>
        public Global()
        {
        }
    }
}

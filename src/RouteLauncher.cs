/*
 * Registers service routes for stores once the application starts: Initialize hooks Started, whose
 * handler calls RegisterRoutes, which opens a unit of work, clears the route table and maps each
 * active store of an active merchant to data and catalog endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using System.Data.Services;
using System.ServiceModel.Activation;
using Melreza.WebStore.Services.Implementation;
using Melreza.WebStore.Data;
using Melreza.WebStore.Runtime;
using Melreza.WebStore.Data.Entities;

namespace Melreza.WebStore.Services.Host.Web
{
  public class RouteLauncher : IApplicationBehavior
  {
    /// <summary>
    /// One factory is shared by all routes created here.
    /// </summary>
    private static DataServiceHostFactory factory = new DataServiceHostFactory();
    /// <summary>
    /// Ids of stores already routed; being static, the list lasts for the process lifetime, and the
    /// query below skips these stores.
    /// </summary>
    private static List<Guid> routeStoreIds = new List<Guid>();

    public void Initialize(Application application)
    {
      application.Started += application_Started;
    }

    private void application_Started(object sender, ApplicationEventArgs e)
    {
      RegisterRoutes();
    }

    private void RegisterRoutes()
    {
      using (UnitOfWorkContext context = new UnitOfWorkContext())
      {
        // Valid only inside the using block that opens the context.
        var entities = UnitOfWorkContext.Current.Entities;

        //On recharge les routes à chaque redémarage de l'application
        RouteTable.Routes.Clear();

        var stores =
           from s in entities.Stores
           where !routeStoreIds.Contains(s.StoreId) && s.IsActive && s.Merchant.IsActive
           select new { s.StoreId, s.Code };

        foreach (var store in stores)
        {
          // Each store gets four routes, addressed by id and by code, e.g. "{id}/GenericService/"
          // and "{code}/Catalog".
          var multiTenantDataRoute = new ServiceRoute("" + store.StoreId + "/GenericService/", factory, typeof(GenericService));
          var dataRoute = new ServiceRoute("" + store.Code + "/GenericService", factory, typeof(GenericService));
          var multiTenantCatalogRoute = new ServiceRoute("" + store.StoreId + "/Catalog", factory, typeof(Catalog));
          var catalogRoute = new ServiceRoute("" + store.Code + "/Catalog", factory, typeof(Catalog));

          RouteTable.Routes.Add(multiTenantDataRoute);
          RouteTable.Routes.Add(dataRoute);
          RouteTable.Routes.Add(multiTenantCatalogRoute);
          RouteTable.Routes.Add(catalogRoute);
          // Recording the id excludes this store from later runs.
          routeStoreIds.Add(store.StoreId);
        }
      }
    }
  }
}

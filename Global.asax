<%@ Application Inherits="Melreza.WebStore.Services.Host.Web.Global" %>

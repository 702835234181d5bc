<%@ Application Inherits="EMS.UI.WebApiApplication" %>

<%@ Application Language="C#" Inherits="TalleLor.Web.Global" %>

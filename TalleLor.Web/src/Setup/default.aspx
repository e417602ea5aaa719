<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup._default" %>

<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleNavigation" %>

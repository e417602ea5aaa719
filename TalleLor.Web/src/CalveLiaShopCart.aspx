<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.CalveLiaShopCart" %>

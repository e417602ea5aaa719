<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ImagesManage" %>

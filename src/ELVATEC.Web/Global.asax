<%@ Application Codebehind="Global.asax.cs" Inherits="ELVATEC.Web.Global" Language="C#" %>

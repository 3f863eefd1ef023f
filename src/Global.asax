<%@ Application Codebehind="Global.asax.cs" Inherits="FirstAPI.WebApiApplication" Language="C#" %>

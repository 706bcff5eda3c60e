<%@ Application Codebehind="Global.asax.cs" Inherits="TechnicalTest.MvcApplication" Language="C#" %>

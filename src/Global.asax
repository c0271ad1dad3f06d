<%@ Application Codebehind="Global.asax.cs" Inherits="Payment.Global" %>

<%@ Page language="c#" Codebehind="PaymentForPayableUser.aspx.cs" AutoEventWireup="false" Inherits="Payment.PaymentForPayableUser" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<HTML>
	<HEAD>
		<title>PaymentForPayableUser</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" action="https://www.paypal.com/cgi-bin/webscr" runat="server">
			<input type="hidden" name="cmd" value="_cart">
			<input type="hidden" name="upload" value="1">
			<input id="business" type="hidden" runat="server">
			<input id="cancel_return" type="hidden" runat="server">
			<input type="submit" value="Continue to PayPal">
		</form>
	</body>
</HTML>

<%@ Page language="c#" Codebehind="Mail.aspx.cs" AutoEventWireup="false" Inherits="csAdvancedFeatures.Mail" %>
<HTML>
	<HEAD>
		<title>Mail</title>
	</HEAD>
	<body>
		<form id="Form1" method="post" runat="server">
			From: <asp:TextBox id="txtFrom" runat="server"></asp:TextBox>
			<asp:RequiredFieldValidator id="vldtxtFrom" runat="server" ControlToValidate="txtFrom" ErrorMessage="Enter the sender's address."></asp:RequiredFieldValidator><br>
			To: <asp:TextBox id="txtTo" runat="server"></asp:TextBox>
			<asp:RequiredFieldValidator id="vldTo" runat="server" ControlToValidate="txtTo" ErrorMessage="Enter the recipient's address."></asp:RequiredFieldValidator><br>
			Subject: <asp:TextBox id="txtSubject" runat="server"></asp:TextBox><br>
			Message:<br>
			<asp:TextBox id="txtMessage" runat="server" TextMode="MultiLine" Rows="8" Columns="40"></asp:TextBox><br>
			<asp:Button id="butSend" runat="server" Text="Send"></asp:Button>
			<asp:Literal id="litStatus" runat="server"></asp:Literal>
		</form>
	</body>
</HTML>

<%@ Page language="c#" Codebehind="Background.aspx.cs" AutoEventWireup="false" Inherits="csAdvancedFeatures.Background" %>
<HTML>
	<HEAD>
		<title>Background</title>
	</HEAD>
	<body bgcolor="<%# drpBackground.SelectedItem.Value %>">
		<form id="Form1" method="post" runat="server">
			Background colour:
			<asp:DropDownList id="drpBackground" runat="server" AutoPostBack="True">
				<asp:ListItem>White</asp:ListItem>
				<asp:ListItem>Yellow</asp:ListItem>
				<asp:ListItem>LightBlue</asp:ListItem>
				<asp:ListItem>LightGreen</asp:ListItem>
			</asp:DropDownList>
		</form>
	</body>
</HTML>

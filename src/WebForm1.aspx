<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="控件事件.WebForm1" %>
<HTML>
	<body>
		<form id="Form1" method="post" runat="server">
			<asp:Repeater id="Repeater1" runat="server">
				<ItemTemplate>
					<asp:Label id="firstName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"FirstName") %>'></asp:Label>
					<asp:Label id="LastName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"LastName") %>'></asp:Label>
					<asp:Button id="btnEvent1" runat="server" Text="Event1" CommandName="Event1"></asp:Button>
					<asp:Button id="btnEvent2" runat="server" Text="Event2" CommandName="Event2"></asp:Button><br>
				</ItemTemplate>
			</asp:Repeater>
		</form>
	</body>
</HTML>

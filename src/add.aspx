<%@ Page Language="VB" AutoEventWireup="false" CodeFile="add.aspx.vb" Inherits="admin_webservers_add" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Add Authorized Web Server</title>
</head>
<body>
    <form id="form1" runat="server">
    <div class="title">Add Authorized Web Server</div>
    Host Name: <asp:TextBox ID="HostName" runat="server" />
    <asp:Label ID="Message" runat="server" />
    <br />
    <asp:Button ID="SaveButton" runat="server" Text="Save" />
    <a href="default.aspx">Cancel</a>
    </form>
</body>
</html>

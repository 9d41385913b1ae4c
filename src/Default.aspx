<%@ Page Language="C#" Async="true" CodeBehind="Default.aspx.cs" Inherits="esrifeatureservicetester1.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Feature service tester</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Feature service name: <asp:TextBox ID="txtFeatureServiceName" runat="server" /></p>
        <p>Portal URL: <asp:TextBox ID="txtEndpoint" runat="server" /></p>
        <p>User name: <asp:TextBox ID="txtUsername" runat="server" /></p>
        <p>Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnCreateFeatureService" runat="server" Text="Create feature service" OnClick="btnCreateFeatureServiceClicked" />
        <p><asp:TextBox ID="txtOutput" runat="server" TextMode="MultiLine" Rows="20" Columns="120" /></p>
    </form>
</body>
</html>

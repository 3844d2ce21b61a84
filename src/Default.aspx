<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="XmlParsingDom.Default" %>
<!DOCTYPE html>
<html>
<head><title>Messages</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>

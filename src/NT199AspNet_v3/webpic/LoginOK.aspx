<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginOK.aspx.cs" Inherits="NT199ASP.Net.LoginOK" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <script src="NT199.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p>地址 <asp:TextBox ID="addRead" runat="server" /> 长度 <asp:TextBox ID="lenRead" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="读" OnClientClick="bufferRead.value = NT199.read(+addRead.value, +lenRead.value); return false;" /> <asp:TextBox ID="bufferRead" runat="server" /></p>
        <p>地址 <asp:TextBox ID="addWrite" runat="server" /> 数据 <asp:TextBox ID="bufferWrite" runat="server" />
            <asp:Button ID="Button2" runat="server" Text="写" OnClientClick="NT199.write(+addWrite.value, bufferWrite.value); return false;" /></p>
        <p>URL <asp:TextBox ID="url" runat="server" /> <asp:Button ID="Button3" runat="server" Text="设置" OnClientClick="NT199.set('url', url.value); return false;" /></p>
        <p>名称 <asp:TextBox ID="keyName" runat="server" /> <asp:Button ID="Button4" runat="server" Text="设置" OnClientClick="NT199.set('name', keyName.value); return false;" /></p>
        <p>旧 PIN <asp:TextBox ID="oldPwd" runat="server" TextMode="Password" /> 新 PIN <asp:TextBox ID="newPwd" runat="server" TextMode="Password" />
            <asp:TextBox ID="twoPwd" runat="server" TextMode="Password" /> <asp:Button ID="Button5" runat="server" Text="改 PIN"
                OnClientClick="alert(newPwd.value != twoPwd.value ? '两次密码不一致' : NT199.changePin(oldPwd.value, newPwd.value) ? 'PIN 已修改' : '旧 PIN 错误'); return false;" /></p>
        <asp:Button ID="Button6" runat="server" Text="登出" OnClick="Button6_Click" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="NT199ASP.Net._Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <script src="NT199.js"></script>
    <script>
        //说明：用 PIN 打开 Key，放入 ID 和挑战码的摘要后提交
        function login(form) {
            var key = NT199.open(form.password.value);
            if (!key) {
                return alert('PIN 错误');
            }
            form.HidIAID.value = key.id;
            NT199.digest(key, '<%= Session["Message"] %>').then(function (digest) {
                form.HidDigest.value = digest;
                __doPostBack('Button1', '');
            });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        PIN <asp:TextBox ID="password" runat="server" TextMode="Password" />
        <asp:Button ID="Button1" runat="server" Text="登录" UseSubmitBehavior="false" OnClientClick="login(form); return false;" OnClick="Button1_Click" />
        <asp:HiddenField ID="HidIAID" runat="server" />
        <asp:HiddenField ID="HidDigest" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.WebLogin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>睡眠监测服务系统 - 登录</title>
    <link href="css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div class="login">
        <h2>睡眠监测服务系统</h2>
        <p>
            <asp:DropDownList ID="language" runat="server">
                <asp:ListItem Value="zh-CN" Text="中文" />
                <asp:ListItem Value="en-US" Text="English" />
            </asp:DropDownList>
        </p>
        <p><asp:Label ID="lbUserName" runat="server" Text="用户名：" /><asp:TextBox ID="txtAccount" runat="server" /></p>
        <p><asp:Label ID="lbPassword" runat="server" Text="密　码：" /><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <p><asp:Label ID="lbVerifyCode" runat="server" Text="验证码：" /><asp:TextBox ID="txtVerifyCode" runat="server" /></p>
        <p><asp:Label ID="lbRemberUser" runat="server" Text="" /><asp:Label ID="lbErrMsg" runat="server" ForeColor="Red" /></p>
        <asp:HiddenField ID="hdPassSalt" runat="server" />
        <asp:ImageButton ID="ibtnLogin" runat="server" ImageUrl="~/images/login.gif" AlternateText="登录" CssClass="imageButton" PostBackUrl="~/WebDefault.aspx" />
        <asp:ImageButton ID="ibtnLogout" runat="server" ImageUrl="~/images/reset.gif" AlternateText="重置" CssClass="imageButton" />
    </div>
    </form>
</body>
</html>

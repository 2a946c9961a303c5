<%@ Control Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.Controls.WebHeader" %>
<div class="header">
    <img src="../images/logo.gif" alt="" />
    <span class="title">睡眠监测服务系统</span>
    <asp:Label ID="lbDesketTag" runat="server" Text="桌面" />
    <asp:Label ID="lbProfileTag" runat="server" Text="admin" />
    <asp:LinkButton ID="lbnLogout" runat="server" Text="退出" PostBackUrl="~/WebLogin.aspx" />
</div>

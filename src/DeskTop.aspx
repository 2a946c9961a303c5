<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.DeskTop" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>桌面</title>
    <link href="css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>欢迎使用睡眠监测服务系统</h3>
        <p>请从左侧菜单选择要进行的工作。</p>
    </form>
</body>
</html>

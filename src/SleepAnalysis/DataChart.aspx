<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepAnalysis.DataChart" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>睡眠数据图表</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <img id="Img1" runat="server" src="~/images/chart.gif" alt="睡眠数据图表" />
        <table id="tbDrawing" runat="server" class="list">
            <tr><td>睡眠数据图表</td></tr>
        </table>
        <asp:Button ID="btnClear" runat="server" Text="返回" OnClientClick="history.back();return false;" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepLogManager.SleepObjectiveDetail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>客观睡眠评估详细</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lbViewUser" runat="server" Text="客观睡眠评估详细" /></h3>
    <fieldset>
        <legend><asp:Label ID="lbBaseInfo" runat="server" Text="基本信息" /></legend>
        <table class="list">
            <tr><td>姓名</td><td><asp:Label ID="lblName" runat="server" /></td><td>年龄</td><td><asp:Label ID="lblAge" runat="server" /></td></tr>
            <tr><td>性别</td><td><asp:Label ID="lblSex" runat="server" /></td><td>用户类型</td><td><asp:Label ID="lblUType" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsHealthInfo" runat="server">
        <legend><asp:Label ID="lbHealthInfoTag" runat="server" Text="测量结果" /></legend>
        <table class="list">
            <tr><td>入睡时间</td><td><asp:Label ID="lbl_SleepTime" runat="server" /></td><td>觉醒次数</td><td><asp:Label ID="lbl_RouseNum" runat="server" /></td></tr>
            <tr><td>呼吸暂停次数</td><td><asp:Label ID="lbl_ApneaNum" runat="server" /></td><td>总睡眠时间</td><td><asp:Label ID="lbl_TotalTime" runat="server" /></td></tr>
            <tr><td>睡眠效率</td><td><asp:Label ID="lbl_SleepEfficiency" runat="server" /></td><td>浅睡比例</td><td><asp:Label ID="lbl_ShallowPt" runat="server" /></td></tr>
            <tr><td>深睡比例</td><td><asp:Label ID="lbl_DeepSleepPt" runat="server" /></td><td>REM比例</td><td><asp:Label ID="lbl_REMPt" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsScore" runat="server">
        <legend><asp:Label ID="Label1" runat="server" Text="评分" /></legend>
        <table id="Table1" runat="server" class="list">
            <tr><td>入睡时间</td><td><asp:Label ID="lblSleepTime" runat="server" /></td><td>总睡眠时间</td><td><asp:Label ID="lblTimeNum" runat="server" /></td></tr>
            <tr><td>睡眠效率</td><td><asp:Label ID="lblEfficiency" runat="server" /></td><td>浅睡</td><td><asp:Label ID="lblShallowSleep" runat="server" /></td></tr>
            <tr><td>深睡</td><td><asp:Label ID="lblSleeping" runat="server" /></td><td>REM</td><td><asp:Label ID="lblREM" runat="server" /></td></tr>
            <tr><td>睡眠紊乱</td><td><asp:Label ID="lblDisorders" runat="server" /></td><td>评分</td><td><asp:Label ID="lblScore" runat="server" /></td></tr>
        </table>
    </fieldset>
    <asp:Button ID="btnClear" runat="server" Text="返回" OnClientClick="location.href='sleepObjectiveLog.aspx';return false;" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepLogManager.SleepLogDetail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>主观睡眠问卷详细</title>
    <link href="../css/style.css" rel="stylesheet" />
    <script type="text/javascript">
        window.onload = function () {
            var strAllScores = '<%= strAllScores %>';
            if (strAllScores != '') {
                var request = new XMLHttpRequest();
                request.open('GET', 'UpdateScore.ashx?strAllScores=' + encodeURIComponent(strAllScores), true);
                request.send();
            }
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lbViewUser" runat="server" Text="主观睡眠问卷详细" /></h3>
    <input type="button" value="返回" onclick="location.href='SleepLogManager.aspx';" />
    <fieldset>
        <legend><asp:Label ID="lbBaseInfo" runat="server" Text="基本信息" /></legend>
        <table class="list">
            <tr><td>姓名</td><td><asp:Label ID="lblName" runat="server" /></td><td>年龄</td><td><asp:Label ID="lblAge" runat="server" /></td><td>性别</td><td><asp:Label ID="lblSex" runat="server" /></td></tr>
            <tr><td>身高(cm)</td><td><asp:Label ID="lblHeight" runat="server" /></td><td>体重(kg)</td><td><asp:Label ID="lblWeight" runat="server" /></td><td>婚姻状况</td><td><asp:Label ID="lblMarriageFlag" runat="server" /></td></tr>
            <tr><td>职业</td><td><asp:Label ID="lblLastWork" runat="server" /></td><td>文化程度</td><td><asp:Label ID="lblEducationLevelName" runat="server" /></td><td>用户类型</td><td><asp:Label ID="lblUType" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsHealthInfo" runat="server">
        <legend><asp:Label ID="lbHealthInfoTag" runat="server" Text="睡前及夜间情况" /></legend>
        <table class="list">
            <tr><td>喝茶</td><td><asp:Label ID="lblDrinkTea" runat="server" /></td><td>喝酒</td><td><asp:Label ID="lblDrinkWine" runat="server" /></td><td>运动强度</td><td><asp:Label ID="lblHeavySport" runat="server" /></td><td>夜间睡眠感</td><td><asp:Label ID="lblHardlySleep" runat="server" /></td></tr>
            <tr><td>起夜</td><td><asp:Label ID="lblUpToWashRoom" runat="server" /></td><td>扰动感</td><td><asp:Label ID="lblTurbed" runat="server" /></td><td>憋气</td><td><asp:Label ID="lblChoke" runat="server" /></td><td>怕冷</td><td><asp:Label ID="lblFeelCold" runat="server" /></td></tr>
            <tr><td>怕热</td><td><asp:Label ID="lblFeelHot" runat="server" /></td><td>疼痛感</td><td><asp:Label ID="lblFeelHurt" runat="server" /></td><td>噩梦干扰</td><td><asp:Label ID="lblBadDream" runat="server" /></td><td>头天清醒</td><td><asp:Label ID="lblWake" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsOthers" runat="server">
        <legend><asp:Label ID="Label15" runat="server" Text="日间情况" /></legend>
        <table id="TbSmoke" runat="server" class="list">
            <tr><td>服药状态</td><td><asp:Label ID="lblTakeMedicion" runat="server" /></td><td>清醒度</td><td><asp:Label ID="lblKeepClear" runat="server" /></td></tr>
            <tr><td>精力</td><td><asp:Label ID="lblDifficult" runat="server" /></td><td>整体描述</td><td><asp:Label ID="lblDescribe" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsScore" runat="server">
        <legend><asp:Label ID="Label1" runat="server" Text="评分" /></legend>
        <table id="Table1" runat="server" class="list">
            <tr><td>睡前状态</td><td><asp:Label ID="lblBefore" runat="server" /></td><td>夜间状态</td><td><asp:Label ID="lblIn" runat="server" /></td><td>服药状态</td><td><asp:Label ID="lblMedi" runat="server" /></td></tr>
            <tr><td>日间状态</td><td><asp:Label ID="lblDaily" runat="server" /></td><td>整体描述</td><td><asp:Label ID="lblTotal" runat="server" /></td><td>主观睡眠得分</td><td><asp:Label ID="lblSubjectiveScore" runat="server" /></td></tr>
            <tr><td>综合得分</td><td colspan="5"><asp:Label ID="lblCompostiteScore" runat="server" /></td></tr>
        </table>
    </fieldset>
    </form>
</body>
</html>

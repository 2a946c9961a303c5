<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepUserManager.SleepUserDetail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>用户详细信息</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lbViewUser" runat="server" Text="查看用户信息" /></h3>
    <asp:Button ID="btnTopBack" runat="server" Text="返回" OnClientClick="location.href='SleepUserManager.aspx';return false;" />
    <fieldset>
        <legend><asp:Label ID="lbBaseInfo" runat="server" Text="基本信息" /></legend>
        <table class="list">
            <tr><td>姓名</td><td><asp:Label ID="lblName" runat="server" /></td><td>年龄</td><td><asp:Label ID="lblAge" runat="server" /></td></tr>
            <tr><td>性别</td><td><asp:Label ID="lblSex" runat="server" /></td><td>身高(cm)</td><td><asp:Label ID="lblHeight" runat="server" /></td></tr>
            <tr><td>体重(kg)</td><td><asp:Label ID="lblWeight" runat="server" /></td><td>婚姻状况</td><td><asp:Label ID="lblMarriageFlag" runat="server" /></td></tr>
            <tr><td>职业</td><td><asp:Label ID="lblLastWork" runat="server" /></td><td>文化程度</td><td><asp:Label ID="lblEducationLevelName" runat="server" /></td></tr>
            <tr><td>用户类型</td><td><asp:Label ID="lblUType" runat="server" /></td><td>电话</td><td><asp:Label ID="lblPhone" runat="server" /></td></tr>
            <tr><td>创建时间</td><td colspan="3"><asp:Label ID="lblCreateTime" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsHealthInfo" runat="server">
        <legend><asp:Label ID="lbHealthInfoTag" runat="server" Text="饮食情况" /></legend>
        <table class="list">
            <tr><td>用餐时间</td><td><asp:Label ID="lblF_EatTime" runat="server" /></td><td>用餐规律</td><td><asp:Label ID="lblF_EatPoint" runat="server" /></td></tr>
            <tr><td>饭量</td><td><asp:Label ID="lblF_EatLevel" runat="server" /></td><td>夜宵</td><td><asp:Label ID="lblF_EatNightFood" runat="server" /></td></tr>
            <tr><td>咖啡浓茶</td><td><asp:Label ID="lblF_EatCoffee" runat="server" /></td><td>助眠饮食</td><td><asp:Label ID="lblF_EatGoodSleep" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="Fieldset1" runat="server">
        <legend><asp:Label ID="Label1" runat="server" Text="饮酒情况" /></legend>
        <div id="NoDrink" runat="server" visible="false"></div>
        <table id="TbDrink" runat="server" class="list">
            <tr><td>是否饮酒</td><td><asp:Label ID="lblD_DrinkDo" runat="server" /></td><td>酒龄(年)</td><td><asp:Label ID="lblD_DrinkTime" runat="server" /></td></tr>
            <tr><td>现在是否饮酒</td><td><asp:Label ID="lblD_DrinkNow" runat="server" /> <asp:Label ID="lblNoDrinkTime" runat="server" Visible="false" /></td><td>常饮酒类</td><td><asp:Label ID="lblD_DrinkMark" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="Fieldset3" runat="server">
        <legend><asp:Label ID="Label15" runat="server" Text="吸烟情况" /></legend>
        <div id="NoSmoke" runat="server" visible="false"></div>
        <table id="TbSmoke" runat="server" class="list">
            <tr><td>是否吸烟</td><td><asp:Label ID="lblS_SmokeDo" runat="server" /></td><td>烟龄(年)</td><td><asp:Label ID="lblS_SmokeTime" runat="server" /></td></tr>
            <tr><td>现在是否吸烟</td><td><asp:Label ID="lblS_SmokeNow" runat="server" /> <asp:Label ID="lblNoSmokeTime" runat="server" Visible="false" /></td><td>日均吸烟量</td><td><asp:Label ID="lblS_SmokeDayAvg" runat="server" /></td></tr>
            <tr><td>吸入深度</td><td><asp:Label ID="lblS_SmokeDoDeep" runat="server" /></td><td>香烟种类</td><td><asp:Label ID="lblS_SmokeBrand" runat="server" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="Fieldset2" runat="server">
        <legend><asp:Label ID="Label8" runat="server" Text="运动情况" /></legend>
        <table runat="server" class="list">
            <tr><td>是否运动</td><td colspan="2"><asp:Label ID="lblP_SportDo" runat="server" /></td></tr>
            <tr id="sp1" runat="server"><td>运动项目</td><td colspan="2"><asp:Label ID="lblP_SportItem" runat="server" /></td></tr>
            <tr id="sp2" runat="server"><td>每周运动</td><td><asp:Label ID="lblP_WorkoutWeek1" runat="server" />次</td><td>每次<asp:Label ID="lblP_WorkoutWeek2" runat="server" />分钟</td></tr>
            <tr><td>运动强度</td><td colspan="2"><asp:Label ID="lblP_SportDegree" runat="server" /></td></tr>
            <tr><td>家务用时</td><td><asp:Label ID="lblP_HomeWorkUseTime1" runat="server" />小时</td><td><asp:Label ID="lblP_HomeWorkUseTime2" runat="server" />分钟</td></tr>
            <tr><td>步行用时</td><td><asp:Label ID="lblP_SportAndWorkStepTime1" runat="server" />小时</td><td><asp:Label ID="lblP_SportAndWorkStepTime2" runat="server" />分钟</td></tr>
        </table>
    </fieldset>
    <asp:Button ID="btnBottomBack" runat="server" Text="返回" OnClientClick="location.href='SleepUserManager.aspx';return false;" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepUserManager.AddOrUpdateSleepUser" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>用户信息</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblViewUser" runat="server" /></h3>
    <asp:Button ID="btnTopBack" runat="server" Text="返回" OnClientClick="location.href='SleepUserManager.aspx';return false;" />
    <fieldset>
        <legend><asp:Label ID="lbBaseInfo" runat="server" Text="基本信息" /></legend>
        <table class="list">
            <tr>
                <td>姓名</td><td><asp:TextBox ID="txtName" runat="server" /></td>
                <td>年龄</td><td><asp:TextBox ID="txtAge" runat="server" /></td>
            </tr>
            <tr>
                <td>性别</td>
                <td><asp:RadioButtonList ID="rblSex" runat="server" RepeatDirection="Horizontal"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td>
                <td>身高(cm)</td><td><asp:TextBox ID="txtHeight" runat="server" /></td>
            </tr>
            <tr>
                <td>体重(kg)</td><td><asp:TextBox ID="txtWeight" runat="server" /></td>
                <td>婚姻状况</td>
                <td><select id="selMarriageFlag" runat="server"><option value="">请选择</option><option>未婚</option><option>已婚</option><option>离异</option><option>丧偶</option></select></td>
            </tr>
            <tr>
                <td>职业</td><td><asp:TextBox ID="txtLastWork" runat="server" /></td>
                <td>文化程度</td>
                <td><select id="selEducationLevelName" runat="server"><option value="">请选择</option><option>小学</option><option>初中</option><option>高中</option><option>大专</option><option>本科</option><option>研究生</option></select></td>
            </tr>
            <tr>
                <td>用户类型</td>
                <td><select id="selUType" runat="server"><option value="1">主用户</option><option value="2">附属用户</option></select></td>
                <td>电话</td><td><asp:TextBox ID="txtPhone" runat="server" /></td>
            </tr>
            <tr><td>创建时间</td><td colspan="3"><asp:Label ID="lblCreateTime" runat="server" Visible="false" /></td></tr>
        </table>
    </fieldset>
    <fieldset id="fsHealthInfo" runat="server">
        <legend><asp:Label ID="lbHealthInfoTag" runat="server" Text="饮食情况" /></legend>
        <table class="list">
            <tr><td>用餐时间</td><td><asp:RadioButtonList ID="rblF_EatTime" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">规律</asp:ListItem><asp:ListItem Value="B">较规律</asp:ListItem><asp:ListItem Value="C">不规律</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>晚餐时间</td><td><asp:RadioButtonList ID="rblF_EatPoint" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">18点前</asp:ListItem><asp:ListItem Value="B">18-20点</asp:ListItem><asp:ListItem Value="C">20点后</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>饭量</td><td><asp:RadioButtonList ID="rblF_EatLevel" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">少</asp:ListItem><asp:ListItem Value="B">适中</asp:ListItem><asp:ListItem Value="C">多</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>夜宵</td><td><asp:RadioButtonList ID="rblF_EatNightFood" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">从不</asp:ListItem><asp:ListItem Value="B">偶尔</asp:ListItem><asp:ListItem Value="C">经常</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>咖啡浓茶</td><td><asp:RadioButtonList ID="rblF_EatCoffee" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">从不</asp:ListItem><asp:ListItem Value="B">偶尔</asp:ListItem><asp:ListItem Value="C">经常</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>助眠饮食</td><td><asp:RadioButtonList ID="rblF_EatGoodSleep" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">从不</asp:ListItem><asp:ListItem Value="B">偶尔</asp:ListItem><asp:ListItem Value="C">经常</asp:ListItem></asp:RadioButtonList></td></tr>
        </table>
    </fieldset>
    <fieldset id="Fieldset1" runat="server">
        <legend><asp:Label ID="Label1" runat="server" Text="饮酒情况" /></legend>
        <table class="list">
            <tr>
                <td>是否饮酒</td><td><select id="selD_DrinkDo" runat="server"><option value="">请选择</option><option value="A">是</option><option value="B">否</option></select></td>
                <td>酒龄(年)</td><td><asp:TextBox ID="txtD_DrinkTime" runat="server" /></td>
            </tr>
            <tr>
                <td>现在是否饮酒</td>
                <td colspan="3"><select id="selD_DrinkNow" runat="server"><option value="A">仍在饮酒</option><option value="B">已戒酒</option></select> 戒酒<asp:TextBox ID="txtNoDrinkTime" runat="server" />年</td>
            </tr>
            <tr>
                <td>常饮酒类</td>
                <td colspan="3"><asp:RadioButtonList ID="rblD_DrinkMark" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">白酒</asp:ListItem><asp:ListItem Value="B">啤酒</asp:ListItem><asp:ListItem Value="C">红酒</asp:ListItem><asp:ListItem Value="D">黄酒</asp:ListItem><asp:ListItem Value="E">米酒</asp:ListItem><asp:ListItem Value="F">其他</asp:ListItem></asp:RadioButtonList>
                    <asp:TextBox ID="txtD_DrinkMarkOther" runat="server" /></td>
            </tr>
        </table>
    </fieldset>
    <fieldset id="Fieldset3" runat="server">
        <legend><asp:Label ID="Label15" runat="server" Text="吸烟情况" /></legend>
        <table id="tt2" runat="server" class="list">
            <tr>
                <td>是否吸烟</td><td><select id="selS_SmokeDo" runat="server"><option value="">请选择</option><option value="A">是</option><option value="B">否</option></select></td>
                <td>烟龄(年)</td><td><asp:TextBox ID="txtS_SmokeTime" runat="server" /></td>
            </tr>
            <tr>
                <td>现在是否吸烟</td>
                <td colspan="3"><select id="selS_SmokeNow" runat="server"><option value="A">仍在吸烟</option><option value="B">已戒烟</option></select> 戒烟<asp:TextBox ID="txtNoSmokeTime" runat="server" />年</td>
            </tr>
            <tr>
                <td>日均吸烟量</td>
                <td colspan="3"><asp:RadioButtonList ID="rblS_SmokeDayAvg" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">10支以下</asp:ListItem><asp:ListItem Value="B">10-20支</asp:ListItem><asp:ListItem Value="C">20支以上</asp:ListItem></asp:RadioButtonList></td>
            </tr>
            <tr>
                <td>吸入深度</td><td><select id="selS_SmokeDoDeep" runat="server"><option value="A">浅</option><option value="B">中</option><option value="C">深</option></select></td>
                <td>香烟种类</td><td><select id="selS_SmokeBrand" runat="server"><option value="A">过滤嘴</option><option value="B">无过滤嘴</option><option value="C">烟斗</option></select></td>
            </tr>
        </table>
    </fieldset>
    <fieldset id="Fieldset2" runat="server">
        <legend><asp:Label ID="Label8" runat="server" Text="运动情况" /></legend>
        <table class="list">
            <tr><td>是否运动</td><td><select id="selP_SportDo" runat="server"><option value="">请选择</option><option value="A">是</option><option value="B">否</option></select></td></tr>
            <tr><td>运动项目（最多两项）</td><td><asp:CheckBoxList ID="cblP_SportItem" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">跑步</asp:ListItem><asp:ListItem Value="2">游泳</asp:ListItem><asp:ListItem Value="3">球类</asp:ListItem><asp:ListItem Value="4">太极</asp:ListItem><asp:ListItem Value="5">其他</asp:ListItem></asp:CheckBoxList></td></tr>
            <tr><td>每周运动</td><td><asp:TextBox ID="txtP_WorkoutWeek" runat="server" />次，每次<asp:TextBox ID="txtP_WorkoutWeekTwo" runat="server" />分钟</td></tr>
            <tr><td>运动强度</td><td><asp:RadioButtonList ID="rblP_SportDegree" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A">轻</asp:ListItem><asp:ListItem Value="B">中</asp:ListItem><asp:ListItem Value="C">重</asp:ListItem></asp:RadioButtonList></td></tr>
            <tr><td>家务用时</td><td><asp:TextBox ID="txtP_HomeWorkUseTime" runat="server" />小时<asp:TextBox ID="txtP_HomeWorkUseTimeTwo" runat="server" />分钟</td></tr>
            <tr><td>步行用时</td><td><asp:TextBox ID="txtP_SportAndWorkStepTime" runat="server" />小时<asp:TextBox ID="txtP_SportAndWorkStepTimeTwo" runat="server" />分钟</td></tr>
        </table>
    </fieldset>
    <asp:Button ID="btnConfirm" runat="server" OnClick="btnConfirm_Click" />
    <asp:Button ID="btnReturn" runat="server" Text="返回" OnClientClick="location.href='SleepUserManager.aspx';return false;" />
    </form>
</body>
</html>

<%@ Control Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.WebLeftMenu" %>
<div id="Div1" runat="server" class="menuGroup">用户管理
    <ul>
        <li id="Li1" runat="server"><asp:HyperLink ID="hyLinkSleepUser" runat="server" NavigateUrl="~/DeskTop.aspx" Target="main" Text="桌面" /></li>
        <li id="Li2" runat="server"><asp:HyperLink ID="hyLinkSleepUserManager" runat="server" NavigateUrl="~/SleepUserManager/SleepUserManager.aspx" Target="main" Text="用户信息管理" /></li>
    </ul>
</div>
<div id="Div2" runat="server" class="menuGroup">睡眠分析
    <ul>
        <li id="Li3" runat="server"><asp:HyperLink ID="hyLinkAnalysisList" runat="server" NavigateUrl="~/SleepAnalysis/AnalysisList.aspx" Target="main" Text="睡眠分析列表" /></li>
    </ul>
</div>
<div id="Div3" runat="server" class="menuGroup">睡眠日志
    <ul>
        <li id="Li4" runat="server"><asp:HyperLink ID="hyLinkSleepLogManager" runat="server" NavigateUrl="~/SleepLogManager/SleepLogManager.aspx" Target="main" Text="主观睡眠问卷" /></li>
        <li id="Li5" runat="server"><asp:HyperLink ID="hyLinkSleepObjectiveLog" runat="server" NavigateUrl="~/SleepLogManager/sleepObjectiveLog.aspx" Target="main" Text="客观睡眠评估" /></li>
    </ul>
</div>
<div id="Div4" runat="server" class="menuGroup">呼吸暂停
    <ul>
        <li id="Li6" runat="server"><asp:HyperLink ID="hyLinkSleepBreathBreakList" runat="server" NavigateUrl="~/SleepBreathBreakMgr/SleepBreathBreakList.aspx" Target="main" Text="呼吸暂停患者" /></li>
    </ul>
</div>
<div id="Div5" runat="server" class="menuGroup">设备申请
    <ul>
        <li id="Li7" runat="server"><asp:HyperLink ID="hyLinkDeviceApplyInput" runat="server" NavigateUrl="~/SleepDeviceApply/DeviceApplyInput.aspx" Target="main" Text="设备发放申请" /></li>
    </ul>
</div>

<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Inherits="RMSSSWeb.SleepBreathBreakMgr.SleepBreathBreakList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>睡眠呼吸暂停患者</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lbTitleTag" runat="server" Text="睡眠呼吸暂停患者" /></h3>
    <div>
        <asp:Label ID="lbNameTag" runat="server" Text="姓名：" /><asp:TextBox ID="txtName" runat="server" />
        <asp:Label ID="lbSexTag" runat="server" Text="性别：" />
        <asp:DropDownList ID="ddlSex" runat="server">
            <asp:ListItem Value="" Text="全部" />
            <asp:ListItem Value="男" Text="男" />
            <asp:ListItem Value="女" Text="女" />
        </asp:DropDownList>
        <asp:Label ID="lblStateSelec" runat="server" Text="患者状态：" />
        <asp:DropDownList ID="ddlStateSelect" runat="server">
            <asp:ListItem Value="0" Text="全部" />
            <asp:ListItem Value="1" Text="未治疗" />
            <asp:ListItem Value="2" Text="治疗中" />
            <asp:ListItem Value="3" Text="已治愈" />
        </asp:DropDownList>
        <asp:Label ID="lblCreateTime" runat="server" Text="日期：" />
        <asp:TextBox ID="txtCreateTimeStart" runat="server" /> 至 <asp:TextBox ID="txtCreateTimeEnd" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        <asp:Button ID="btnReset" runat="server" Text="重置" OnClick="btnReset_Click" />
    </div>
    <asp:Repeater ID="repInfo" runat="server">
        <HeaderTemplate>
            <table class="list">
                <tr><th>序号</th><th>用户ID</th><th>姓名</th><th>性别</th><th>年龄</th><th>患者状态</th><th>电话号码</th><th>修改状态</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# ++i %></td>
                    <td><%# Eval("Uid") %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("Name")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("Sex")) %></td>
                    <td><%# Eval("Age") %></td>
                    <td><asp:Label ID="lblState" runat="server" Text='<%# Eval("StateName") %>' /></td>
                    <td><asp:Label ID="lblPhone" runat="server" Text='<%# HttpUtility.HtmlEncode(Eval("Phone")) %>' /></td>
                    <td>
                        <asp:DropDownList ID="ddlState" runat="server">
                            <asp:ListItem Value="0" Text="请选择" />
                            <asp:ListItem Value="1" Text="未治疗" />
                            <asp:ListItem Value="2" Text="治疗中" />
                            <asp:ListItem Value="3" Text="已治愈" />
                        </asp:DropDownList>
                        <asp:HiddenField ID="hfId" runat="server" Value='<%# Eval("Sbb_id") %>' />
                        <asp:LinkButton ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div id="divNoData" runat="server"><asp:Label ID="lbl_NoData" runat="server" Text="暂无记录" /></div>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged1" />
    每页
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" Text="10" />
        <asp:ListItem Value="20" Text="20" />
        <asp:ListItem Value="50" Text="50" />
    </asp:DropDownList>
    条
    <asp:RadioButton ID="radCurrent" runat="server" GroupName="scope" Text="导出当前页" Checked="true" />
    <asp:RadioButton ID="radAll" runat="server" GroupName="scope" Text="导出全部" />
    <asp:Button ID="btnImport" runat="server" Text="导出" OnClick="btnImport_Click" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepLogManager.SleepLogManager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>主观睡眠问卷</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lbTitleTag" runat="server" Text="主观睡眠问卷" /></h3>
    <div>
        <asp:Label ID="Label1" runat="server" Text="姓名：" /><asp:TextBox ID="txtName" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="用户ID：" /><asp:TextBox ID="txtUid" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="性别：" />
        <asp:DropDownList ID="ddlSex" runat="server">
            <asp:ListItem Value="" Text="全部" />
            <asp:ListItem Value="男" Text="男" />
            <asp:ListItem Value="女" Text="女" />
        </asp:DropDownList>
        <asp:Label ID="Label3" runat="server" Text="日期：" />
        <asp:TextBox ID="txtCreateTimeStart" runat="server" /> 至 <asp:TextBox ID="txtCreateTimeEnd" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        <asp:Button ID="btnReset" runat="server" Text="重置" OnClick="btnReset_Click" />
    </div>
    <table class="list">
        <tr><th>选择</th><th>姓名</th><th>用户ID</th><th>性别</th><th>时间</th><th>主观睡眠得分</th><th>操作</th></tr>
        <asp:Repeater ID="repInfo" runat="server">
            <ItemTemplate>
                <tr>
                    <td><asp:CheckBox ID="chk_IdI" runat="server" /><asp:HiddenField ID="hfValue" runat="server" Value='<%# Eval("Sl_id") %>' /></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("Name")) %></td>
                    <td><%# Eval("Uid") %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("Sex")) %></td>
                    <td><%# Eval("Sl_CreateTime", "{0:yyyy-MM-dd HH:mm}") %></td>
                    <td><%# Eval("Sl_SubjectiveScore") %></td>
                    <td>
                        <asp:LinkButton ID="lbtSelect" runat="server" Text="详细" CommandName="Select" CommandArgument='<%# Eval("Sl_id") %>' OnCommand="lbtSelect_Command" />
                        <asp:LinkButton ID="lbtDelete" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("Sl_id") %>' OnCommand="lbtSelect_Command" OnClientClick="return confirm('确定删除该记录吗？');" />
                    </td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <div id="divNoData" runat="server"><asp:Label ID="lbl_NoData" runat="server" Text="暂无记录" /></div>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged1" />
    每页
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" Text="10" />
        <asp:ListItem Value="20" Text="20" />
        <asp:ListItem Value="50" Text="50" />
    </asp:DropDownList>
    条
    <asp:Button ID="btnBatchDeleteUser" runat="server" Text="批量删除" OnClick="btnBatchDeleteUser_Click" OnClientClick="return confirm('确定删除所选记录吗？');" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepUserManager.SleepUserManager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>用户信息管理</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lbTitleTag" runat="server" Text="用户信息管理" /></h3>
    <div id="searchPanel" runat="server">
        <asp:Label ID="lbNameTag" runat="server" Text="姓名：" /><asp:TextBox ID="txtName" runat="server" />
        <asp:Label ID="lblUid" runat="server" Text="用户ID：" /><asp:TextBox ID="txtUid" runat="server" />
        <asp:Label ID="lbSexTag" runat="server" Text="性别：" />
        <asp:DropDownList ID="ddlSex" runat="server">
            <asp:ListItem Value="" Text="全部" />
            <asp:ListItem Value="男" Text="男" />
            <asp:ListItem Value="女" Text="女" />
        </asp:DropDownList>
        <asp:Label ID="lblCreateTime" runat="server" Text="创建时间：" />
        <asp:TextBox ID="txtCreateTimeStart" runat="server" /> 至 <asp:TextBox ID="txtCreateTimeEnd" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
    </div>
    <asp:Button ID="btnBack" runat="server" Text="返回" Visible="false" OnClick="btnBack_Click" />
    <asp:GridView ID="gvUserList" runat="server" AutoGenerateColumns="false" CssClass="list" OnRowDataBound="gvUserList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="选择">
                <ItemTemplate><asp:CheckBox ID="chk_IdI" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="用户ID">
                <ItemTemplate><asp:Label ID="lbl_ID" runat="server" Text='<%# Eval("Uid") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="姓名">
                <ItemTemplate><%# HttpUtility.HtmlEncode(CutString(Eval("Name"))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Sex" HeaderText="性别" />
            <asp:BoundField DataField="Age" HeaderText="年龄" />
            <asp:BoundField DataField="Phone" HeaderText="电话" />
            <asp:TemplateField HeaderText="创建时间">
                <ItemTemplate><%# FormatDateToString(Eval("CreateTime")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="家庭成员">
                <ItemTemplate>
                    <asp:HiddenField ID="lbl_MemberNum" runat="server" Value='<%# Eval("MemberNum") %>' />
                    <asp:LinkButton ID="lbtCreateMember" runat="server" Text="添加成员" CommandName="CreateMember" CommandArgument='<%# Eval("Uid") %>' OnCommand="lbtSelect_Command" />
                    <asp:LinkButton ID="lbtSelectMember" runat="server" Text="查看成员" CommandName="SelectMember" CommandArgument='<%# Eval("Uid") %>' OnCommand="lbtSelect_Command" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:LinkButton ID="lbtSelect" runat="server" Text="详细" CommandName="Select" CommandArgument='<%# Eval("Uid") %>' OnCommand="lbtSelect_Command" />
                    <asp:LinkButton ID="lbtUpdate" runat="server" Text="修改" CommandName="Update" CommandArgument='<%# Eval("Uid") %>' OnCommand="lbtSelect_Command" />
                    <asp:LinkButton ID="lbtDelete" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("Uid") %>' OnCommand="lbtSelect_Command" OnClientClick="return confirm('确定删除该用户吗？');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
        <EmptyDataTemplate>暂无记录</EmptyDataTemplate>
    </asp:GridView>
    <table id="tbTool" runat="server">
        <tr>
            <td>
                <webdiyer:AspNetPager ID="anpUserPage" runat="server" OnPageChanged="anpUserPage_PageChanged" />
            </td>
            <td>
                每页
                <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
                    <asp:ListItem Value="10" Text="10" />
                    <asp:ListItem Value="20" Text="20" />
                    <asp:ListItem Value="50" Text="50" />
                </asp:DropDownList>
                条
            </td>
            <td>
                <asp:Button ID="btnAddSleepUser" runat="server" Text="新增用户" PostBackUrl="~/SleepUserManager/AddOrUpdateSleepUser.aspx?cmd=ADD" />
                <asp:Button ID="btnBatchDeleteUser" runat="server" Text="批量删除" OnClick="btnBatchDeleteUser_Click" OnClientClick="return confirm('确定删除所选用户吗？');" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

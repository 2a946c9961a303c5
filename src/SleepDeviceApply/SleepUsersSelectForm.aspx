<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepDeviceApply.SleepUsersSelectForm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>选择用户</title>
    <link href="../css/style.css" rel="stylesheet" />
    <script type="text/javascript">
        // value 为 "PatientId,姓名"，交给打开本窗口的设备申请页面
        function GoReturnValue(value) {
            var i = value.indexOf(',');
            if (window.opener && window.opener.SetPatient) {
                window.opener.SetPatient(value.substring(0, i), value.substring(i + 1));
            }
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3><img id="Img1" runat="server" src="~/images/logo.gif" alt="" /> 选择用户</h3>
    姓名：<asp:TextBox ID="txtName" runat="server" />
    <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click1" />
    <asp:GridView ID="gvUserList" runat="server" AutoGenerateColumns="false" CssClass="list" OnRowDataBound="gvUserList_RowDataBound">
        <Columns>
            <asp:BoundField DataField="Uid" HeaderText="用户ID" />
            <asp:TemplateField HeaderText="姓名">
                <ItemTemplate><%# HttpUtility.HtmlEncode(CutString(Eval("Name"))) %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Sex" HeaderText="性别" />
            <asp:BoundField DataField="Age" HeaderText="年龄" />
            <asp:BoundField DataField="Phone" HeaderText="电话" />
            <asp:TemplateField HeaderText="选择">
                <ItemTemplate><a href="#" runat="server" onclick='<%# LoadJSFun(Eval("PatientId"), Eval("Name")) %>'>选择</a></ItemTemplate>
            </asp:TemplateField>
        </Columns>
        <EmptyDataTemplate>暂无记录</EmptyDataTemplate>
    </asp:GridView>
    <webdiyer:AspNetPager ID="anpUserPage" runat="server" OnPageChanged="anppatient_PageChanged1" />
    每页
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" Text="10" />
        <asp:ListItem Value="20" Text="20" />
        <asp:ListItem Value="50" Text="50" />
    </asp:DropDownList>
    条
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.SleepDeviceApply.DeviceApplyInput" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>设备发放申请</title>
    <link href="../css/style.css" rel="stylesheet" />
    <script type="text/javascript">
        // 选择用户窗口（SleepUsersSelectForm.aspx）选中后调用
        function SetPatient(id, name) {
            document.getElementById('<%= txtPkId.ClientID %>').value = id;
            document.getElementById('<%= hfPkId.ClientID %>').value = id;
            document.getElementById('<%= txtName.ClientID %>').value = name;
            document.getElementById('<%= hfName.ClientID %>').value = name;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3 id="ptitle" runat="server">设备发放申请</h3>
    <table class="list">
        <tr>
            <td>病人编号</td>
            <td><asp:TextBox ID="txtPkId" runat="server" ReadOnly="true" /><asp:HiddenField ID="hfPkId" runat="server" />
                <a href="#" onclick="window.open('SleepUsersSelectForm.aspx', 'selectUser', 'width=800,height=600');return false;">选择用户</a></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="病人姓名" /></td>
            <td><asp:TextBox ID="txtName" runat="server" ReadOnly="true" /><asp:HiddenField ID="hfName" runat="server" /></td>
        </tr>
        <tr><td>业务类型</td><td><asp:DropDownList ID="ddlAppType" runat="server" /></td></tr>
        <tr>
            <td>采集类型</td>
            <td><asp:DropDownList ID="ddlChildDeviceType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlChildDeviceType_SelectedIndexChanged" /></td>
        </tr>
        <tr><td>设备参数配置</td><td><asp:TextBox ID="txtDeviceParamterConfigUrl" runat="server" /></td></tr>
        <tr><td>验证码</td><td><asp:TextBox ID="txtValidateCode" runat="server" /></td></tr>
        <tr><td>申请部门</td><td><asp:DropDownList ID="ddlApplyDept" runat="server" /></td></tr>
        <tr><td>申请人</td><td><asp:TextBox ID="txtApplyOperator" runat="server" /></td></tr>
        <tr><td>申请时间</td><td><asp:TextBox ID="txtApplyTime" runat="server" /></td></tr>
        <tr><td>备注</td><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" /></td></tr>
    </table>
    <asp:Button ID="btnSend" runat="server" Text="发送申请" OnClick="btnSend_Click" />
    <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
    </form>
</body>
</html>

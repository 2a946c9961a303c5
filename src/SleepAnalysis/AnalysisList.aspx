<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Inherits="RMSSSWeb.SleepAnalysis.AnalysisList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>睡眠分析列表</title>
    <link href="../css/style.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <h3><img id="Img1" runat="server" src="~/images/logo.gif" alt="" /> 睡眠分析列表 <asp:Label ID="lblBRNum" runat="server" /></h3>
    <input id="hiddentype" runat="server" type="hidden" />
    <div>
        查询方式
        <asp:DropDownList ID="ddlWhich" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWhich_SelectedIndexChanged">
            <asp:ListItem Value="1" Text="按姓名" />
            <asp:ListItem Value="2" Text="按日期" />
        </asp:DropDownList>
        <asp:TextBox ID="txtPName" runat="server" />
        <asp:TextBox ID="txtBeganTime" runat="server" Visible="false" />
        <asp:Label ID="lbl_" runat="server" Text="至" Visible="false" />
        <asp:TextBox ID="txtEndTime" runat="server" Visible="false" />
        <asp:Button ID="btnselect" runat="server" Text="筛选" OnClick="btnselect_Click" />
        <asp:Button ID="btnClear" runat="server" Text="清空" OnClientClick="this.form.reset();return false;" />
    </div>
    <div id="demolargetable" runat="server">
        <asp:GridView ID="gvAnalysisList" runat="server" AutoGenerateColumns="false" DataKeyNames="Al_id" CssClass="list"
            OnRowCommand="gvAnalysisList_RowCommand" OnRowDataBound="gvAnalysisList_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="选择">
                    <ItemTemplate><asp:CheckBox ID="chk_IdI" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Uid" HeaderText="用户ID" />
                <asp:BoundField DataField="Name" HeaderText="姓名" />
                <asp:TemplateField HeaderText="时间">
                    <ItemTemplate><%# FormatDateToString(Eval("CreateTime")) %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Result" HeaderText="分析结果" />
                <asp:HyperLinkField Text="图表" HeaderText="图表" DataNavigateUrlFields="Al_id" DataNavigateUrlFormatString="DataChart.aspx?al_id={0}" />
                <asp:TemplateField HeaderText="删除">
                    <ItemTemplate>
                        <asp:LinkButton ID="lbtDel" runat="server" Text="删除" CommandName="SelectedDel" CommandArgument='<%# Eval("Al_id") %>' OnClientClick="return confirm('确定删除该记录吗？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <EmptyDataTemplate>暂无记录</EmptyDataTemplate>
        </asp:GridView>
    </div>
    <webdiyer:AspNetPager ID="AnalysisPage" runat="server" OnPageChanged="AnalysisPage_PageChanged" />
    每页
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" Text="10" />
        <asp:ListItem Value="20" Text="20" />
        <asp:ListItem Value="50" Text="50" />
    </asp:DropDownList>
    条
    <asp:Button ID="btnExport" runat="server" Text="导出" OnClick="btnExport_Click" />
    <asp:Button ID="btnADel_Case" runat="server" Text="批量删除" OnClick="btnADel_Case_Click" OnClientClick="return confirm('确定删除所选记录吗？');" />
    </form>
</body>
</html>

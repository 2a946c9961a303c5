<%@ Page Language="C#" MasterPageFile="~/MasterPages/common.master" AutoEventWireup="true" Inherits="RMSSSWeb.WebDefault" Title="睡眠监测服务系统" %>
<%@ Register Src="~/Controls/webHeader.ascx" TagName="WebHeader" TagPrefix="uc" %>
<%@ Register Src="~/WebLeftMenu.ascx" TagName="WebLeftMenu" TagPrefix="uc" %>
<%@ Register Src="~/Controls/WebBottom.ascx" TagName="WebBottom" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:WebHeader ID="WebHeader1" runat="server" />
    <table class="frame">
        <tr>
            <td class="menu"><uc:WebLeftMenu ID="WebLeftMenu1" runat="server" /></td>
            <td><iframe name="main" src="DeskTop.aspx" class="main"></iframe></td>
        </tr>
    </table>
    <uc:WebBottom ID="WebBottom" runat="server" />
</asp:Content>

<%@ Control Language="C#" AutoEventWireup="true" Inherits="RMSSSWeb.Controls.WebBottom" %>
<div class="bottom">睡眠监测服务系统</div>

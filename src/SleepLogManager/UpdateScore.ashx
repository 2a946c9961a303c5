<%@ WebHandler Language="C#" Class="RMSSSWeb.SleepLogManager.UpdateScore" %>

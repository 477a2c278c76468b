<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DetailCom.aspx.cs" Inherits="Action_DetailCom" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>竞拍详情</title></head>
<body>
<form id="form1" runat="server">
  <input type="hidden" id="name" runat="server" />
  <asp:Button ID="btn" runat="server" Text="导出结果" OnClick="btn_Click1" />
</form>
</body>
</html>

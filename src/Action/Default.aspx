<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Action_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>竞拍</title></head>
<body>
<asp:Repeater ID="repeater" runat="server">
  <ItemTemplate>
    <div class="round">
      <a href="DetailCom.aspx?cid=<%# Eval("ID") %>"><%# GetName(Eval("ShopId").ToString(), "0") %></a>
      <p><%# GetName(Eval("ShopId").ToString(), "1") %></p>
      <span>¥<%# GetName(Eval("ShopId").ToString(), "2") %></span>
    </div>
  </ItemTemplate>
</asp:Repeater>
</body>
</html>

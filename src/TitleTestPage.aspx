<%@ Page Language="C#" AutoEventWireup="true" CodeFile="TitleTestPage.cs" Inherits="TitleTestPage" %>
<form runat="server">
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="Encrypt" OnClick="EncryptText" />
<asp:TextBox ID="TextBox2" runat="server" />
<asp:TextBox ID="TextBox3" runat="server" />
<asp:Button ID="Button2" runat="server" Text="Decrypt" OnClick="DecryptText" />
<asp:TextBox ID="TextBox4" runat="server" />
</form>

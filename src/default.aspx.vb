Option Infer On
Imports System
Imports System.Web.UI
Imports Telerik.Web.UI

Partial Class admin_webservers_default
    Inherits Page

    Protected Sub Page_Init(sender As Object, e As EventArgs) Handles Me.Init
        AddHandler RadGrid1.NeedDataSource, AddressOf RadGrid1_NeedDataSource
        AddHandler AddButton.Click, AddressOf AddButton_Click
    End Sub

    Protected Sub Page_Load(sender As Object, e As EventArgs) Handles Me.Load
        HostName.Text = Environment.MachineName
    End Sub

    Protected Sub RadGrid1_NeedDataSource(sender As Object, e As GridNeedDataSourceEventArgs)
        RadGrid1.DataSource = Query("SELECT WebServerID, HostName FROM AuthorizedWebServers")
    End Sub

    Protected Sub AddButton_Click(sender As Object, e As EventArgs)
        Response.Redirect("add.aspx")
    End Sub

    Protected Sub RadMenu1_ItemClick(sender As Object, e As RadMenuEventArgs)
        Dim dataItem = CType(CType(sender, RadMenu).NamingContainer, GridDataItem)
        Query("DELETE FROM AuthorizedWebServers WHERE WebServerID = @p0", dataItem.GetDataKeyValue("WebServerID"))
        RadGrid1.Rebind()
    End Sub
End Class

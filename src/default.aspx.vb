' Lists AuthorizedWebServers in a grid whose rows can be deleted from a menu, and keeps each
' user's page size and sort in GridLayouts. The saved layout is applied on the first request, and
' each combo box choice stores the grid's current layout in its place.
Option Infer On
Imports System
Imports System.Web.UI
Imports Telerik.Web.UI

Partial Class admin_webservers_default
    Inherits Page

    Protected Sub Page_Init(sender As Object, e As EventArgs) Handles Me.Init
        AddHandler RadGrid1.NeedDataSource, AddressOf RadGrid1_NeedDataSource
        AddHandler AddButton.Click, AddressOf AddButton_Click
        AddHandler GridActionsComboBox.SelectedIndexChanged, AddressOf GridActionsComboBox_SelectedIndexChanged
    End Sub

    Protected Sub Page_Load(sender As Object, e As EventArgs) Handles Me.Load
        HostName.Text = Environment.MachineName
        If Not IsPostBack Then
            ' Saving deletes the user's rows before inserting, so one row is usual; with none, the
            ' grid keeps its own settings.
            For Each layout In Query("SELECT PageSize, SortExpression FROM GridLayouts WHERE UserName = @p0", User.Identity.Name).Rows
                ApplyLayout(layout(0), layout(1))
            Next
        End If
    End Sub

    Protected Sub RadGrid1_NeedDataSource(sender As Object, e As GridNeedDataSourceEventArgs)
        RadGrid1.DataSource = Query("SELECT WebServerID, HostName FROM AuthorizedWebServers")
    End Sub

    Protected Sub AddButton_Click(sender As Object, e As EventArgs)
        Response.Redirect("add.aspx")
    End Sub

    Protected Sub RadMenu1_ItemClick(sender As Object, e As RadMenuEventArgs)
        Dim dataItem = CType(CType(sender, RadMenu).NamingContainer, GridDataItem)
        ' The key is read from the grid row holding the clicked menu, so WebServerID must be one
        ' of the grid's data keys.
        Query("DELETE FROM AuthorizedWebServers WHERE WebServerID = @p0", dataItem.GetDataKeyValue("WebServerID"))
        RadGrid1.Rebind()
    End Sub

    Protected Sub GridActionsComboBox_SelectedIndexChanged(sender As Object, e As RadComboBoxSelectedIndexChangedEventArgs)
        If e.Value <> "Save" Then
            ' The chosen value is converted to the page size, so "0" would turn paging off; the
            ' current sort is kept.
            ApplyLayout(e.Value, RadGrid1.MasterTableView.SortExpressions.GetSortString())
            RadGrid1.Rebind()
        End If
        Query("DELETE FROM GridLayouts WHERE UserName = @p0; INSERT INTO GridLayouts (UserName, PageSize, SortExpression) VALUES (@p0, @p1, @p2)",
              User.Identity.Name, If(RadGrid1.AllowPaging, RadGrid1.PageSize, 0), RadGrid1.MasterTableView.SortExpressions.GetSortString())
    End Sub

    Private Sub ApplyLayout(pageSize As Integer, sortExpression As String)
        ' Example: 0 turns paging off and leaves PageSize as it was; 25 turns paging on at 25 rows
        ' a page.
        RadGrid1.AllowPaging = pageSize > 0
        If pageSize > 0 Then RadGrid1.PageSize = pageSize
        RadGrid1.MasterTableView.SortExpressions.Clear()
        RadGrid1.MasterTableView.SortExpressions.AddSortExpression(sortExpression)
    End Sub
End Class

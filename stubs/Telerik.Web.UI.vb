' Stand-in for Telerik UI for ASP.NET AJAX, which no registry here serves: the types and members this site
' uses, on plain ASP.NET. Full postbacks stand in for Ajax; GridView renders, pages and sorts the grid.
Option Infer On
Imports System
Imports System.Collections.Generic
Imports System.Collections.Specialized
Imports System.Data
Imports System.Web
Imports System.Web.UI
Imports System.Web.UI.WebControls

Namespace Global.Telerik.Web
    Public Class SkinRegistrar
        Public Shared Function GetWebResourceUrl(page As Page, type As Type, name As String) As String
            Return page.ClientScript.GetWebResourceUrl(type, name)
        End Function
    End Class
End Namespace

' Takes any options and inner tags, and shows nothing.
<ParseChildren(False)>
Public Class Settings
    Inherits WebControl
    Protected Overrides Sub Render(writer As HtmlTextWriter)
    End Sub
End Class

Public Class RadScriptManager
    Inherits Settings
End Class

Public Class RadAjaxManager
    Inherits Settings
End Class

Public Class AjaxSetting
    Inherits Settings
End Class

Public Class AjaxUpdatedControl
    Inherits Settings
End Class

Public Class RadCodeBlock
    Inherits Control
End Class

Public Class RadAjaxPanel
    Inherits Panel
End Class

' Runs a client hook, then posts back unless the hook cancels.
Module ClientHooks
    Private Const Script = "function RadHook(hook, sender, item) {
    var cancel = false;
    window[hook](sender, { get_item: function () { return item; }, set_cancel: function (value) { cancel = value; } });
    return !cancel;
}"

    Function PostBackUnlessCancelled(control As Control, hook As String, sender As String, item As String, argument As String) As String
        control.Page.ClientScript.RegisterStartupScript(GetType(ClientHooks), "RadHook", Script, True)
        Return String.Format("if (RadHook('{0}', {1}, {2})) {3}", hook, sender, item, control.Page.ClientScript.GetPostBackEventReference(control, argument))
    End Function
End Module

Public Class GridSortExpressionCollection
    Inherits List(Of String)

    Public Sub AddSortExpression(expression As String)
        Add(expression)
    End Sub

    Public Function GetSortString() As String
        Return String.Join(",", Me)
    End Function
End Class

<ParseChildren(True)>
Public Class GridTableView
    Inherits WebControl
    Public Property DataKeyNames As String
    Public Property Columns As New List(Of DataControlField)
    Public ReadOnly Property SortExpressions As New GridSortExpressionCollection
End Class

Public Class GridTemplateColumn
    Inherits TemplateField
    Public Property DataField As String
    Public Property UniqueName As String
    Public Property DataType As String
    Public Property AllowFiltering As String
End Class

Public Class GridNeedDataSourceEventArgs
    Inherits EventArgs
End Class

Public Class GridDataItem
    Inherits GridViewRow

    Public Sub New(rowIndex As Integer, dataItemIndex As Integer, rowType As DataControlRowType, rowState As DataControlRowState)
        MyBase.New(rowIndex, dataItemIndex, rowType, rowState)
    End Sub

    Public Function GetDataKeyValue(keyName As String) As Object
        Return CType(NamingContainer, GridView).DataKeys(RowIndex)(keyName)
    End Function
End Class

<ParseChildren(True)>
Public Class RadGrid
    Inherits GridView
    Public Property MasterTableView As New GridTableView
    ''' <summary>
    ''' These options are accepted from markup and have no effect here, while in RadGrid they
    ''' configure grouping, client behaviour and the filter menu.
    ''' </summary>
    Public Property GroupingSettings As New Settings
    Public Property ClientSettings As New Settings
    Public Property FilterMenu As New Settings
    Public Event NeedDataSource(sender As Object, e As GridNeedDataSourceEventArgs)

    Protected Overrides Sub OnInit(e As EventArgs)
        DataKeyNames = MasterTableView.DataKeyNames.Split(","c)
        MasterTableView.Columns.ForEach(AddressOf Columns.Add)
        MyBase.OnInit(e)
    End Sub

    Protected Overrides Sub OnLoad(e As EventArgs)
        If Page.IsPostBack Then MasterTableView.SortExpressions.Add(ViewState("Sort")) Else Rebind()
        MyBase.OnLoad(e)
    End Sub

    Public Sub Rebind()
        RaiseEvent NeedDataSource(Me, New GridNeedDataSourceEventArgs)
        Dim view = CType(DataSource, DataTable).DefaultView
        view.Sort = MasterTableView.SortExpressions.GetSortString()
        ViewState("Sort") = view.Sort
        DataSource = view
        DataBind()
    End Sub

    Protected Overrides Sub OnPageIndexChanging(e As GridViewPageEventArgs)
        PageIndex = e.NewPageIndex
        Rebind()
    End Sub

    Protected Overrides Sub OnSorting(e As GridViewSortEventArgs)
        Dim sorts = MasterTableView.SortExpressions
        ' A second click on the same column gives DESC and a third gives ascending again, and only
        ' one column is sorted at a time; RadGrid's default cycle also includes an unsorted state.
        Dim expression = e.SortExpression & If(sorts.Contains(e.SortExpression), " DESC", "")
        sorts.Clear()
        sorts.Add(expression)
        Rebind()
    End Sub

    Protected Overrides Function CreateRow(rowIndex As Integer, dataSourceIndex As Integer, rowType As DataControlRowType, rowState As DataControlRowState) As GridViewRow
        Return New GridDataItem(rowIndex, dataSourceIndex, rowType, rowState)
    End Function
End Class

<ParseChildren(True)>
Public Class RadMenuItem
    Inherits WebControl
    Public Property Text As String
    Public Property Value As String
    Public Property ImageUrl As String
    Public Property Items As New List(Of RadMenuItem)
End Class

Public Class RadMenuEventArgs
    Inherits EventArgs
    Public Property Item As RadMenuItem
End Class

<ParseChildren(True)>
Public Class RadMenu
    Inherits WebControl
    Implements IPostBackEventHandler
    Public Property Items As New List(Of RadMenuItem)
    Public Property CollapseAnimation As New Settings
    Public Property ExpandAnimation As New Settings
    Public Event ItemClick(sender As Object, e As RadMenuEventArgs)

    Protected Overrides Sub RenderContents(writer As HtmlTextWriter)
        RenderItems(writer, Items, "")
    End Sub

    Private Sub RenderItems(writer As HtmlTextWriter, items As List(Of RadMenuItem), path As String)
        For index = 0 To items.Count - 1
            Dim item = items(index)
            Dim click = "var group = this.nextSibling.style; group.display = group.display ? '' : 'none'"
            If item.Items.Count = 0 Then click = PostBackUnlessCancelled(Me, Attributes("OnClientItemClicking"),
                "{ findItemByValue: function (value) { return { close: function () { document.querySelector('#" & ClientID & " [data-value=""' + value + '""] div').style.display = 'none'; } }; } }",
                "{ get_text: function () { return '" & HttpUtility.JavaScriptStringEncode(item.Text) & "'; } }", path & index)
            writer.Write("<div data-value=""{0}""><a onclick=""{1}"">", item.Value, HttpUtility.HtmlAttributeEncode(click))
            If item.ImageUrl <> "" Then writer.Write("<img src=""{0}"" />", ResolveClientUrl(item.ImageUrl))
            writer.Write(HttpUtility.HtmlEncode(item.Text) & "</a><div style=""display: none"">")
            RenderItems(writer, item.Items, path & index & ":")
            writer.Write("</div></div>")
        Next
    End Sub

    Public Sub RaisePostBackEvent(argument As String) Implements IPostBackEventHandler.RaisePostBackEvent
        Dim item = New RadMenuItem With {.Items = Items}
        For Each index In argument.Split(":"c)
            item = item.Items(index)
        Next
        RaiseEvent ItemClick(Me, New RadMenuEventArgs With {.Item = item})
    End Sub
End Class

Public Class RadComboBoxItem
    Inherits WebControl
    Public Property Text As String
    Public Property Value As String
End Class

Public Class RadComboBoxSelectedIndexChangedEventArgs
    Inherits EventArgs
    Public Property Value As String
End Class

<ParseChildren(True)>
Public Class RadComboBox
    Inherits WebControl
    Implements IPostBackDataHandler
    Private chosen As String
    Public Property Items As New List(Of RadComboBoxItem)
    Public Event SelectedIndexChanged(sender As Object, e As RadComboBoxSelectedIndexChangedEventArgs)

    Protected Overrides Sub Render(writer As HtmlTextWriter)
        Dim change = PostBackUnlessCancelled(Me, Attributes("OnClientSelectedIndexChanging"), "this", "{ get_value: function () { return value; } }", "")
        ' No option is written as selected, so after a postback the list shows its first item
        ' again, whereas RadComboBox keeps the chosen item.
        writer.Write("<select name=""{0}"" onchange=""{1}"">", UniqueID, HttpUtility.HtmlAttributeEncode("var value = this.value; " & change))
        For Each item In Items
            writer.Write("<option value=""{0}"">{1}</option>", item.Value, HttpUtility.HtmlEncode(item.Text))
        Next
        writer.Write("</select>")
    End Sub

    Public Function LoadPostData(postDataKey As String, postCollection As NameValueCollection) As Boolean Implements IPostBackDataHandler.LoadPostData
        chosen = postCollection(postDataKey)
        ' Any non-empty posted value counts as a change, so SelectedIndexChanged is raised on
        ' every postback that posts this list, not only when the choice differs as in RadComboBox.
        Return chosen <> ""
    End Function

    Public Sub RaisePostDataChangedEvent() Implements IPostBackDataHandler.RaisePostDataChangedEvent
        RaiseEvent SelectedIndexChanged(Me, New RadComboBoxSelectedIndexChangedEventArgs With {.Value = chosen})
    End Sub
End Class

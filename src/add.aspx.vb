' Inserts the trimmed host name into AuthorizedWebServers and redirects to default.aspx, or shows
' a message and inserts nothing when the name is blank or only spaces.
Imports System
Imports System.Web.UI

Partial Class admin_webservers_add
    Inherits Page

    Protected Sub Page_Init(sender As Object, e As EventArgs) Handles Me.Init
        AddHandler SaveButton.Click, AddressOf SaveButton_Click
    End Sub

    Protected Sub SaveButton_Click(sender As Object, e As EventArgs)
        If HostName.Text.Trim() = "" Then
            Message.Text = "Please enter a Host Name."
            Return
        End If
        Query("INSERT INTO AuthorizedWebServers (HostName) VALUES (@p0)", HostName.Text.Trim())
        Response.Redirect("default.aspx")
    End Sub
End Class

Option Infer On
Imports System.Configuration
Imports System.Data
Imports System.Data.Common

' Values are passed as @p0, @p1, ...
Public Module Database
    Public Function Query(sql As String, ParamArray values() As Object) As DataTable
        Dim settings = ConfigurationManager.ConnectionStrings("Database")
        Using connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection()
            connection.ConnectionString = settings.ConnectionString
            connection.Open()
            Dim command = connection.CreateCommand()
            command.CommandText = sql
            For index = 0 To values.Length - 1
                Dim parameter = command.CreateParameter()
                parameter.ParameterName = "@p" & index
                parameter.Value = values(index)
                command.Parameters.Add(parameter)
            Next
            Dim table As New DataTable
            ' Load reads to the end before returning, so the table is complete before the
            ' connection is closed.
            table.Load(command.ExecuteReader())
            Return table
        End Using
    End Function
End Module

<%@ Page Language="VB" AutoEventWireup="false" CodeFile="default.aspx.vb" Inherits="admin_webservers_default" ViewStateEncryptionMode="Always" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <link href="~/App_Themes/Menu.Metro.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/App_JScript/jquery-1.12.4.min.js"></script>
<script type="text/javascript" src="/App_JScript/cs_library-8680.min.js"></script>
<title></title>
<asp:Literal ID="litHead" runat="server" />
<telerik:RadCodeBlock runat="server">

    <style type="text/css"> 

        .rgMasterTable .rgFilterRow td
        {
        	height: 35px !important;
        }
        .RadGrid_Metro .rgFilter
        {
            background-image: url('<%= Telerik.Web.SkinRegistrar.GetWebResourceUrl(Page, GetType(Telerik.Web.UI.RadGrid), "Telerik.Web.UI.Skins.Metro.Common.radActionsSprite.png") %>') !important;
        }
	    .pwdGaugeContainer {
		    position: relative;
	    }
	    .pwdGaugeHidden {
		    position: absolute;
		    /*--Hide the pwdGauge under pwdstrength.js to avoid 
		    unnecessary scrollbars in ie7
		    opacity: 0; works in all modern browsers and ie8 and above--*/
		    opacity: 0;
		    filter: progid:DXImageTransform.Microsoft.Alpha(opacity=0);
		    /*--in ie7 and below the whole container is hidden by the tooltip
		    and no filter is needed- pwdGaugehidden only contains the
		    pwscore and pwdQuality data--*/
	    }
	    .pwdGaugeVisible {
		    /*--Sort of defeats the object of hiding it but IE6 only
		    complicated code to avoid this situation--*/
		    filter: progid:DXImageTransform.Microsoft.Alpha(opacity=100);
	    }
    </style>

</telerik:RadCodeBlock>
<telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
<script type="text/javascript" language="javascript">

    function onGridMenuClicked(sender, eventArgs) {
        var item = eventArgs.get_item();

        // ¿ is used so we can extract multiple values
        // Arg(0) = WebServerID 

        if (item.get_text() == 'Delete') {
            var alertMessage = "Are you sure you want to delete the selected Authorized Web Server? \r\rPlease Note: If you delete the currently active Web Server, Passwordstate will stop functioning and you will need to use the Emergency Access Password to register another Authorized Web Server.";
            var proceed = confirm(alertMessage);
            if (!proceed) {
                eventArgs.set_cancel(true);
                sender.findItemByValue("RootMenu").close();
            }
            else {
                if (item.get_text() == 'Delete') {
                    var alertMessage = "Please confirm one more time you understand the risks of deleting this Authorized Web Server?";
                    var proceed = confirm(alertMessage);
                    if (!proceed) {
                        eventArgs.set_cancel(true);
                        sender.findItemByValue("RootMenu").close();
                    }
                    else
                        displayPopupMessage('Web Server Successfully Deleted');
                }
            }
        }
    }
</script>
</telerik:RadCodeBlock>
</head>
<body>
    <form id="form1" runat="server">
     <telerik:RadScriptManager ID="RadScriptManager1" AsyncPostBackTimeout="3600" runat="server"></telerik:RadScriptManager>
    <telerik:RadAjaxManager ID="RadAjaxManager1" AsyncPostBackTimeout="3600" runat="server" >
        <AjaxSettings>
            <telerik:AjaxSetting AjaxControlID="RadGrid1" >
                <UpdatedControls>
                    <telerik:AjaxUpdatedControl ControlID="RadGrid1" />
                </UpdatedControls>
            </telerik:AjaxSetting>
        </AjaxSettings>
    </telerik:RadAjaxManager>
    <div id="outerPageContainer" class="outerPageContainer">
        <telerik:RadAjaxPanel ID="MainPanel" runat="server" CssClass="mainPanel" Width="100%" Height="100%">
        <div id="innerPageContainer" class="innerPageContainer" style="overflow: visible;">
            <div id="paddingContainer" class="paddingContainer">
         <div class="title"><asp:Image ID="Image2" runat="server" ImageUrl="~/images/black-web-servers-16.png" ImageAlign="Baseline" />&nbsp;Authorized Web Servers</div> 
    <div class="line" style="width: 230px;"></div>  
    <div>Listed below are the names of web servers which are authorized to host the Passwordstate web site.<br /><br />
    <strong>Please Note:</strong>
    <ul>
        <li>The intention of Authorized Web Servers is to mitigate against theft of the Passwordstate database, and hosting it in an untrusted environment</li>
        <li>Web server host names should be entered in their NetBIOS Name format such as the current server of  '<strong><asp:Label ID="HostName" runat="server"></asp:Label></strong>'</li>
        <li>If you are also using the High Availability Instance of Passwordstate, you must add the other web server's Host Name here as well</li>
        <li>If you intend to move your installation to a new web server, you must add the server here prior to performing the migration. Once the migration is complete, you can delete the old web server host name</li>
        <li>The Host Name is not case sensitive</li>
    </ul>
    <br />
    </div>
    
     <telerik:RadGrid ID="RadGrid1" runat="server" AllowPaging="True" AllowSorting="True" Skin="Metro" AutoGenerateColumns="False" AllowColumnResize="True" PageSize="10" ShowStatusBar="True" EnableLinqExpressions="false">
            <MasterTableView DataKeyNames="WebServerID,HostName" ClientDataKeyNames="WebServerID,HostName" allowfilteringbycolumn="false" PagerStyle-Mode="Advanced">
                <Columns>

                    <telerik:GridTemplateColumn DataField="WebServerID" SortExpression="WebServerID" HeaderText="WebServerID" UniqueName="WebServerID" DataType="System.Int32" Visible="false">
                        <ItemTemplate>
            <%# Eval("WebServerID") %>
                        </ItemTemplate>
                        <ItemStyle />
                    </telerik:GridTemplateColumn>

                    <telerik:GridTemplateColumn UniqueName="ActionsColumn" HeaderText="Actions" AllowFiltering="false" HeaderStyle-HorizontalAlign="Center" ItemStyle-HorizontalAlign="Left" HeaderStyle-Width="60px" ItemStyle-Width="60px">
                        <ItemTemplate>
        <telerik:RadMenu ID="RadMenu1" style="padding-left: 15px; z-index: 10;" ClickToOpen="true"  runat="server" Skin="Metro" OnClientItemClicking="onGridMenuClicked" OnItemClick="RadMenu1_ItemClick" BorderColor="Transparent" BackColor="Transparent" oreColor="Transparent">
                              <CollapseAnimation Duration="1" />  
                              <ExpandAnimation Duration="1" />                
                                        <Items>   
                                            <telerik:RadMenuItem value="RootMenu" ImageUrl="~/images/action3.png" ExpandedImageUrl="~/images/action3_expanded.png" HoveredImageUrl="~/images/action3_hover.png" style="height:18px; margin-top: -2px; cursor: pointer;" PostBack="false" GroupSettings-OffsetY="2" GroupSettings-OffsetX="1">
                                                <Items>   
                                                    
                                                    <telerik:RadMenuItem Text="Delete" ImageUrl="~/images/black-delete-16.png" FocusedCssClass="BaseColor" style="cursor: pointer;" />                            
                                                    
                                                </Items>
                                            </telerik:RadMenuItem>
                                        </Items>
                                                       
                                </telerik:RadMenu>
                    </ItemTemplate>
                    </telerik:GridTemplateColumn>
            
                    <telerik:GridTemplateColumn HeaderText="Host Name" SortExpression="HostName" DataField="HostName" UniqueName="HostName" HeaderStyle-HorizontalAlign="left" ItemStyle-HorizontalAlign="left">
                        <ItemTemplate>
            <%# Server.HtmlEncode(Eval("HostName")) %>
            </ItemTemplate>
                    </telerik:GridTemplateColumn>

                </Columns>
            </MasterTableView>
            <GroupingSettings CaseSensitive="false" />
            <ClientSettings AllowColumnsReorder="true" ReorderColumnsOnClient="false" ColumnsReorderMethod="Reorder" EnableRowHoverStyle="true">
                <Selecting AllowRowSelect="false" />
                <Resizing AllowResizeToFit="true" AllowColumnResize="true" AllowRowResize="false" ResizeGridOnColumnResize="false" ClipCellContentOnResize="false" EnableRealTimeResize="false" />
            </ClientSettings>       
            <FilterMenu Skin="Metro" EnableTheming="true">
                <CollapseAnimation Type="OutQuint" Duration="200"></CollapseAnimation>
            </FilterMenu>

        </telerik:RadGrid>
    <div style="margin-top: 8px;">
    <asp:LinkButton ID="AddButton" CssClass="stLink" CausesValidation="false" ToolTip="Add a new Active Directory Domain" runat="server">Add</asp:LinkButton>&nbsp;|&nbsp;
    <div ID="GridActions" runat="server" style="display:inline;">
        <telerik:RadComboBox ID="GridActionsComboBox" runat="server" Skin="Metro" width="160px" AutoPostBack="true" OnClientSelectedIndexChanging="GridActionsIndexChanging">
            <Items>
                <telerik:RadComboBoxItem Text="Grid Layout Actions..." Font-Italic="true" />
                <telerik:RadComboBoxItem Text="Save Grid Layout" Value="Save" ImageUrl="/images/black-save-16.png" />
                <telerik:RadComboBoxItem Text="Reset to 10 Records" Value="10" ImageUrl="/images/black-bars-10-16.png" />
                <telerik:RadComboBoxItem Text="Reset to 20 Records" Value="20" ImageUrl="/images/black-bars-20-16.png" />
                <telerik:RadComboBoxItem Text="Reset to 30 Records" Value="30" ImageUrl="/images/black-bars-30-16.png" />
                <telerik:RadComboBoxItem Text="Reset to 40 Records" Value="40" ImageUrl="/images/black-bars-40-16.png" />
                <telerik:RadComboBoxItem Text="Reset to 50 Records" Value="50" ImageUrl="/images/black-bars-50-16.png" />
                <telerik:RadComboBoxItem Text="Reset to All Records" Value="0" ImageUrl="/images/black-bars-all-16.png" />
            </Items>
        </telerik:RadComboBox>
    </div>
    </div>
    </div>
            </div>
    </telerik:RadAjaxPanel>
    </div>
    

    </form>
</body>
</html>

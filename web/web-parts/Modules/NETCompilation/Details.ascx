<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Details.ascx.cs" Inherits="web_parts_Modules_NETCompilation_Details" %>
<%@ Register Src="~/web-parts/DirectoryBrowser.ascx" TagPrefix="uc1" TagName="DirectoryBrowser" %>
<%= GetModuleTitle(".NET Compilation") %>

<fieldset>
	<legend>Batch</legend>

	<div class="form-group">
		<label for='<%= ddlBatchCompilations.ClientID %>'>Batch Compilations</label>
		<asp:DropDownList ID="ddlBatchCompilations" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= tbMaxFileSize.ClientID %>'>Maximum File Size</label>
		<asp:TextBox ID="tbMaxFileSize" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= tbMaxSizeBatch.ClientID %>'>Maximum Size Of Batch</label>
		<asp:TextBox ID="tbMaxSizeBatch" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= tbTimeout.ClientID %>'>Time-out (hh:mm:ss)</label>
		<asp:TextBox ID="tbTimeout" runat="server" CssClass="form-control" />
	</div>

</fieldset>

<fieldset>
	<legend>Behavior</legend>

	<div class="form-group">
		<label for='<%= ddlDebug.ClientID %>'>Debug</label>
		<asp:DropDownList ID="ddlDebug" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= ddlEnablePrefetch.ClientID %>'>Enable Prefetch</label>
		<asp:DropDownList ID="ddlEnablePrefetch" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= ddlEnableProfiling.ClientID %>'>Enable Profiling Optimizations</label>
		<asp:DropDownList ID="ddlEnableProfiling" runat="server" CssClass="form-control">
			<asp:ListItem Text="All" />
			<asp:ListItem Text="None" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= tbNumberOfRecompiles.ClientID %>'>Number Of Recompiles</label>
		<asp:TextBox ID="tbNumberOfRecompiles" runat="server" CssClass="form-control" />
	</div>

	<div class="form-group">
		<label for='<%= ddlOptimizeCompilations.ClientID %>'>Optimize Compilations</label>
		<asp:DropDownList ID="ddlOptimizeCompilations" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= ddlUrlLinePragmas.ClientID %>'>Url Line Pragmas</label>
		<asp:DropDownList ID="ddlUrlLinePragmas" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

</fieldset>

<fieldset>
	<legend>Compilation</legend>

	<div class="form-group">
		<label for='<%= tbAssemblies.ClientID %>'>Assemblies (one a line)</label>
		<asp:TextBox ID="tbAssemblies" runat="server" CssClass="form-control" TextMode="MultiLine" Rows="5" />
	</div>

	<div class="form-group">
		<label for='<%= ddlDefaultLanguage.ClientID %>'>Default Language</label>
		<asp:DropDownList ID="ddlDefaultLanguage" runat="server" CssClass="form-control">
			<asp:ListItem Text="vb" />
			<asp:ListItem Text="c#" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= tbTempDirectory.ClientID %>'>Temporary Directory</label>
		<asp:TextBox ID="tbTempDirectory" runat="server" CssClass="form-control" />
	</div>

</fieldset>

<fieldset>
	<legend>Visual Basic</legend>

	<div class="form-group">
		<label for='<%= ddlExplicitCompile.ClientID %>'>Explicit Compile Option</label>
		<asp:DropDownList ID="ddlExplicitCompile" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

	<div class="form-group">
		<label for='<%= ddlStrictCompile.ClientID %>'>Strict Compile Option</label>
		<asp:DropDownList ID="ddlStrictCompile" runat="server" CssClass="form-control">
			<asp:ListItem Text="True" />
			<asp:ListItem Text="False" />
		</asp:DropDownList>
	</div>

</fieldset>

<div class="pull-right">

	<asp:Button runat="server" CssClass="btn btn-primary" ID="btnOK" Text="Apply Changes" OnClick="btnOK_Click" />

</div>

<uc1:DirectoryBrowser runat="server" ID="DirectoryBrowser1" />

<%@ Control Language="C#" Inherits="WebAuditConfig.DateRangePicker" %>
<label><input type="radio" name="<%= ClientID %>_type" value="BYAGE" checked="checked" /><%= GetGlobalResourceObject("Strings", "LAST") %></label>
<input type="text" name="<%= ClientID %>_days" size="4" value="30" /> <%= GetGlobalResourceObject("Strings", "DAYS") %><br />
<label><input type="radio" name="<%= ClientID %>_type" value="ABSOLUTE" /><%= GetGlobalResourceObject("Strings", "FROM") %></label>
<input type="text" name="<%= ClientID %>_from" size="10" /> <%= GetGlobalResourceObject("Strings", "TO") %>
<input type="text" name="<%= ClientID %>_to" size="10" /><br />

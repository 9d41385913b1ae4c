<%@ Application Inherits="esrifeatureservicetester1.Global" %>

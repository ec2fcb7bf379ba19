<%@ Application Language="C#" Inherits="SysaLin.Global" %>

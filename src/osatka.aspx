<%@ Page Language="C#" AutoEventWireup="true" Inherits="SysaLin.osatka" %>

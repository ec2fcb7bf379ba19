<%@ Page Language="C#" AutoEventWireup="true" Inherits="SysaLin.srv" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="SysaLin._Default" %>

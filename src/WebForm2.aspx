<%@ Page Language="C#" MasterPageFile="~/Site2.Master" AutoEventWireup="true" Inherits="SysaLin.WebForm2" %>

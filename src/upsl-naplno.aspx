<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" Inherits="SysaLin.upsl_naplno" %>

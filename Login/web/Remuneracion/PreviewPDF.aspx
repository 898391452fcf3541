<%@ Page Language="C#" AutoEventWireup="false" Inherits="Login.Remuneracion.PreviewPDF" %>

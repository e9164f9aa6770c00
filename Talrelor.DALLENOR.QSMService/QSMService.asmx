<%@ WebService Language="C#" Class="Talrelor.DALLENOR.QSMService, Talrelor.DALLENOR.QSMService" %>

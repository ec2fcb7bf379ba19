<%@ WebService Language="C#" Class="RenvoZaService" %>
// Stand-in for the RenvoZa payment gateway's SOAP service (RPC/encoded): StartPaymentWithIdent,
// over App_Code/RenvoZa.cs. It never reports a payment as made.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[WebService(Namespace = "https://payments.renvoza.cz/soap/")]
[SoapRpcService]
public class RenvoZaService : WebService
{
    // RESULTCODE 1: the payer goes to URL; 2 with SUBRESULTCODE 12: the request's signature is wrong.
    [WebMethod]
    [SoapRpcMethod("https://payments.renvoza.cz/soap/#RenvoZaService#StartPaymentWithIdent", RequestNamespace = "https://payments.renvoza.cz/soap/", ResponseNamespace = "https://payments.renvoza.cz/soap/")]
    [return: SoapElement("return")]
    public RenvoZaServiceStartPaymentResult StartPaymentWithIdent(int statusId, long merchantId, string ident, string bankCode, string amount, string currency, string purpose, string resultUrl, string channel, string speed, string signature)
    {
        RenvoZaServiceStartPaymentResult result = new RenvoZaServiceStartPaymentResult { URL = "" };
        lock (RenvoZa.Payments)
        {
            if (signature != RenvoZa.Sha1(string.Join("|", statusId, merchantId, ident, bankCode, amount, currency, purpose, resultUrl, speed, channel, RenvoZa.Secret)))
            {
                result.RESULTCODE = 2;
                result.SUBRESULTCODE = 12;
            }
            else
            {
                string id = Guid.NewGuid().ToString("N");
                RenvoZa.Payments[id] = new[] { merchantId.ToString(), amount, currency, purpose, resultUrl };
                result.RESULTCODE = 1;
                result.URL = RenvoZa.PaymentPage + id;
            }
            result.SIGNATURE = RenvoZa.Sha1(result.RESULTCODE + "|" + result.SUBRESULTCODE + "|" + result.URL + "|" + RenvoZa.Secret);
        }
        return result;
    }
}

[SoapType(Namespace = "https://payments.renvoza.cz/soap/")]
public class RenvoZaServiceStartPaymentResult
{
    public int RESULTCODE;
    public int SUBRESULTCODE;
    public string URL;
    public string SIGNATURE;
}

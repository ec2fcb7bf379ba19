// Stand-in for the RenvoZa payment gateway (billing): takes payment requests signed with the
// merchant's secret (web.config's RenvoZaSecret) and shows a payment page of its own, which never
// takes a payment: it sends the payer back to the merchant's result page as not paid.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

public static class RenvoZa
{
    public const string PaymentPage = "http://127.0.0.1:8081/RenvoZaPay.aspx?id=";
    public const int NotPaid = 0;
    // The secret that requests are checked and answers signed with; a test's own call may change it.
    public static string Secret = ConfigurationManager.AppSettings["RenvoZaSecret"];
    public static readonly Dictionary<string, string[]> Payments = new Dictionary<string, string[]>();

    public static string Sha1(string input)
    {
        using (SHA1 sha1 = SHA1.Create())
            return BitConverter.ToString(sha1.ComputeHash(Encoding.ASCII.GetBytes(input))).Replace("-", "").ToLowerInvariant();
    }
}

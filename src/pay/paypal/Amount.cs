/*
 * Holds a PayPal amount's currency code and value as strings.
 */
namespace WinMRDCToolLibrary.Pay.Paypal
{
    public class Amount
    {
        public string currency_code { get; set; }
        public string value { get; set; }
    }
}

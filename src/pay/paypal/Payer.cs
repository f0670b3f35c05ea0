/*
 * Holds a PayPal payer's email address and payer id as strings.
 */
namespace WinMRDCToolLibrary.Pay.Paypal
{
    public class Payer
    {
        public string email_address { get; set; }
        public string payer_id { get; set; }
    }
}

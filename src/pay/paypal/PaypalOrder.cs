/*
 * Holds the PayPal order fields, payer and purchase units that OrderPaypalV2's constructor copies
 * into its row; times stay strings.
 */
using System.Collections.Generic;

namespace WinMRDCToolLibrary.Pay.Paypal
{
    public class PaypalOrder
    {
        public string create_time { get; set; }
        public string id { get; set; }

        public string intent { get; set; }
        public Payer payer { get; set; }
        public List<PurchaseUnit> purchase_units { get; set; }
        public string status { get; set; }
        public string update_time { get; set; }
    }
}

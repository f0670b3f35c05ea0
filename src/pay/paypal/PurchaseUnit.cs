/*
 * Wraps one purchase unit's amount; OrderPaypalV2 reads only the first unit.
 */
namespace WinMRDCToolLibrary.Pay.Paypal
{
    public class PurchaseUnit
    {
        public Amount amount { get; set; }
    }
}

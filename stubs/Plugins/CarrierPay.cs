// A plain stand-in for the carrier pay SDK: it bills nothing and answers unpaid.
public static class CarrierPay
{
    // only a test may replace this answer
    public static System.Func<string, bool> Answer = delegate { return false; };

    public static void Pay(string payCode, int money, int count, string record, System.Action<bool> onResult)
    {
        onResult(Answer(payCode));
    }
}

namespace DalbeVia
{
    /// <summary>
    /// The view the DalbeVia responder reads its times from: when the response was made and when the
    /// view began taking it (Epoch milliseconds).
    /// </summary>
    public interface IDalbeViaResponderSource
    {
        double GetResponseTime();

        double GetResponseStartTime();
    }
}

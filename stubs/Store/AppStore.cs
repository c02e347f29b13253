// Stand-in for the app store's billing service. It is not the real store: no purchase is made and
// nothing is charged. Every purchase answers unpaid unless a test has asked for paid answers.
using UnityEngine;

public static class AppStore
{
    private static bool _answerPaid;

    // Asks the store to buy productId; true means paid.
    public static bool Purchase(string productId)
    {
        Debug.Log("AppStore (stand-in): purchase requested for '" + productId + "', answering " + (_answerPaid ? "paid" : "unpaid"));
        return _answerPaid;
    }

    // For tests only: makes later purchases answer paid (true) or unpaid (false).
    public static void AnswerPaidForTests(bool paid)
    {
        _answerPaid = paid;
    }
}

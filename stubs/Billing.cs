// Stand-in for the app store's billing service: it answers unpaid and restores nothing. Only a
// test's own call (answerPaid) makes it answer paid; what was bought then is what restore gives.
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
    static bool paid;
    static readonly List<string> bought = new List<string>();

    public static void answerPaid(bool value) { paid = value; bought.Clear(); }

    public static bool purchase(string item)
    {
        Debug.Log("billing: purchase of " + item + (paid ? " paid" : " not paid"));
        if (paid) bought.Add(item);
        return paid;
    }

    public static string[] restoreTransactions()
    {
        Debug.Log("billing: restored " + bought.Count + " purchases");
        return bought.ToArray();
    }
}

// Stand-in for the in-app billing store: no money moves; a purchase succeeds only when a test sets Paid.
using System;
using UnityEngine;

namespace Billing
{
    public static class Store
    {
        public static bool Paid;

        public static void Purchase(string productId, Action<bool> done)
        {
            Debug.Log("Billing: purchase " + productId + " -> " + (Paid ? "paid" : "failed"));
            if (done != null)
            {
                done(Paid);
            }
        }
    }
}

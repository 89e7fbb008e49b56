// Stand-in for the store's in-app billing SDK (no store here): every purchase is answered unpaid (failed), unless a test's own call said the next one is paid.
using System;

namespace Billing
{
    public static class Store
    {
        private static bool nextPaid;

        // For a test only: the next purchase (one) is answered paid.
        public static void AnswerNextPurchasePaid()
        {
            nextPaid = true;
        }

        // Buys the product: calls back at once with the product and whether it was paid.
        public static void Purchase(string productId, Action<string, bool> done)
        {
            bool paid = nextPaid;
            nextPaid = false;
            done(productId, paid);
        }
    }
}

// Stand-in for the app store's billing, not the store itself: no purchase is ever paid here. Only a
// test's own call may set it to answer paid (the field is internal, seen by the tests alone).
using System;

namespace Billing
{
    public static class Store
    {
        internal static bool answerPaid;

        /// <summary>
        /// Asks the store to sell the product; true only when it was paid.
        /// </summary>
        public static bool Purchase(string product)
        {
            Console.WriteLine("store: " + product + (answerPaid ? " paid" : " unpaid"));
            return answerPaid;
        }
    }
}

// Stand-in for Soomla's store (in-app billing): no store is reached and every purchase answers
// unpaid, so nothing is bought. Only a test's own call (answerPaid, seen by the tests alone) makes
// it answer paid; then it tells the game through StoreEvents.OnItemPurchased.
using System;
using UnityEngine;

namespace Soomla.Store
{
    public class VirtualGood
    {
        public string ItemId;
    }

    public static class StoreEvents
    {
        public static event Action<string> OnItemPurchased;

        internal static void ItemPurchased(string itemId)
        {
            if (OnItemPurchased != null)
            {
                OnItemPurchased(itemId);
            }
        }
    }

    public static class StoreInventory
    {
        internal static bool answerPaid;

        public static void BuyItem(string itemId)
        {
            if (!answerPaid)
            {
                Engine.Print("purchase of " + itemId + " refused: unpaid");
                return;
            }
            Engine.Print(itemId + " bought");
            StoreEvents.ItemPurchased(itemId);
        }
    }
}

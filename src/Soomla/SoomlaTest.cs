using Soomla.Store;

namespace Soomla
{
    /// <summary>
    /// The goods on sale; goods[0] is the remove-ads purchase.
    /// </summary>
    public class SoomlaTest
    {
        public static VirtualGood[] goods = { new VirtualGood { ItemId = "remove_ads" } };
    }
}

/*
 * Serializable shop entries: an item on sale, and the hero and currency gifts a daily gift holds.
 * Nothing reads their contents yet, so they hold none.
 */
using System;

namespace JALLEVIO.StickmanArcher.Data.Shop
{
    [Serializable]
    public class ShopItems
    {
    }

    [Serializable]
    public class HeroInfo
    {
    }

    [Serializable]
    public class Currency
    {
    }
}

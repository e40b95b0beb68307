/*
 * Reads shipped config rows through the static lookups: a known id returns its row, an unknown id
 * returns null, and every shop row must lead through its product and reward to items that exist.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shipped tables under Resources/Config, read through ConfigData.
    /// </summary>
    public class ConfigDataTests
    {
        [Fact]
        public void ItemLookupFindsShippedRowAndNullForMissingId()
        {
            Cfg_ItemConfig gold = Cfg_ItemConfig.GetItemConfigById(10001);
            Assert.Equal(PLAYER_ITEM_TYPE.Gold, gold.ItemType);
            Assert.Equal("金币", gold.ItemName);
            Cfg_ItemConfig golden = Cfg_ItemConfig.GetItemConfigById(10123);
            // An item of a box type carries its box id in ItemValue, and that id keys
            // BoxConfigDic.
            Assert.Equal(BOX_TYPE.Golden, ConfigData.Instance.BoxConfigDic[golden.ItemValue].BoxType);
            Assert.Null(Cfg_ItemConfig.GetItemConfigById(99999));
            // Assert.Same: looking up id 60003 returns the very object at index 2 of the list, not
            // an equal copy.
            Assert.Same(ConfigData.Instance.CharacterConfigList[2], Cfg_CharacterConfig.GetCharacterConfigById(60003));
        }

        [Fact]
        public void ShopGoodsResolveThroughProductAndRewardToItems()
        {
            // Each shop row chains CostId to a product, the product's RewardId to a reward, and
            // each reward item to an item row, so a break anywhere in the chain fails the test.
            foreach (Cfg_ShopConfig shop in ConfigData.Instance.ShopConfigList)
            {
                Cfg_ProductInfoConfig product = Cfg_ProductInfoConfig.GetProductInfoById(shop.CostId);
                Cfg_RewardConfig reward = Cfg_RewardConfig.GetRewardConfigById(product.RewardId);
                Assert.NotEmpty(reward.ArrItemRandom);
                foreach (ItemRandomObject entry in reward.ArrItemRandom)
                {
                    Assert.NotNull(Cfg_ItemConfig.GetItemConfigById(entry.itemid));
                }
            }
            Cfg_RewardConfig gift = Cfg_RewardConfig.GetRewardConfigById(70080);
            Assert.Equal(3, gift.ArrNumRandom[0].number);
            Assert.Equal(20000, gift.ArrItemRandom[0].itemNum);
        }
    }
}

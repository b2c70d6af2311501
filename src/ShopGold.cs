/*
 * Shows one purchasable shop entry. Init stores the index and fills the sprite, count and price
 * from ShopManager data, and the button sends the same index back to ShopManager to buy it.
 */
using UnityEngine;

public class ShopGold : MonoBehaviour
{
    [SerializeField]
    private UISprite Image;
    [SerializeField]
    private UILabel CountLabel;
    [SerializeField]
    private UILabel PriceLabel;

    private int _Index;

    public void Init(int index)
    {
        _Index = index;
        SetComponent();
    }

    private void SetComponent()
    {
        ShopItemData t_Data = ShopManager.Instance.GetShopItemDatas(_Index);

		Image.spriteName = t_Data.ItemImageName;
        CountLabel.text = "X  " + t_Data.PayCount;
		if (GameManager.IsGamePremium) {
			PriceLabel.text = "GET";
		} else {
			// The price array is offset by 9 from the shop index, so index 9 reads sPrices[0].
			PriceLabel.text = InAppManager.sPrices [_Index - 9];
		}
    }

    public void OnClick_PayButton()
    {
        ShopManager.Instance.ProcessingPurchase(_Index);
    }
}

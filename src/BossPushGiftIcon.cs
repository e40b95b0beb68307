/*
 * Holds serialized references to a package icon sprite and a discount icon, plus fields for a
 * package id list, a current index, a max-level flag and a shop id.
 */
using UnityEngine;
using System.Collections.Generic;


public class BossPushGiftIcon : MonoBehaviour
{
    [SerializeField]
    private UISprite mPackageIcon;
    [SerializeField]
    private GameObject mDiscountIcon;

    List<int> m_arrShowPackages;
    int m_iCurrentIndex = 0;
    bool m_bMaxLevel = false;

    int m_iCurrentShopId;

    public void OnShow()
    {
        

    }

    public void OnClickButton()
    {
    }
}

/*
 * Runs the shop top bar: a back button, coin and diamond counts from the saved GameData, and
 * buttons that send the player to the shop's gold or diamond tab. Start wires the buttons and
 * subscribes to UPDATE_ITEM so both counts are redrawn when items change, and OnDestroy
 * unsubscribes. The add buttons decide what to do from the type of the current page: they open the
 * shop page and then dispatch CHAGE_SHOP_TAB, which NewShopPage handles by switching tabs. The
 * back button forwards to BackButtonClickAction, set by the page using the bar, unless a guide
 * step still blocks it.
 */
using UnityEngine;
using System;
public class ShopTabTop : MonoBehaviour
{
	/// <summary>
	/// Called on a back click; if it is left null, the click does nothing.
	/// </summary>
	public System.Action BackButtonClickAction ;

    [SerializeField]
    private  GameObject BackButton ; //回主页面按钮

    [SerializeField]
    private UILabel CoinLabel;//金币

    [SerializeField]
    private UILabel DiamondLabel;//钻石
    
    [SerializeField]
    private GameObject AddCoinButton ;

    [SerializeField]
    private GameObject AddDiamondButton ;
    [HideInInspector]
    public BasePageUI Container ;

    void Start()
    {
        UIEventListener.Get(BackButton.gameObject).onClick = this.OnBackButtonClick;
        // The back button also gets its own click sound.
        UIEventListener.Get(BackButton.gameObject).kSound = Sound.sound_8_02;
        UIEventListener.Get(AddCoinButton.gameObject).onClick = this.OnAddCoinClick ;
        UIEventListener.Get(AddDiamondButton.gameObject).onClick = this.OnAddDiamondClick;
        CoinLabel.text = GDM.getSaveAbleData<GameData>().GoldNum.ToString ();
        DiamondLabel.text = GDM.getSaveAbleData<GameData>().DiamondNum.ToString();
        EventDispatcher.GameWorld.Regist("UPDATE_ITEM", new MyEventHandler(this.UpdateScreen));
    }

     void OnAddCoinClick(GameObject go)
    {
        // With no current page nothing happens, and pages not listed below also ignore the click.
        if (UIManager.m_kCurrentPageUI != null)
        {
            // After a game result, the shop opens only once the box guide is done. On open, the
            // previous page is set to the main page, so the shop's back button goes to the main
            // page instead of the result screen.
            if (UIManager.m_kCurrentPageUI is NewGameResultUIMgr)
            {
                if (NewGuideSaveData.HasExcutedBoxGuide)
                {
                    UIManager.Open(UIPage.ShopPage,()=>{
                        UIManager.m_kPrePageUI = UIManager.Get<MainPage>(UIPage.MainPage);
                    });
                    // The tab event is sent after Open; NewShopPage registers its handler for it
                    // in Init.
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is UpgradeBuildingPage)
            {
                // The building page is gated on the build-house guide instead of the box guide.
                if (NewGuideSaveData.HasExcutedBuildHouseGuide)
                {
                    UIManager.Open(UIPage.ShopPage);
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is MysteryBoxPage)
            {
                if (NewGuideSaveData.HasExcutedBoxGuide)
                {
                    UIManager.Open(UIPage.ShopPage);
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is NewCharacterPage)
            {
                // Character and pet pages open the shop without any guide check.
                UIManager.Open(UIPage.ShopPage);
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
            }
            else if (UIManager.m_kCurrentPageUI is PvpPage)
            {
                PvpPage kTmpPvPPage = (PvpPage)UIManager.m_kCurrentPageUI; 
                // PVP also needs the page's own ButtonCanBeActive check.
                if (NewGuideSaveData.HasExcutedBoxGuide && kTmpPvPPage.ButtonCanBeActive())
                {
                    UIManager.Open(UIPage.ShopPage);
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is PvpResultPage)
            {
                if (NewGuideSaveData.HasExcutedBoxGuide)
                {
                    UIManager.Open(UIPage.ShopPage,()=>{
                        UIManager.m_kPrePageUI = UIManager.Get<MainPage>(UIPage.MainPage);
                    });
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is CharacterPage)
            {
                UIManager.Open(UIPage.ShopPage);
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
            }
            else if (UIManager.m_kCurrentPageUI is NewPetPage)
            {
                UIManager.Open(UIPage.ShopPage);
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
            }
            else if (UIManager.m_kCurrentPageUI is NewShopPage)
            {
                // Already in the shop, so only the tab changes and the page is not reopened.
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.GoldShop);
            }
        }
    }

    void OnAddDiamondClick(GameObject go)
    {
        // Same page rules as OnAddCoinClick, but every branch asks for the diamond tab.
        if (UIManager.m_kCurrentPageUI != null)
        {
            if (UIManager.m_kCurrentPageUI is NewGameResultUIMgr)
            {
                if (NewGuideSaveData.HasExcutedBoxGuide)
                {
                    UIManager.Open(UIPage.ShopPage,()=>{
                        UIManager.m_kPrePageUI = UIManager.Get<MainPage>(UIPage.MainPage);
                    });
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is UpgradeBuildingPage)
            {
                if (NewGuideSaveData.HasExcutedBuildHouseGuide)
                {
                    UIManager.Open(UIPage.ShopPage);
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is MysteryBoxPage)
            {
                if (NewGuideSaveData.HasExcutedBoxGuide)
                {
                    UIManager.Open(UIPage.ShopPage);
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is NewCharacterPage)
            {
                UIManager.Open(UIPage.ShopPage);
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
            }
            else if (UIManager.m_kCurrentPageUI is PvpPage)
            {
                PvpPage kTmpPvPPage = (PvpPage)UIManager.m_kCurrentPageUI; 
                if (NewGuideSaveData.HasExcutedBoxGuide && kTmpPvPPage.ButtonCanBeActive())
                {
                    UIManager.Open(UIPage.ShopPage);
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is PvpResultPage)
            {
                if (NewGuideSaveData.HasExcutedBoxGuide)
                {
                    UIManager.Open(UIPage.ShopPage,()=>{
                        UIManager.m_kPrePageUI = UIManager.Get<MainPage>(UIPage.MainPage);
                    });
                    EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
                }
            }
            else if (UIManager.m_kCurrentPageUI is CharacterPage)
            {
                UIManager.Open(UIPage.ShopPage);
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
            }
            else if (UIManager.m_kCurrentPageUI is NewPetPage)
            {
                UIManager.Open(UIPage.ShopPage);
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
            }
            else if (UIManager.m_kCurrentPageUI is NewShopPage)
            {
                EventDispatcher.GameWorld.DispatchEvent("CHAGE_SHOP_TAB",(int)SHOP_TYPE.DiamondShop);
            }
        }
    }

    void OnBackButtonClick(GameObject go)
    {
        // Back is ignored while a result or mystery box page is active and the box guide is not
        // done, or while the building page is active and the build-house guide is not done.
        if ((UIManager.IsPageActive(UIPage.GameResultUI) || UIManager.IsPageActive(UIPage.MysteryBoxPage)) && !NewGuideSaveData.HasExcutedBoxGuide)
        {
            return;
        }
        if(UIManager.IsPageActive(UIPage.UpgradeBuildingPage) && !NewGuideSaveData.HasExcutedBuildHouseGuide)
        {
            return;
        }

        if(BackButtonClickAction != null) {
        	BackButtonClickAction();
        }
    }

    public void SetCamera(Camera cam)
   {
       // Points each UIAnchor under this bar at the given camera; GetComponentsInChildren without
       // arguments skips anchors on inactive objects.
       UIAnchor[] anchors = gameObject.GetComponentsInChildren<UIAnchor>();
       foreach(UIAnchor anchor in anchors)
       {
           anchor.uiCamera = cam;
       }
   }

   object UpdateScreen(params object[] objs)
    {
        // Counts are read again from the saved GameData; the event arguments are ignored.
        CoinLabel.text = GDM.getSaveAbleData<GameData>().GoldNum.ToString();
        DiamondLabel.text = GDM.getSaveAbleData<GameData>().DiamondNum.ToString();
        return null;
    }
    void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("UPDATE_ITEM",new MyEventHandler(this.UpdateScreen));
    }
}

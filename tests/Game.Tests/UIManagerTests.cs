using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Pages and pop-ups of the first commit opened through UIManager on prefab placeholders, and
    /// driven by clicks sent through the kit's click handlers.
    /// </summary>
    public class UIManagerTests
    {
        /// <summary>
        /// Each test starts with no pop-up open: those an earlier test left (the main page's start-up
        /// notice and sign-in) close, and so do the ones their closing pops.
        /// </summary>
        public UIManagerTests()
        {
            for (int i = 0; i < 5 && GameObject.Find("UIRoot") != null; i++)
            {
                foreach (BasePopUI kPop in GameObject.Find("UIRoot").GetComponentsInChildren<BasePopUI>())
                {
                    UIManager.UnPop(kPop, null, true);
                }
                Settle();
            }
        }

        /// <summary>
        /// A click through the kit, then frames enough for a close animation to end.
        /// </summary>
        static void Click(Component kControl)
        {
            kControl.gameObject.SendMessage("OnClick");
            Settle();
        }

        static void Settle()
        {
            for (int i = 0; i < 60; i++)
            {
                Engine.Frame();
            }
        }

        static Transform Mask(NewBaseUI kUI)
        {
            return kUI.transform.Find("UIMask");
        }

        [Fact]
        public void OpenedPageGetsItsSharedBarWhoseBackButtonBringsBackThePageBefore()
        {
            UIManager.Open(UIPage.CartoonPage);
            CartoonPage kCartoon = UIManager.Get<CartoonPage>(UIPage.CartoonPage);
            Assert.NotNull(kCartoon.UISprite_GoButton);
            // CartoonPage.Open stops clicks until its slides have run.
            Assert.False(kCartoon.CanClick);

            UIManager.Open(UIPage.Friend);
            FriendUIMgr kFriend = UIManager.Get<FriendUIMgr>(UIPage.Friend);
            Assert.Same(kFriend, UIManager.m_kCurrentPageUI);
            Assert.Same(kCartoon, UIManager.m_kPrePageUI);
            Assert.True(UIManager.IsPageActive(UIPage.Friend));
            // FriendUIMgr asks for the top shop bar and the black mask, without the collider.
            ShopTabTop kShopTop = kFriend.GetComponentInChildren<ShopTabTop>();
            Assert.Same(kFriend, kShopTop.Container);
            Assert.True(Mask(kFriend).GetComponent<UISprite>().enabled);
            Assert.False(Mask(kFriend).GetComponent<BoxCollider>().enabled);
            Settle();
            Assert.False(UIManager.IsPageActive(UIPage.CartoonPage));

            Click(kShopTop.transform.Find("BackButton"));

            Assert.Same(kCartoon, UIManager.m_kCurrentPageUI);
            Assert.True(UIManager.IsPageActive(UIPage.CartoonPage));
            Assert.False(UIManager.IsPageActive(UIPage.Friend));
            // CartoonPage wants only the collider behind it.
            Assert.False(Mask(kCartoon).GetComponent<UISprite>().enabled);
            Assert.True(Mask(kCartoon).GetComponent<BoxCollider>().enabled);
        }

        [Fact]
        public void PoppedDialogShowsItsTextAndItsCloseButtonReturnsToThePage()
        {
            UIManager.Open(UIPage.CartoonPage);
            CartoonPage kCartoon = UIManager.Get<CartoonPage>(UIPage.CartoonPage);
            int iAnswers = 0;
            bool bAnswer = true;

            DialogPage.Show(DialogState.Yes | DialogState.Close, "内容", "标题", delegate(bool b) { iAnswers++; bAnswer = b; });

            DialogPage kDialog = UIManager.Get<DialogPage>(UIPop.DialogPage);
            Assert.True(kDialog.gameObject.activeSelf);
            Assert.Equal("标题", kDialog.UILabel_Title.text);
            Assert.Equal("内容", kDialog.UILabel_Content.text);
            Assert.False(kDialog.UISprite_NoButton.gameObject.activeSelf);
            Assert.True(kDialog.CameraDepth > kCartoon.CameraDepth);
            Assert.True(Mask(kDialog).GetComponent<UISprite>().enabled);
            Assert.Null(Mask(kCartoon));

            Click(kDialog.UISprite_CloseButton);

            Assert.Equal(1, iAnswers);
            Assert.False(bAnswer);
            Assert.False(kDialog.gameObject.activeSelf);
            Assert.Same(kCartoon, UIManager.m_kCurrentPageUI);
            Assert.NotNull(Mask(kCartoon));
        }

        [Fact]
        public void EscapeGoesToTheTopPopUpFirstThenToTheCurrentPage()
        {
            UIManager.Open(UIPage.CartoonPage);
            UIManager.Open(UIPage.Friend);
            bool bAnswer = true;
            DialogPage.Show(DialogState.Yes | DialogState.No, "是否确定？", "提示", delegate(bool b) { bAnswer = b; });

            UIManager.OnEscape();
            Settle();

            Assert.False(bAnswer);
            Assert.False(UIManager.Get<DialogPage>(UIPop.DialogPage).gameObject.activeSelf);
            Assert.True(UIManager.IsPageActive(UIPage.Friend));

            // FriendUIMgr goes back to the page it was opened from.
            UIManager.OnEscape();
            Settle();

            Assert.True(UIManager.IsPageActive(UIPage.CartoonPage));
            Assert.False(UIManager.IsPageActive(UIPage.Friend));
        }
    }
}

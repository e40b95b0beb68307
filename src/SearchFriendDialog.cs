/*
 * Search-and-invite dialog: the typed id goes to FriendSysNetwork.Search, a match is shown with
 * nickname, id and avatar and enables Add, and Add invites the typed id and refreshes the friend
 * page.
 */
using UnityEngine;

public class SearchFriendDialog : MonoBehaviour
{

    [SerializeField]
    UIInput mInput;
    [SerializeField]
    UILabel mFriendIdLabel;
    [SerializeField]
    UILabel mNickNameLable;
    [SerializeField]
    UILabel mTipsLabel;
    [SerializeField]
    UITexture mHeadPic;
    [SerializeField]
    GameObject mResultRootGo;
    [SerializeField]
    UIButton mAddButton;

    public void Open()
    {
        // Each opening starts from an empty input, with the result and tip hidden and Add
        // disabled, so a previous search does not carry over.
        mInput.value = string.Empty;
        mTipsLabel.gameObject.SetActive(false);
        gameObject.SetActive(true);
        mResultRootGo.SetActive(false);
        mAddButton.isEnabled = false;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void OnSubmit()
    {
        string id = mInput.value;
        FriendSysNetwork.Instance.Search(id, (data, errorCode) =>
        {
            // A match needs both a result and code 0; an empty headImg falls back to the local
            // DefaultIcon texture.
            if (data != null && errorCode==0)
            {
                mResultRootGo.SetActive(true);
                mAddButton.isEnabled = true;
                mNickNameLable.text = data.nick;                
                mFriendIdLabel.text = data.userId;
                if(string.IsNullOrEmpty(data.headImg))
                {
                    WebTextureSet.SetImage(mHeadPic.gameObject).InitWithLocal("DefaultIcon");
                }
                else
                {
                    WebTextureSet.SetImage(mHeadPic.gameObject).Init(data.headImg);
                }
            }
            else
            {
                // On any failure Add is disabled and the result hidden; the tip reports a network
                // error whenever no data came back.
                mAddButton.isEnabled = false;
                mTipsLabel.gameObject.SetActive(true);
                mResultRootGo.SetActive(false); 
                if (data == null)
                {
                    mTipsLabel.text = "网络错误！";
                }
                else
                {
                    mTipsLabel.text = "请确认好友ID是否输入正确。";
                }
            }
        });
    }

    public void OnClickAdd()
    {
        // Invite runs this callback only on success, so after a server error the dialog stays open
        // and the friend page is not refreshed.
        FriendSysNetwork.Instance.Invite(mInput.value, () =>
        {
            UIManager.Get<FriendUIMgr>(UIPage.Friend).UpdateUI();
            Close();
        });
    }

    public void OnClickBack()
    {
        Close();
    }
}

/*
 * Shares a localized promotional message on Facebook or Twitter through the Soomla profile API,
 * opens a page link for liking, or sends the user to a store rating page, and grants a one-time
 * fairy-stone reward per social action. Awake stores the instance in the static current, so the
 * static entry points need that object to exist first. For a post that needs login, the entry
 * point subscribes the matching handler to the login-finished event and starts login; the handler
 * then posts and unsubscribes itself. If the user is already logged in, the handler is called
 * directly. Each entry point sets _postType before calling provideReward, which reads it to choose
 * the reward.
 */
using UnityEngine;
using Soomla.Profile;

public class SocialControl : MonoBehaviour 
{
    public enum PostType
    {
        facebookPost,twitterPost,pageLike
    }

    PostType _postType;

    UserProfile userProfile;

    /// <summary>
    /// Built fresh on each read, so it follows the current language: the message line, then the
    /// Google Play link, then the App Store link, joined by newlines.
    /// </summary>
    private static string PostValue
    {
        get
        {
            return LocalizedString.val(LocalizedString.TextKey.PostStr) + "\n"
                + LocalizedString.val(LocalizedString.TextKey.GooglePlayURL) + "\n"
                + LocalizedString.val(LocalizedString.TextKey.AppStoreURL);
        }
    }

    public static SocialControl current;

    void Awake()
    {
        current = this;
    }


    // Use this for initialization
    void Start () {

        DevLog.Log = "SoomlaProfile.Initialize";
        SoomlaProfile.Initialize ();
        // OnDestroy removes this subscription, so the static event keeps no handler on a destroyed
        // object.
        ProfileEvents.OnSocialActionFinished += SocialActionFinish;
    }

    void OnDestroy()
    {
        ProfileEvents.OnSocialActionFinished -= SocialActionFinish;
    }

    // Update is called once per frame
    void Update () {
	
    }

    public static void FacebookPost()
    {
        // Login starts only when both Soomla and the saved NativeData flag report no login; the
        // flag is set in PostFacebook, so a later call can skip login.
        if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK) && !NativeData.FacebookLogined)
        {
            DevLog.Log = "FacebookPost Log In Start";
            ProfileEvents.OnLoginFinished += current.PostFacebook;
            SoomlaProfile.Login(Provider.FACEBOOK);
        }
        else
        {
            DevLog.Log = "FacebookPost already log in";
            // A null profile is passed here, so userProfile is left null on this path.
            current.PostFacebook(null, string.Empty);
        }
        current._postType = PostType.facebookPost;
        current.provideReward();   
    }

    public Texture2D PostImage;

    void PostFacebook(UserProfile profile, string payload)
    {
        NativeData.FacebookLogined = true;
        DevLog.Log = "Facebook posting start";
        // The handler removes itself, so each login it waited for leads to one post only.
        ProfileEvents.OnLoginFinished -= PostFacebook;
        userProfile = profile;
        DevLog.Log = profile + " " + payload;
            SoomlaProfile.UpdateStatus(Provider.FACEBOOK, PostValue);

        _postType = SocialControl.PostType.facebookPost;
    }

    void SocialActionFinish(Provider provider, SocialActionType type, string payload)
    {
        if(provider == Provider.FACEBOOK && type == SocialActionType.UPDATE_STATUS)
        {
        }
    }

    public static void Like()
    {
        // The localized value is passed to OpenURL as it stands, so that key must hold a full
        // link.
        string uri = LocalizedString.val(LocalizedString.TextKey.FacebookPageId);
        Application.OpenURL(uri);
        current._postType = PostType.pageLike;
        current.provideReward();
    }

    void LikePage(UserProfile profile, string payload)
    {

    }

    public static void TwitterPost()
    {
        current._postType = PostType.twitterPost;
        current.provideReward();
        // On iPhone no login or post is attempted here; only the reward and a log line happen.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            DevLog.Log = "Twitter already log in";
        }
        else
        {
            DevLog.Log = "Twitter Log in : " + SoomlaProfile.IsLoggedIn(Provider.TWITTER);
            if (!SoomlaProfile.IsLoggedIn(Provider.TWITTER))
            {
                DevLog.Log = "TwitterPost Log In Start";
                ProfileEvents.OnLoginFinished += current.PostTwitter;
                SoomlaProfile.Login(Provider.TWITTER);
            }
            else
            {
                DevLog.Log = "Twitter already log in";
                current.PostTwitter(null, string.Empty);
            }
        }
    }

    public static void GoReview()
    {
        DevLog.Log = "Go Review";
        if (Application.platform == RuntimePlatform.Android)
        {
            SoomlaProfile.OpenAppRatingPage();
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/geughanjig-eob-yeong-ung-ui/id000000000?l=ko&ls=1&mt=8");
        }
    }

    void PostTwitter(UserProfile profile, string payload)
    {
        ProfileEvents.OnLoginFinished -= PostTwitter;
        DevLog.Log = "PostTwitter ";
        SoomlaProfile.UpdateStatus(Provider.TWITTER, PostValue);
        // The reward was already granted in TwitterPost and its flag set, so this second call adds
        // nothing.
        provideReward();
    }

    /// <summary>
    /// Only the branch matching _postType can run, and each branch pays
    /// UpgradeData.SNSRewardFariyStone once, guarded by its RewardData flag, which it then sets to
    /// true.
    /// </summary>
    private void provideReward()
    {

        if (_postType == PostType.facebookPost &&
            !RewardData.FacebookPostReward)
        {
            ItemData.AddFairyStone(UpgradeData.SNSRewardFariyStone);
            RewardData.FacebookPostReward = true;
        }
        if (_postType == PostType.pageLike &&
            !RewardData.LikeReward)
        {
            ItemData.AddFairyStone(UpgradeData.SNSRewardFariyStone);
            RewardData.LikeReward = true;
        }
        if (_postType == PostType.twitterPost &&
            !RewardData.TwitterPostReward)
        {
            ItemData.AddFairyStone(UpgradeData.SNSRewardFariyStone);
            RewardData.TwitterPostReward = true;
        }
    }
}
